using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts 
{
    /// <summary>
    /// Contains the javascript returned from the Viewer Integration service.
    /// </summary>
    [DataContract]
    public class ViewerIntegrationInitResponse
    {
        /// <summary>
        /// Starts as an empty string rather than null, so an unset block still serializes as "".
        /// </summary>
        string javascriptHeaderBlock = "";
        
        /// <summary>
        /// Gets and sets the JavaScript that should be added to a page in the head element.
        /// </summary>
        [DataMember]
        public string JavascriptHeaderBlock
        {
            get { return javascriptHeaderBlock; }
            set { javascriptHeaderBlock = value; }
        }
    }
}
