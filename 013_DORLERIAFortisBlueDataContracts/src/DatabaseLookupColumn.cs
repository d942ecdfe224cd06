/*
 * Describes one lookup column as a name and a type, both plain strings that nothing here checks.
 */
using System.Runtime.Serialization;


namespace DORLERIA.FortisBlue.DataContracts
{
	[DataContract()]
	public class DatabaseLookupColumn
	{
		private string columnName;
		private string columnType;

		[DataMember()]
		public string ColumnType
		{
			get{ return columnType; }
			set{ columnType = value; }
		}

		[DataMember()]
		public string ColumnName
		{
			get{ return columnName; }
			set{ columnName = value; }
		}
	
	}
}
