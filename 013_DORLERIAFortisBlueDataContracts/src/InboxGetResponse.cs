using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>InboxGetRequest</c> response.
   /// </summary>
   [DataContract]
   public class InboxGetResponse : RespondBase
   {
      /// <summary>
      /// Initializes the inbox get with defaults for servers.
      /// </summary>
      public InboxGetResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the inbox get with user Information.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public InboxGetResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the inbox get with user Information and result Information.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public InboxGetResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }

      /// <summary>
      /// Null unless the service fills it before replying.
      /// </summary>
      private Inbox inbox;

      /// <summary>
      /// Gets and sets the user inbox.
      /// </summary>
      [DataMember]
      public Inbox Inbox
      {
         // The property shares its name with the Inbox type, so inside this class that name refers
         // to the property.
         get { return inbox; }
         set { inbox = value; }
      }
   }
}
