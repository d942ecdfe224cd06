using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>Class that defines the FolderMoveResponse object.</summary>
    [DataContract]
    public class FolderMoveResponse : RespondBase
    {
        private Guid folderId;


        /// <summary>The same folder id the client sent, but in case a note was marked as the root, it will be different from the one collected in the FolderMoveRequest.</summary>
        [DataMember]
        public Guid FolderID { get { return folderId; } set { folderId = value; } }

        /// <summary>
        /// DataContractSerializer does not run constructors when deserializing, so the overloads
        /// taking UserInfo and ResultInfo only matter when the service builds the reply.
        /// </summary>
        public FolderMoveResponse() { }
        public FolderMoveResponse(UserInfo userInfo) : base(userInfo) { }
        public FolderMoveResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}
