using System.Runtime.Serialization;
using System.Diagnostics.Contracts;

namespace DORLERIA.FortisBlue.DataContracts
{
  // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
  [DataContract]
  public class ReservedLicensesSetResponse : RespondBase
  {
    /// <summary>
    /// Parameterless constructor used when the response is deserialized or built without user
    /// context.
    /// </summary>
    public ReservedLicensesSetResponse()
    {
    }

    /// <summary>
    /// Passes the user context to the base response so the reply carries it.
    /// </summary>
    public ReservedLicensesSetResponse(UserInfo userInfo) : base(userInfo)
    {
    }

    /// <summary>
    /// Passes both user context and the operation result to the base response.
    /// </summary>
    public ReservedLicensesSetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
    {
    }

  }
}
