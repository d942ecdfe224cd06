using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Represents a database lookup definition.
    /// </summary>
    [DataContract]
	public class DatabaseLookupDefinition
	{
		#region Attributes
		/// <summary>
		/// The lookup field IDs and options are passed through as given.
		/// </summary>
		private Guid[] _databaseLookupFields;
        private DatabaseLookupOptions options;
		#endregion

		#region Getters and Setters
        /// <summary>
        /// Represents a collection of Database Lookup fields.
        /// </summary>
        [DataMember]
		public Guid[] DatabaseLookupFields 
		{
			get {return _databaseLookupFields;}
			set {_databaseLookupFields = value;}
		}

        /// <summary>
        /// Represents the options for the search.
        /// </summary>
        [DataMember]
		public DatabaseLookupOptions SearchOptions 
		{
			get { return options; }
			set { options = value; }
		}
		#endregion
	}
}
