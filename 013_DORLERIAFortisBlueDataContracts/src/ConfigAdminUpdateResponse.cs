using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>ConfigAdminUpdateRequest</c> response.
   /// </summary>
   [DataContract]
   public class ConfigAdminUpdateResponse : RespondBase
   {
      /// <summary>
      /// Initializes the config admin update response.
      /// </summary>
      public ConfigAdminUpdateResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the config admin update response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public ConfigAdminUpdateResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the config admin update response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public ConfigAdminUpdateResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      {
      }
   }
}
