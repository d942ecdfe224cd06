using System;
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Specifies a DataContract for FortisCopyQueueItem
    /// </summary>
    [Serializable]
    [DataContract]
    public class FortisCopyQueueItem:FortisQueueItem
    {       
        /// <summary>
        /// Data Member property for DestinationFolderID
        /// </summary>
        Guid destinationFolderID;
       

        /// <summary>
        /// Sets and Gets the property value for DestinationFolderID
        /// </summary>
        [DataMember]
        public Guid DestinationFolderID
        {
            // Only DestinationFolderID is added to the base item; there is no destination database
            // field.
            get { return destinationFolderID; }
            set { destinationFolderID = value; }
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        public FortisCopyQueueItem()
        {
        }    
    }
}
