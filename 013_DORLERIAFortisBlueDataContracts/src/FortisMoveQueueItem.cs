using System;
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Specifies a DataContract for FortisMoveQueueItem
    /// </summary>
    [Serializable]
    [DataContract]
    public class FortisMoveQueueItem : FortisQueueItem
    {
        /// <summary>
        /// Data Member property for destinationFolderID
        /// </summary>
        Guid destinationFolderID;

        /// <summary>
        /// Data Member property for destinationDBID
        /// </summary>
        Guid destinationDBID;

        /// <summary>
        /// Sets and Gets the property value for DestinationFolderID
        /// </summary>
        [DataMember]
        public Guid DestinationFolderID
        {
            // DestinationFolderID here works alongside DestinationDBID, while the copy item has
            // only the folder.
            get { return destinationFolderID; }
            set { destinationFolderID = value; }
        }

        /// <summary>
        /// Sets and Gets the property value for DestinationDBID
        /// </summary>
        [DataMember]
        public Guid DestinationDBID
        {
            // DestinationDBID stays Guid.Empty unless set.
            get { return destinationDBID; }
            set { destinationDBID = value; }
        }

        /// <summary>
        /// Empty constructor needed for deserialization and object initializers.
        /// </summary>
        public FortisMoveQueueItem()
        {
        }

    }
}
