/*
 * Describes one workflow run as a data contract. It holds the run's Guid, process name, MSMQ name,
 * run type, the user of a manual run, the schedule name and Guid, start and finish times, and a
 * verbose log file. Every value except the two Guids is a plain string, and nothing here validates
 * or parses any of them.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{

	[DataContract()]
	public class WorkflowRunEntry
	{
			private Guid guid;
			private string processName;
			/// <summary>
			/// The leading underscore belongs only to the field; the wire name comes from the
			/// property, MSMQName.
			/// </summary>
			private string _MSMQName;
			private string runType;
			private string manualRunUserName;
			private string scheduleName;
			/// <summary>
			/// Left unset, both Guids are Guid.Empty.
			/// </summary>
			private Guid scheduleGUID;
			/// <summary>
			/// Times are kept as text, so comparing or sorting them is up to whoever parses the
			/// strings.
			/// </summary>
			private string startDateTime;
			private string finishDateTime;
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
			public string StartDateTime
			{
				get{ return startDateTime; }
				set { startDateTime = value; }
			}
			
			
			[DataMember()]
			public string FinishDateTime
			{
				get{ return finishDateTime; }
				set { finishDateTime = value; }
			}
			
			[DataMember()]
			public string VerboseLogFile
			{
				get{ return verboseLogFile; }
				set { verboseLogFile = value; }
			}

	}
}
