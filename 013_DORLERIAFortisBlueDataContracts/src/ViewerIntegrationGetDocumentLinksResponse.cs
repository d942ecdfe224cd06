using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts 
{
    /// <summary>
    /// Contains the document links returned from the Viewer Integration service.
    /// </summary>
    [DataContract]
    public class ViewerIntegrationGetDocumentLinksResponse
    {
        /// <summary>
        /// Null until assigned; nothing here ties entries to the request's link infos by index.
        /// </summary>
        private string[] documentLink;

        /// <summary>
        /// Gets and sets the strings that contain the links.
        /// </summary>
        [DataMember]
        public string[] DocumentLinks
        {
            get { return documentLink; }
            set { documentLink = value; }
        }
    }
}
