using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
  // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
  [DataContract]
  public class DocuWareMigrationMapGetResponse : RespondBase
  {
      /// <summary>
      /// Stays null if the server has no map to return.
      /// </summary>
      private string docuWareMigrationMap = null;

      public DocuWareMigrationMapGetResponse()
    {
    }

    public DocuWareMigrationMapGetResponse(UserInfo userInfo) : base(userInfo)
    {
    }

    public DocuWareMigrationMapGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
    {
    }

    /// <summary>
    /// Returned as the same string form that the set request accepts.
    /// </summary>
    [DataMember]
    public string DocuWareMigrationMap
    {
        get
        {
            return this.docuWareMigrationMap;
        }
        set
        {
            this.docuWareMigrationMap = value;
        }
    }
  }
}
