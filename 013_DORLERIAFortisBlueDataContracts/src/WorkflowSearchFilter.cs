/*
 * Describes search criteria for workflow runs. It has the same members as WorkflowRunEntry, except
 * that the single start and finish times become a Start/End pair for each. Every member is a
 * DataMember, so all of them are serialized whether or not they are set.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts 
{

	[DataContract()]
	public class WorkflowSearchFilter
	{
		/// <summary>
		/// An unset Guid here is Guid.Empty and an unset string is null, so a null string and an
		/// empty Guid both mean the member was never set.
		/// </summary>
		private Guid guid;
			private string processName;
			private string _MSMQName;
			private string runType;
			private string manualRunUserName;
			private string scheduleName;
			private Guid scheduleGUID;
			/// <summary>
			/// Together with StartDateTimeEnd, this gives two values for the start time; both are
			/// plain strings and nothing here checks how they relate.
			/// </summary>
			private string startDateTimeStart;
			private string finishDateTimeStart;
			/// <summary>
			/// Nothing orders this against StartDateTimeStart; the two are independent strings.
			/// </summary>
			private string startDateTimeEnd;
			private string finishDateTimeEnd;
			/// <summary>
			/// Kept from the run entry's members, so the filter can also name a log file.
			/// </summary>
			private string verboseLogFile;

		
			[DataMember()]
			public Guid GUID
			{
				get{ return guid; }
				set { guid = value; }
			}
			
			
			[DataMember()]
			public string ProcessName
			{
				get{ return processName; }
				set { processName = value; }
			}
			

			[DataMember()]
			public string MSMQName
			{
				get{ return _MSMQName; }
				set { _MSMQName = value; }
			}
			
			
			[DataMember()]
			public string RunType
			{
				get{ return runType; }
				set { runType = value; }
			}
			
			
			[DataMember()]
			public string ManualRunUserName
			{
				get{ return manualRunUserName; }
				set { manualRunUserName = value; }
			}

			
			[DataMember()]
			public string ScheduleName
			{
				get{ return scheduleName; }
				set { scheduleName = value; }
			}
			
		
			[DataMember()]
			public Guid ScheduleGUID
			{
				get{ return scheduleGUID; }
				set { scheduleGUID = value; }
			}
			
	
			[DataMember()]
			public string StartDateTimeStart
			{
				get{ return startDateTimeStart; }
				set { startDateTimeStart = value; }
			}

        [DataMember()]
        public string FinishDateTimeStart
        {
            get { return finishDateTimeStart; }
            set { finishDateTimeStart = value; }
        }

        [DataMember()]
        public string StartDateTimeEnd
        {
            get { return startDateTimeEnd; }
            set { startDateTimeEnd = value; }
        }
        [DataMember()]
        public string FinishDateTimeEnd
        {
            get { return finishDateTimeEnd; }
            set { finishDateTimeEnd = value; }
        }
			
			[DataMember()]
			public string VerboseLogFile
			{
				get{ return verboseLogFile; }
				set { verboseLogFile = value; }
			}


	}
}
