/*
 * Response contract returning mail folder names as a string array next to the RespondBase members.
 * The array is null until set, and its order is whatever the producer assigns. Constructors
 * forward to RespondBase.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorMailFoldersGetResponse object.</summary>
    [DataContract]
    public class EmailInboxMonitorMailFoldersGetResponse : RespondBase
    {
        private string[] mailFolders;

        [DataMember]
        public string[] MailFolders { get { return this.mailFolders; } set { this.mailFolders = value; } }

        public EmailInboxMonitorMailFoldersGetResponse() { }
        public EmailInboxMonitorMailFoldersGetResponse(UserInfo userInfo) : base(userInfo) { }
        public EmailInboxMonitorMailFoldersGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}
