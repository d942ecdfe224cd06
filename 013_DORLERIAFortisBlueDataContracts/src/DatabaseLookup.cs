/*
 * Describes a lookup into an external database. It combines a connection string, a target table,
 * column mappings and search options, all serialized together as one data contract.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	[DataContract()]
	public class DatabaseLookup
	{
		private string connectionString;
		private DatabaseLookupTable table;
		private DatabaseLookupMapping[] mappings;
		private DatabaseLookupOptions options;


		[DataMember()]
		public DatabaseLookupTable Table
		{
			get{ return table; }
			set{ table = value; }
		}

		[DataMember()]
		public DatabaseLookupMapping[] Mappings
		{
			get{ return mappings; }
			set{ mappings = value; }
		}

		[DataMember()]
		public string ConnectionString
		{
			get{ return connectionString; }
			set{ connectionString = value; }
		}

		/// <summary>
		/// The wire name is SearchOptions, not options, because a DataMember without a Name takes
		/// the name of the member it marks.
		/// </summary>
		[DataMember()]
		public DatabaseLookupOptions SearchOptions
		{
			get{ return options; }
			set{ options = value; }
		}

	}
}
