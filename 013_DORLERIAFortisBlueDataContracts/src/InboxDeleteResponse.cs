using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>CreateInboxDeleteRequest</c> method call.
   /// </summary>
   [DataContract]
   public class InboxDeleteResponse : RespondBase
   {
      /// <summary>
      /// Initializes the inbox delete with defaults for servers.
      /// </summary>
      public InboxDeleteResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the inbox delete with user Information.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public InboxDeleteResponse(UserInfo userInfo) 
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the inbox delete with user Information and result Information.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public InboxDeleteResponse(UserInfo userInfo, ResultInfo resultInfo) 
         : base(userInfo, resultInfo)
      { }
   }
}
