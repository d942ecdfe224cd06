using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts 
{
    /// <summary>
    /// Contains information related to a request to get javascript from the Viewer Integration service.
    /// </summary>
    [DataContract]
    public class ViewerIntegrationInitRequest
    {
        /// <summary>
        /// UserInfo is carried directly here because the type does not derive from RequestBase.
        /// </summary>
        private string divId;
        private UserInfo userInfo;
        /// <summary>
        /// Gets and sets the user info for the request
        /// </summary>
        [DataMember]
        public UserInfo UserInfo
        {
            get { return userInfo; }
            set { userInfo = value; }
        }

        /// <summary>
        /// Gets and sets the div id.
        /// This is just the ID of the div not the javascript object for it.
        /// </summary>
        [DataMember]
        public string DivId
        {
            get { return divId; }
            set { divId = value; }
        }
    }
}
