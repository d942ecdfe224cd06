/*
 * Defines the message pair for a paged, sorted, filtered audit report. The request gives an
 * AuditReportFilter, a row range and a sort field. The response returns the matching Event objects
 * together with a separate count.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region AuditReport request / respond

	[DataContract()]
	public class AuditReportGetResponse : RespondBase
	{
		private Event[] eventData;
		/// <summary>
		/// Count is its own field and is not computed from EventData, so a receiver cannot assume
		/// it equals EventData.Length.
		/// </summary>
		private int count;

		[DataMember()]
		public Event[] EventData
		{
			get{ return eventData; }
			set{ eventData = value; }
		}
		[DataMember()]
		public int Count
		{
			get{ return count; }
			set{ count = value; }
		}

		public AuditReportGetResponse()
		{
		}

		public AuditReportGetResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public AuditReportGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
		
	}


	[DataContract()]
	public class AuditReportGetRequest : RequestBase
	{
		private AuditReportFilter filter;
		/// <summary>
		/// If left unset, both bounds arrive as 0, and nothing here makes StartRow come before
		/// EndRow.
		/// </summary>
		private int startRow;
		private int endRow;
		private string sortField;

		[DataMember()]
		public AuditReportFilter Filter
		{
			get{ return filter; }
			set{ filter = value; }
		}

		[DataMember()]
		public int StartRow
		{
			get{ return startRow; }
			set{ startRow = value; }
		}

		[DataMember()]
		public int EndRow
		{
			get{ return endRow; }
			set{ endRow = value; }
		}

		[DataMember()]
		public string SortField
		{
			get{ return sortField; }
			set{ sortField = value; }
		}
	}
	#endregion
}
