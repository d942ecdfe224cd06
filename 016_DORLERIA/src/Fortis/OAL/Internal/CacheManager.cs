/*
 * Keeps a bounded most-recently-used cache as a singly linked list of nodes, with the newest or
 * most recently touched entry at the head. Entries are keyed by an id alone or by an id plus a
 * database key. An add first deletes any matching entry; once the count has reached the limit, it
 * also drops the tail node, then pushes the new node on the head. Lookups, time queries and
 * updates move a hit to the head, so reads also rewrite links, and every member takes the same
 * lock. Nested calls such as AddObject calling DeleteObject reenter that lock on the same thread,
 * which C# lock allows.
 */
using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Summary description for CacheManager.
    /// </summary>
	internal class CacheManager
	{
        /// <summary>
        /// One cache entry and its link to the next older entry; only Value and Next can change
        /// after construction.
        /// </summary>
        internal class Node
        {
            #region Private Members

            private Object key;
            private Object dbKey;
            private Object Object;
            private DateTime timeAdded;
            private Node next;

            #endregion

            #region Accessors/Modifiers

            internal Object Key
            {
                get { return key; }
            }

            internal Object DBKey
            {
                get { return dbKey; }
            }

            internal Object Value
            {
                get { return Object; }
                set { Object = value; }
            }

            internal DateTime TimeAdded
            {
                get { return timeAdded; }
            }

            internal Node Next
            {
                get { return next; }
                set { next = value; }
            }

            #endregion

            #region Constructors

            internal Node(Object id, Object obj, DateTime addtime, Node NextNode)
            {
                key = id;
                // Single-key entries store an empty string as the database key, so two-key lookups
                // match them only when passed that same empty string.
                dbKey = "";
                Object = obj;
                timeAdded = addtime;
                next = NextNode;
            }

            internal Node(Object id, Object db, Object obj, DateTime addtime, Node NextNode)
            {
                key = id;
                dbKey = db;
                Object = obj;
                timeAdded = addtime;
                next = NextNode;
            }
            #endregion
        }

		#region Private Members

        /// <summary>
        /// Upper bound on count; count tracks the nodes in the list and is kept in step by
        /// AddObject, DeleteObject and ClearCache.
        /// </summary>
        private int maxCount;
        private int count;
        private Node head;
        /// <summary>
        /// Guards head, count and every Next link, since even reads relink nodes.
        /// </summary>
        private Object cacheLock = new Object();

		#endregion

		#region Constructors
		
        internal CacheManager(int maxCnt)
        {
            maxCount = maxCnt;
            head = null;
        }

		#endregion

		#region Interface
		
        internal void AddObject(Object id, Object obj, DateTime timeAdded)
        {
            lock (cacheLock)
            {
                // Removing any existing entry for the id first keeps one node per key and
                // decrements count, so replacing a key does not evict another entry. It matches on
                // Key only, so it can also remove a two-key entry with that id.
                DeleteObject(id);

                if (count < maxCount)
                {
                    count++;
                }
                else
                {
                    Node prev = null;

                    if (head != null)
                    {
                        // Walks to the tail, leaving prev on the node before it. For example, with
                        // maxCount 2 and list B, A, prev ends at B and B.Next is cleared to drop
                        // A; adding C then gives C, B with count still 2.
                        for (Node p = head; p.Next != null; p = p.Next)
                        {
                            prev = p;
                        }

                        if (prev != null)
                        {
                            prev.Next = null;
                        }
                        else
                        {
                            // A lone node is the tail, so it is dropped by emptying the list.
                            head = null;
                        }
                    }
                }

                // The new entry always goes to the head as the most recent, linked in front of the
                // old head.
                head = new Node(id, obj, timeAdded, head);
            }
        }

        internal void AddObject(Object id, Object db, Object obj, DateTime timeAdded)
        {
            lock (cacheLock)
            {
                // Only an entry matching both id and db is replaced; entries with the same id
                // under another db stay.
                DeleteObject(id, db);

                if (count < maxCount)
                {
                    count++;
                }
                else
                {
                    Node prev = null;

                    if (head != null)
                    {
                        // Same tail walk as the single-key overload; the conditional step yields
                        // p.Next either way.
                        for (Node p = head; p.Next != null; p = p.Next == null ? null : p.Next)
                        {
                            prev = p;
                        }

                        if (prev != null)
                        {
                            prev.Next = null;
                        }
                        else
                        {
                            head = null;
                        }
                    }
                }

                head = new Node(id, db, obj, timeAdded, head);
            }
        }

        internal Object FindObject(Object id)
        {
            lock (cacheLock)
            {
                Node prev = null;

                for (Node p = head; p != null; p = p.Next)
                {
                    // Equals is called on each stored key, so stored keys must be non-null.
                    if (p.Key.Equals(id))
                    {
                        // Move-to-front: the hit is unlinked and pushed on the head, keeping
                        // often-read entries away from the tail that AddObject evicts. A hit
                        // already at the head needs no relinking.
                        if (prev != null)
                        {
                            prev.Next = p.Next;
                            p.Next = head;
                            head = p;
                        }

                        return p.Value;
                    }
                    prev = p;
                }
                // A miss returns null, which callers cannot tell apart from a cached null value.
                return null;
            }
        }

        internal Object FindObject(Object id, Object db)
        {
            lock (cacheLock)
            {
                Node prev = null;

                for (Node p = head; p != null; p = p.Next)
                {
                    // Both keys must match; single-key entries carry an empty-string database key.
                    if (p.Key.Equals(id) && p.DBKey.Equals(db))
                    {
                        if (prev != null)
                        {
                            prev.Next = p.Next;
                            p.Next = head;
                            head = p;
                        }

                        return p.Value;
                    }
                    prev = p;
                }
                return null;
            }
        }

        internal DateTime GetTimeAdded(Object id)
        {
            lock (cacheLock)
            {
                Node prev = null;

                for (Node p = head; p != null; p = p.Next)
                {
                    if (p.Key.Equals(id))
                    {
                        if (prev != null)
                        {
                            prev.Next = p.Next;
                            p.Next = head;
                            head = p;
                        }

                        return p.TimeAdded;
                    }
                    prev = p;
                }
                // DateTime.MaxValue is returned on a miss.
                return DateTime.MaxValue;
            }
        }

        internal DateTime GetTimeAdded(Object id, Object db)
        {
            lock (cacheLock)
            {
                Node prev = null;

                for (Node p = head; p != null; p = p.Next)
                {
                    if (p.Key.Equals(id) && p.DBKey.Equals(db))
                    {
                        if (prev != null)
                        {
                            prev.Next = p.Next;
                            p.Next = head;
                            head = p;
                        }

                        return p.TimeAdded;
                    }
                    prev = p;
                }
                return DateTime.MaxValue;
            }
        }

        internal void UpdateObject(Object id, Object value)
        {
            lock (cacheLock)
            {
                Node prev = null;

                for (Node p = head; p != null; p = p.Next)
                {
                    if (p.Key.Equals(id))
                    {
                        if (prev != null)
                        {
                            prev.Next = p.Next;
                            p.Next = head;
                            head = p;
                        }

                        // Only the value changes; TimeAdded keeps the original add time.
                        p.Value = value;
                        return;
                    }
                    prev = p;
                }

                // On a miss the value is added with the current UTC time; this call reenters the
                // lock already held.
                AddObject(id, value, DateTime.UtcNow);
            }
        }

        internal void UpdateObject(Object id, Object db, Object value)
        {
            lock (cacheLock)
            {
                Node prev = null;

                for (Node p = head; p != null; p = p.Next)
                {
                    if (p.Key.Equals(id) && p.DBKey.Equals(db))
                    {
                        if (prev != null)
                        {
                            prev.Next = p.Next;
                            p.Next = head;
                            head = p;
                        }

                        p.Value = value;
                        return;
                    }
                    prev = p;
                }

                AddObject(id, db, value, DateTime.UtcNow);
            }
        }

        internal Object DeleteObject(Object id)
        {
            lock (cacheLock)
            {
                Node prev = null;

                for (Node p = head; p != null; p = p.Next)
                {
                    if (p.Key.Equals(id))
                    {
                        // Unlinks the first match only; count drops by one and the removed value
                        // is returned, or null on a miss.
                        if (prev != null)
                        {
                            prev.Next = p.Next;
                        }
                        else
                        {
                            // The match was the head, so the next node becomes the head.
                            head = head.Next;
                        }

                        count--;
                        return p.Value;
                    }
                    prev = p;
                }
                return null;
            }
        }

        internal Object DeleteObject(Object id, Object db)
        {
            lock (cacheLock)
            {
                Node prev = null;

                for (Node p = head; p != null; p = p.Next)
                {
                    if (p.Key.Equals(id) && p.DBKey.Equals(db))
                    {
                        if (prev != null)
                        {
                            prev.Next = p.Next;
                        }
                        else
                        {
                            head = head.Next;
                        }

                        count--;
                        return p.Value;
                    }
                    prev = p;
                }
                return null;
            }
        }

        internal void ClearCache()
        {
            lock (cacheLock)
            {
                // Dropping the head releases every node at once, and count restarts at zero.
                head = null;
                count = 0;
            }
        }

		#endregion
	}
}
