/*
 * Pairs one DDID Guid with a column name in the external database. DatabaseLookup holds an array
 * of these mappings.
 */
using System;
using System.Runtime.Serialization;


namespace DORLERIA.FortisBlue.DataContracts
{

	[DataContract()]
	public class DatabaseLookupMapping
	{
		private string foreignDatabaseColumnName;
		/// <summary>
		/// Left unset, this is Guid.Empty.
		/// </summary>
		private Guid ddid;
	
		[DataMember()]
		public Guid DDID
		{
			get{ return ddid; }
			set{ ddid = value; }
		}
	
		[DataMember()]
		public string ForeignDatabaseColumnName
		{
			get{ return foreignDatabaseColumnName; }
			set{ foreignDatabaseColumnName = value; }
		}

	
	}
}
