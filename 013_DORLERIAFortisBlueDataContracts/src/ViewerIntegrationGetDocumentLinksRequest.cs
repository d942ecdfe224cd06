using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts 
{
    /// <summary>
    /// Contains information related to a request to get document links from the Viewer Integration service.
    /// </summary>
    [DataContract]
    public class ViewerIntegrationGetDocumentLinksRequest
    {
        /// <summary>
        /// The type has no RequestBase, so it carries no UserInfo of its own.
        /// </summary>
        private ViewerIntegrationDocumentLinkRequestInfo[] links;

        /// <summary>
        /// Gets and sets the array of link information
        /// </summary>
        [DataMember]
        public ViewerIntegrationDocumentLinkRequestInfo[] DocumentLinkInfo
        {
            get { return links; }
            set { links = value; }
        }
    }
}
