using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>CreateInboxResponse</c> method call.
   /// </summary>
   [DataContract]
   public class InboxCreateResponse : RespondBase
   {
      /// <summary>
      /// Initializes the inbox create with defaults for servers.
      /// </summary>
      public InboxCreateResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the inbox create with user Information.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public InboxCreateResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the inbox create with user Information and result Information.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public InboxCreateResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }

      /// <summary>
      /// Null unless the service assigns the created inbox before replying.
      /// </summary>
      private Inbox inbox;

      /// <summary>
      /// Gets and sets the created inbox.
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
