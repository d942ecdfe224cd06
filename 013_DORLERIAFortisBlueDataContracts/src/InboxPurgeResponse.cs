using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>InboxPurgeRequest</c> response.
   /// </summary>
   [DataContract]
   public class InboxPurgeResponse : RespondBase
   {
      /// <summary>
      /// Initializes the inbox purge with defaults for servers.
      /// </summary>
      public InboxPurgeResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the inbox purge with user Information.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public InboxPurgeResponse(UserInfo userInfo) 
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the inbox purge with user Information and result Information.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public InboxPurgeResponse(UserInfo userInfo, ResultInfo resultInfo) 
         : base(userInfo, resultInfo)
      { }
   }
}
