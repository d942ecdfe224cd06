using System;
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Specifies a DataContract for FortisQueueItem
    /// </summary>
    [Serializable]
    [DataContract]
    public class FortisQueueItem
    {       
        /// <summary>
        /// Data Member property for User
        /// </summary>
        User usr;

        /// <summary>
        /// Data Member property for ItemType
        /// </summary>
        QueueItemType itemType;

        /// <summary>
        /// Data Member property for DatabaseID
        /// </summary>
        Guid databaseID;
        
        /// <summary>
        /// Data Member property for ObjectID
        /// </summary>
        Guid objectID;
        
        /// <summary>
        /// Data Member property for ActivityID
        /// </summary>
        Guid activityID;

        /// <summary>
        /// Data Member property for ItemNumber
        /// </summary>
        int itemNumber;
        /// <summary>
        /// These counters have no documented range and no property checks them, so negative values
        /// pass through.
        /// </summary>
        int totalCount;
        /// <summary>
        /// RetryCount starts at 0 and nothing in this class increments it; whoever retries the item
        /// must update it.
        /// </summary>
        int retryCount;

        
        /// <summary>
        /// Sets and Gets the property value for User
        /// </summary>
        [DataMember]
        public User User
        {
            // User is a reference member and stays null unless assigned.
            get { return usr; }
            set { usr = value; }
        }

        /// <summary>
        /// Sets and Gets the property value for ItemType
        /// </summary>
        [DataMember]
        public QueueItemType ItemType
        {
            // ItemType starts at QueueItemType's zero value.
            get { return itemType; }
            set { itemType = value; }
        }

        /// <summary>
        /// Sets and Gets the property value for DatabaseID
        /// </summary>
        [DataMember]
        public Guid DatabaseID
        {
            // All Guid members start as Guid.Empty on a new instance.
            get { return databaseID; }
            set { databaseID = value; }
        }

        /// <summary>
        /// Sets and Gets the property value for ObjectID
        /// </summary>
        [DataMember]
        public Guid ObjectID
        {
            get { return objectID; }
            set { objectID = value; }
        }

        /// <summary>
        /// Sets and Gets the property value for ActivityID
        /// </summary>
        [DataMember]
        public Guid ActivityID
        {
            get { return activityID; }
            set { activityID = value; }
        }

        /// <summary>
        /// Sets and Gets the property value for ItemNumber
        /// </summary>
        [DataMember]
        public int ItemNumber
        {
            // ItemNumber and TotalCount are independent ints; nothing here enforces ItemNumber <=
            // TotalCount.
            get { return itemNumber; }
            set { itemNumber = value; }
        }

        /// <summary>
        /// Sets and Gets the property value for TotalCount
        /// </summary>
        [DataMember]
        public int TotalCount
        {
            get { return totalCount; }
            set { totalCount = value; }
        }

        /// <summary>
        /// Sets and Gets the property value for RetryCount
        /// </summary>
        [DataMember]
        public int RetryCount
        {
            get { return retryCount; }
            set { retryCount = value; }
        }
        


        /// <summary>
        /// Constructor
        /// </summary>
        public FortisQueueItem()
        {
        }    
    }
}
