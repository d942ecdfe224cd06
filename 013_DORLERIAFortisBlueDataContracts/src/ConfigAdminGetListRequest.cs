using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>ConfigAdminGetListRequest</c> service call.
   /// </summary>
   [DataContract]
   public class ConfigAdminGetListRequest : RequestBase
   {
      /// <summary>
      /// Initializes the config admin get list request.
      /// </summary>
      public ConfigAdminGetListRequest()
         : base()
      {
      }
   }
}
