using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
  // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
  [DataContract]
  public class DocuWareMigrationMapSetRequest : RequestBase
  {
      /// <summary>
      /// Null until a caller sets it, so the request is sent with no map unless one is assigned.
      /// </summary>
      private string docuWareMigrationMap = null;

      /// <summary>
      /// Serialized as a plain string; the service gets the map exactly as the client wrote it.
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
