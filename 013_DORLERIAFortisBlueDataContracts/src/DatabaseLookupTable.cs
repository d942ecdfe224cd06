/*
 * Names an external table by its table and schema strings. DatabaseLookup sends it as its Table
 * member.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	[DataContract()]
	public class DatabaseLookupTable
	{
		private string tableName;
		private string schemaName;

		[DataMember()]
		public string TableName
		{
			get{ return tableName; }
			set{ tableName = value; }
		}

		[DataMember()]
		public string SchemaName
		{
			get{ return schemaName; }
			set{ schemaName = value; }
		}
	}
}
