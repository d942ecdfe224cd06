using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>UpdateInboxResponse</c> method call.
   /// </summary>
   [DataContract]
   public class InboxUpdateResponse : RespondBase
   {
      /// <summary>
      /// Initializes the inbox update with defaults for servers.
      /// </summary>
      public InboxUpdateResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the inbox update with user Information.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public InboxUpdateResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the inbox update with user Information and result Information.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public InboxUpdateResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }

      /// <summary>
      /// Null unless the service assigns the changed inbox before replying.
      /// </summary>
      private Inbox inbox;

      /// <summary>
      /// Gets and sets the modified inbox.
      /// </summary>
      [DataMember]
      public Inbox InboxInfo
      {
         // The member name InboxInfo matches the request, though it holds what the service
         // returns.
         get { return inbox; }
         set { inbox = value; }
      }
   }
}
