/*
 * Defines the message pair for archiving audit records. The request carries only a day count, and
 * the response adds nothing to what RespondBase carries.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	#region AuditRecordsArchive request / respond
	[DataContract()]
	public class AuditRecordsArchiveRequest : RequestBase
	{
		/// <summary>
		/// Nothing here checks the value, so zero or a negative number reaches the service
		/// unchanged.
		/// </summary>
		private int daysToKeep;

		[DataMember()]
		public int DaysToKeep
		{
			get{ return daysToKeep; }
			set{ daysToKeep = value; }
		}
	}

	[DataContract()]
	public class AuditRecordsArchiveResponse : RespondBase
	{
		public AuditRecordsArchiveResponse()
		{
		}

		public AuditRecordsArchiveResponse(UserInfo userInfo) : base(userInfo)
		{
		}

		public AuditRecordsArchiveResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
		{
		}
	}


	#endregion
}
