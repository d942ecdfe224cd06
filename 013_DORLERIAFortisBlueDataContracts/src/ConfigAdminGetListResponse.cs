using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>ConfigAdminGetListRequest</c> response.
   /// </summary>
   [DataContract]
   public class ConfigAdminGetListResponse : RespondBase
   {
      /// <summary>
      /// Initializes the config admin get list response.
      /// </summary>
      public ConfigAdminGetListResponse()
         : base()
      {
      }

      /// <summary>
      /// Initializes the config admin get list response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public ConfigAdminGetListResponse(UserInfo userInfo)
         : base(userInfo)
      {
      }

      /// <summary>
      /// Initializes the config admin get list response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public ConfigAdminGetListResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      {
      }

      /// <summary>
      /// Stays null when the service sets no configs, so callers should check for null as well as
      /// for an empty array.
      /// </summary>
      private Config[] configs;

      /// <summary>
      /// Gets and sets the application and user setting configs.
      /// </summary>
      [DataMember]
      public Config[] Configs
      {
         // The getter hands back the stored array itself, so changing its items changes what this
         // response will serialize.
         get { return configs; }
         // Null is accepted and is sent over the wire as a missing or nil member.
         set { configs = value; }
      }
   }
}
