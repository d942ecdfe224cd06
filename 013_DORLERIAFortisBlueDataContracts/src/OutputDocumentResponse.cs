using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>Class that defines the OutputDocumentResponse object.</summary>
    [DataContract]
    public class OutputDocumentResponse : RespondBase
    {
        /// <summary>
        /// Both members stay null until the service assigns them. Callers must check for null
        /// before indexing SHA1Hashes.
        /// </summary>
        private RenditionInfo renditionInfo;
        private string[] _SHA1Hashes;

        /// <summary>
        /// The overloads pass user and result details to RespondBase.
        /// </summary>
        public OutputDocumentResponse() { }
        public OutputDocumentResponse(UserInfo userInfo) : base(userInfo) { }
        public OutputDocumentResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }


        /// <summary>Rendition object</summary>
        [DataMember]
        public RenditionInfo OutputRendition { get { return renditionInfo; } set { renditionInfo = value; } }

        /// <summary>A list of SHA1 hash strings ordered by the pages of the rendition.</summary>
        [DataMember]
        public string[] SHA1Hashes { get { return _SHA1Hashes; } set { _SHA1Hashes = value; } }
    }
}
