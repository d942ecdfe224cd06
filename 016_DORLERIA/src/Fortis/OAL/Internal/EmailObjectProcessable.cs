using System;
using System.Security.Cryptography.X509Certificates;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// This class is a handle object for an email item.
    /// </summary>
	public class EmailObjectProcessable
	{
        /// <summary>
        /// Local variable for the UniqueId property
        /// </summary>
        private string uniqueId;
        /// <summary>
        /// Property UniqueId
        /// </summary>
        public string UniqueId
        {
            get
            {
                return uniqueId;
            }

            set
            {
                uniqueId = value;
            }
        }

        /// <summary>
        /// Constructor for object EmailObjectProcessable
        /// </summary>
        /// <param name="unid">Unique id of the email item</param>
        public EmailObjectProcessable(string unid)
		{
            this.uniqueId = unid;
        }

        /// <summary>
        ///  method override Equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>A Boolean value representing the setting</returns>
        public override bool Equals(Object obj)
        {
            // Exact runtime type match, so an instance of a derived class never equals a
            // base-class instance with the same id.
            if (obj == null || GetType() != obj.GetType())
                return false;
            EmailObjectProcessable o = (EmailObjectProcessable)obj;
            // Case-sensitive ordinal comparison; UniqueId must be non-null here and in
            // GetHashCode.
            return UniqueId.Equals(o.UniqueId);
        }

		public override int GetHashCode()
		{
			// Hashing the same id keeps equal handles in one bucket; don't change UniqueId while
			// the handle is stored in a hashed collection.
			return UniqueId.GetHashCode();
		}
    }
}
