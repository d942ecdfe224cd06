using System;
using System.Collections;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Sorted list that holds ACL permissions under a key. The indexer returns null for a missing
    /// key instead of throwing.
    /// </summary>
    public class DBPermissionsList : SortedList
    {
        #region Interface

        /// <summary>
        /// Add method
        /// </summary>
        /// <param name="key">The key</param>
        /// <param name="value">The value</param>
        public void Add(Guid key, ACLPermissions value)
        {
            // SortedList.Add throws on a duplicate key. Use the indexer setter to overwrite an
            // entry.
            base.Add(key, value);
        }

        /// <summary>
        /// Item
        /// </summary>
        /// <param name="key">The key</param>
        public ACLPermissions this[Object key]
        {
            get
            {
                // Checking Contains first means a missing key yields null rather than an
                // exception.
                if (this.Contains(key))
                    return ((ACLPermissions) base[key]);
                else
                    return null;
            }
            set { base[key] = value; }
        }

        #endregion
    }
}
