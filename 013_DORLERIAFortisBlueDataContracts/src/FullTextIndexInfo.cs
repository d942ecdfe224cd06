/*
 * Client-side contract for a full-text index task. It holds the index name, two flags that shape a
 * run, the task ID, the owning database and type, timestamps and an optional TaskSchedule. The
 * copy constructor converts the Server.DataContracts form by going through the public setters, and
 * builds a new TaskSchedule only when the source has one. Besides [DataContract], the class
 * carries [Serializable], so runtime formatters that honor that attribute serialize its private
 * fields, while DataContractSerializer uses the [DataMember] properties.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	/// <summary>
	/// FTI Info
	/// </summary>
	[DataContract(Name="FullTextIndexInfo")]
	[Serializable]
	public class FullTextIndexInfo
	{
        string fullTextIndexName;
        /// <summary>
        /// Plain booleans that default to false; this class does not relate one to the other.
        /// </summary>
        bool deleteExistingIndex;
        bool doIncrementalCrawl;
        Guid taskID;
        DateTime dateCreated;
        DateTime dateModified;
        /// <summary>
        /// Holds DateTime.MinValue, the DateTime default, until assigned.
        /// </summary>
        DateTime dateLastRun;
        byte[] timeStamp;
        TaskSchedule taskSchedule;
        Guid databaseID;
        Guid typeID;


        #region constructor
        public FullTextIndexInfo()
        {}

        /// <summary>
        /// Copies every property except TaskSchedule unconditionally. TimeStamp receives whatever
        /// array reference the source property returns, without cloning it here.
        /// </summary>
        public FullTextIndexInfo(DORLERIA.FortisBlue.Server.DataContracts.FullTextIndexInfo info)
        {
            this.TaskID = info.TaskID;
            this.FullTextIndexName = info.FullTextIndexName;
            this.DeleteExistingIndex = info.DeleteExistingIndex;
            this.DoIncrementalCrawl = info.DoIncrementalCrawl;
            this.DateCreated = info.DateCreated;
            this.DateModified = info.DateModified;
            this.DateLastRun = info.DateLastRun;
            this.DatabaseID = info.DatabaseID;
            this.TypeID = info.TypeID;
            this.TimeStamp = info.TimeStamp;
            // A null source schedule leaves TaskSchedule null rather than building an empty one,
            // so readers must check it before use. A non-null schedule is converted through
            // TaskSchedule's own constructor.
            if(info.TaskSchedule != null)
                this.TaskSchedule = new TaskSchedule(info.TaskSchedule);
        }
        #endregion constructor

        #region Properties ########################################################################
        [DataMember]
        public string FullTextIndexName
        {
            get
            {
                return fullTextIndexName;
            }
            set
            {
                fullTextIndexName = value;
            }
        }

        [DataMember]
        public bool DeleteExistingIndex
        {
            get
            {
                return deleteExistingIndex;
            }
            set
            {
                deleteExistingIndex = value;
            }
        }

        [DataMember]
        public bool DoIncrementalCrawl
        {
            get
            {
                return doIncrementalCrawl;
            }
            set
            {
                doIncrementalCrawl = value;
            }
        }

        [DataMember]
        public Guid TaskID
        {
            get
            {
                return taskID;
            }
            set
            {
                taskID = value;
            }
        }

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
        public DateTime DateCreated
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

        [DataMember]
        public DateTime DateModified
        {
            get
            {
                return dateModified;
            }
            set
            {
                dateModified = value;
            }
        }

        [DataMember]
        public DateTime DateLastRun
        {
            get
            {
                return dateLastRun;
            }
            set
            {
                dateLastRun = value;
            }
        }

        /// <summary>
        /// May be null; see the copy constructor.
        /// </summary>
        [DataMember]
        public TaskSchedule TaskSchedule
        {
            get
            {
                return taskSchedule;
            }
            set
            {
                taskSchedule = value;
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
        public Guid TypeID
        {
            get
            {
                return typeID;
            }
            set
            {
                typeID = value;
            }
        }

        #endregion Properties #####################################################################

        #region Methods ###########################################################################
        #endregion Methods ##########################################################################

	}
}
