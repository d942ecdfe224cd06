using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
  // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
  [DataContract]
  public class DocuWareMigrationMapSetResponse : RespondBase
  {
    /// <summary>
    /// Carries no payload of its own; all reply data comes from the base response.
    /// </summary>
    public DocuWareMigrationMapSetResponse()
    {
    }

    /// <summary>
    /// Reply that carries only the caller's user context.
    /// </summary>
    public DocuWareMigrationMapSetResponse(UserInfo userInfo) : base(userInfo)
    {
    }

    /// <summary>
    /// Reply that carries user context and the result of the set operation.
    /// </summary>
    public DocuWareMigrationMapSetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
    {
    }
  }
}
