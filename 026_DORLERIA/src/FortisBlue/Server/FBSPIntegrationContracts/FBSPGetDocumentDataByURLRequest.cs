/*
 * Request data contract that carries two strings, SpFileURL and SharedFolder, on top of
 * RequestBase. Both are plain field-backed properties with no checks, so either may arrive null or
 * empty. Neither constructor sets them.
 */
using DORLERIA.FortisBlue.Util;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{
    [DataContract()]
    public class FBSPGetDocumentDataByURLRequest : RequestBase
    {
        private string _spFileURL;
        private string _sharedFolder;

        public FBSPGetDocumentDataByURLRequest()
            : base()
        { }

        public FBSPGetDocumentDataByURLRequest(UserInfo userInfo)
            : base(userInfo)
        { }

        /// <summary>
        /// The DataMember attribute gives no Name, so this is serialized under the member name
        /// SpFileURL.
        /// </summary>
        [DataMember()]
        public string SpFileURL
        {
            get
            {
                return _spFileURL;
            }
            set
            {
                _spFileURL = value;
            }
        }

        [DataMember()]
        public string SharedFolder
        {
            get
            {
                return _sharedFolder;
            }
            set
            {
                _sharedFolder = value;
            }
        }
    }
}
