using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>Class that defines the FolderCopyResponse object.</summary>
    [DataContract]
    public class FolderCopyResponse : RespondBase
    {
        /// <summary>
        /// When deserialized, FolderID is Guid.Empty unless the service set it. Clients should read
        /// the returned FolderID rather than reuse the one they sent.
        /// </summary>
        private Guid folderId;


        /// <summary>The same folder id the client sent, but in case a note was marked as the root, it will be different from the one collected in the FolderCopyRequest.</summary>
        [DataMember]
        public Guid FolderID { get { return folderId; } set { folderId = value; } }

        /// <summary>
        /// The parameterless constructor keeps the type usable by serializers and by callers that
        /// fill the result in later.
        /// </summary>
        public FolderCopyResponse() { }
        public FolderCopyResponse(UserInfo userInfo) : base(userInfo) { }
        public FolderCopyResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}
