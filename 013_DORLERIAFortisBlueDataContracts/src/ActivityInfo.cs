using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	/// <summary>
	/// Summary description for ActivityInfo.
	/// </summary>
	[DataContract(Name="ActivityInfo")]
	public class ActivityInfo
	{
        Guid activityID;

        // Unique identifier for the database object
        Guid databaseID;

        // Plain-text name for the component that this activity is currently operating on
        string name;

        // At this time, this will serve merely as roundtrip data - i.e. You
        // are sent back what you were given - in subsequent implementations,
        // it can serve a number of purposes - at this time, it is most valuable to be as obscure as
        // possible in it's content - this forces Web Service implementations to use it for either optimistic locking
        // or not at all - Moving to binary also allows us to control precisely the look of the value, so that we can
        // predict the serialized size of these entities precisely
        byte[] timeStamp;

        // Type of activity being performed - should come from the ActivityInfo.ActivityType enum
        ActivityType activityType;

        // total items - this defines the total number of items that this
        // activity object represents - 0/0 is indeterminate...imagine a mass conversion
        int totalItems;

        // Items completed present a certification that activity progress is accurately reflected by this activity object
        int itemsComplete;

        // Need a state object for the activity - one of "inprogress, complete, cancelled, or failed"
        ActivityState activityState;

        // Date the object's record was first created
        System.DateTime dateCreated;

        // Date completed - undefined if last status != Complete
        System.DateTime dateCompleted;

        // Date last modified
        System.DateTime dateLastModified;


        /// <summary>
        /// Constructor
        /// </summary>
        public ActivityInfo()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ActivityInfo(DORLERIA.FortisBlue.Server.DataContracts.ActivityInfo info)
        {
            this.ActivityID = info.ActivityID;
            this.DatabaseID = info.DatabaseID;
            this.Name = info.Name;
            this.TimeStamp = info.TimeStamp;
            this.ActType = (ActivityType)info.ActType;
            this.DateCompleted = info.DateCompleted;
            this.TotalItems = info.TotalItems;
            this.ItemsComplete = info.ItemsComplete;
            this.DateLastModified = info.DateLastModified;
            this.State = (ActivityState)info.State;
            this.DateCreated = info.DateCreated;
        }

        #region Properties ##########################################################################
        /// <summary>
        /// Each [DataMember] property is serialized under its own name. Renaming one changes the
        /// wire contract that clients bind to.
        /// </summary>
        [DataMember]
        public Guid ActivityID
        {
            get
            {
                return activityID;
            }
            set
            {
                activityID = value;
            }
        }

        [DataMember]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Roundtrip value: a client sends back the bytes it was given, unchanged. Code that builds
        /// an ActivityInfo by hand has no value to supply here.
        /// </summary>
        [DataMember]
        public byte[] TimeStamp
        {
            get
            {
                return timeStamp;
            }
            set
            {
                timeStamp = value;
            }
        }

        [DataMember]
        public Guid DatabaseID
        {
            get
            {
                return databaseID;
            }
            set
            {
                databaseID = value;
            }
        }

        [DataMember]
        public ActivityType ActType
        {
            get
            {
                return activityType;
            }
            set
            {
                activityType = value;
            }
        }

        [DataMember]
        public System.DateTime DateCreated
        {
            get
            {
                return dateCreated;
            }
            set
            {
                dateCreated = value;
            }
        }

        /// <summary>
        /// Only meaningful once State is complete. Otherwise it holds whatever the server sent, or
        /// DateTime.MinValue on a new object.
        /// </summary>
        [DataMember]
        public System.DateTime DateCompleted
        {
            get
            {
                return dateCompleted;
            }
            set
            {
                dateCompleted = value;
            }
        }

        /// <summary>
        /// Together with ItemsComplete, a zero total means progress is indeterminate, so a
        /// percentage must not be computed as ItemsComplete / TotalItems when TotalItems is 0.
        /// </summary>
        [DataMember]
        public int TotalItems
        {
            get
            {
                return totalItems;
            }
            set
            {
                totalItems = value;
            }
        }

        [DataMember]
        public int ItemsComplete
        {
            get
            {
                return itemsComplete;
            }
            set
            {
                itemsComplete = value;
            }
        }

        [DataMember]
        public System.DateTime DateLastModified
        {
            get
            {
                return dateLastModified;
            }
            set
            {
                dateLastModified = value;
            }
        }

        /// <summary>
        /// The enum is serialized as a named member. A value the other side does not define fails
        /// during deserialization, not here.
        /// </summary>
        [DataMember]
        public ActivityState State
        {
            get
            {
                return activityState;
            }
            set
            {
                activityState = value;
            }
        }
        #endregion Properties #######################################################################

        #region Methods #############################################################################
        #endregion Methods ############################################################################
    }
}
