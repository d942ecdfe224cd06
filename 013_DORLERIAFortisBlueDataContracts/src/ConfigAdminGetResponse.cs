using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>ConfigAdminGetRequest</c> response.
   /// </summary>
   [DataContract]
   public class ConfigAdminGetResponse : RespondBase
   {
      /// <summary>
      /// Initializes the config admin get response.
      /// </summary>
      public ConfigAdminGetResponse()
         : base()
      {
      }

      /// <summary>
      /// Initializes the config admin get response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public ConfigAdminGetResponse(UserInfo userInfo)
         : base(userInfo)
      {
      }

      /// <summary>
      /// Initializes the config admin get response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public ConfigAdminGetResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      {
      }

      /// <summary>
      /// Stays null until the service fills it, so a response built with only user and result
      /// information carries no config.
      /// </summary>
      private Config config;

      /// <summary>
      /// Gets and sets the FortisBlue.Config returned from the database based on the requested Config unique identifier.
      /// </summary>
      [DataMember]
      public Config Config
      {
         // The getter hands back the same instance it stores, so changes through it reach the
         // serialized response.
         get { return config; }
         set { config = value; }
      }
   }
}
