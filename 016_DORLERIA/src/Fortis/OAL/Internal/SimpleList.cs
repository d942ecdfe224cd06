/*
 * Loads, lists, adds, updates and deletes named string lists kept as one header row plus item rows
 * in the system database. EstablishObject fills the base object and the private item array, and
 * GetSimpleList hands out a copy of both as a DORLERIA.Fortis.SimpleList. AddSimpleList and
 * UpdateSimpleList stage rows in the shared typed dataset before opening a TransactionScope. Each
 * count check throws before Complete, so a partial write is not committed. UpdateSimpleList
 * replaces all items by deleting and reinserting them, and DeleteSimpleList refuses the media list
 * ID.
 */
using System;
using System.Data;
using System.Transactions;

using DORLERIA.Fortis;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// SimpleList represents a class used to extract / insert / update / delete
    /// simple list information
    /// </summary>
    public class SimpleList : ObjectBase
    {
        /// <summary>
        /// Typed dataset holding the header and item tables. Add and update clear it before staging
        /// rows.
        /// </summary>
        private SimpleListDS typedDS;
        /// <summary>
        /// Null until EstablishObject runs; then it holds the item strings loaded for ObjectID.
        /// </summary>
        private string[] items;

        /* private constructor */
        private SimpleList(Database db, Guid id, SimpleListDS simpleListDS) : base(db, simpleListDS) 
        {
            typedDS = simpleListDS;
            UseSystemDatabase = true;
            this.ObjectID = id;
        }

        /// <summary>
        /// Initializes new instances of the class.
        /// </summary>
        /// <param name="db">Database connection information.</param>
        /// <param name="id">the ID of the simplelist to retreive</param>
        internal SimpleList(Database db, Guid id) : this(db, id, new SimpleListDS())
        {
        }

        #region Public Property Accessor Members
        /// <summary>
        /// The public read-only accessor for the simple list items
        /// </summary>
        public string[] ListItems
        {
            get { return items; }
        }
        #endregion

        #region Internal Data Query / Update Members
        // population of members
        internal void EstablishObject()
        {
            // A missing header row is not an error: the base fields stay as they were, and items
            // are still queried by ID.
            object[] row = GetRow(typedDS.FTBSimpleList, this.FormatLiteral(ObjectID));

            if (row != null)
            {
                this.ObjectName = (string)row[1];
                this.ObjectDateCreated = (DateTime)row[2];
                this.ObjectDateModified = (DateTime)row[3];
                this.ObjectTimestamp = (Rowver)(byte[])row[4];
                this.ObjectDescription = (row[5] != DBNull.Value) ? (string)row[5] : "";
            }

            // retrieve the list items for this simple list
            items = GetStrings(typedDS.FTBSimpleListItems, typedDS.FTBSimpleListItems.ListItemColumn,
                typedDS.FTBSimpleListItems.ListIDColumn,
                FormatLiteral(ObjectID), 
                typedDS.FTBSimpleListItems.ListItemColumn.ColumnName);
        }

        public DORLERIA.Fortis.SimpleList[] GetAllSimpleLists()
        {
            // Issues one item query per list, so n lists cost n + 1 reads.
            object[][] dt = GetRows(typedDS.FTBSimpleList);
            int j = 0;
            DORLERIA.Fortis.SimpleList[] list = new DORLERIA.Fortis.SimpleList[dt.GetLength(0)];

            foreach (object[] row in dt)
            {
                list[j] = new DORLERIA.Fortis.SimpleList();
                list[j].ListID = (Guid)row[0];
                list[j].Name = (string)row[1];
                list[j].DateCreated = (DateTime)row[2];
                list[j].DateModified = (DateTime)row[3];
                list[j].Timestamp = (Rowver)(byte[])row[4];
                list[j].Description = (row[5] != DBNull.Value) ? (string)row[5] : "";
                list[j].Item = GetStrings(typedDS.FTBSimpleListItems, typedDS.FTBSimpleListItems.ListItemColumn,
                    typedDS.FTBSimpleListItems.ListIDColumn, FormatLiteral(list[j].ListID));
                ++j;
            }

            return list;
        }

        public DORLERIA.Fortis.SimpleList GetSimpleList()
        {
            // Reloads from the store on each call. The item array is cloned, so changing the
            // returned list's items leaves this instance's array unchanged.
            EstablishObject();
            DORLERIA.Fortis.SimpleList list = new DORLERIA.Fortis.SimpleList();
            list.ListID = this.ObjectID;
            list.Name = this.Name;
            list.DateCreated = this.DateCreated;
            list.DateModified = this.DateModified;
            list.Timestamp = this.Timestamp;
            list.Description = this.Description;
            list.Item = (string[])this.ListItems.Clone();
            return list;
        }

        public Guid AddSimpleList(DORLERIA.Fortis.SimpleList simpleList)
        {
            // Rows are staged before the transaction opens, and clearing leaves only this list's
            // header and items in the tables.
            this.typedDS.Clear();
            Guid simpleListID = Guid.NewGuid();
            this.typedDS.FTBSimpleList.AddFTBSimpleListRow(simpleListID, simpleList.Name,
                DateTime.UtcNow, DateTime.UtcNow, (byte[])new Rowver(), simpleList.Description);
            foreach (string s in simpleList.Item)
            {
                this.typedDS.FTBSimpleListItems.AddFTBSimpleListItemsRow(simpleListID, s);
            }

            using (TransactionScope transaction = new TransactionScope(this.scopeOption, this.options))
            {
                int[] rowsDone = base.InsertDataTableRecords(new DataTable[] { this.typedDS.FTBSimpleList,
                    this.typedDS.FTBSimpleListItems});
                // Both counts must match, for example a list with 3 items must report {1, 3}. Any
                // mismatch throws before Complete, so neither table's insert is committed.
                if (rowsDone[0] != 1 || rowsDone[1] != simpleList.Item.Length)
                {
                    throw new OALException(string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SimpleListAddError"), Name));
                }
                transaction.Complete();
                return simpleListID;
            }
        }

        public void UpdateSimpleList(DORLERIA.Fortis.SimpleList simpleList)
        {
            // Re-reads the header to get the current timestamp; a stale caller gets an error
            // before anything is written.
            object[] row = this.GetRow(typedDS.FTBSimpleList, this.FormatLiteral(ObjectID));
            this.ObjectName = (string)row[1];
            this.ObjectDateCreated = (DateTime)row[2];
            this.ObjectDateModified = (DateTime)row[3];
            this.ObjectTimestamp = (Rowver)(byte[])row[4];
            this.ObjectDescription = (row[5] != DBNull.Value) ? (string)row[5] : "";

            if (ObjectTimestamp != simpleList.Timestamp)
            {
                throw new OALException(string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SimpleListTimestampError"), this.Name));
            }

            typedDS.Clear();
            typedDS.FTBSimpleList.AddFTBSimpleListRow(this.ObjectID, this.Name,
                this.DateCreated, this.DateModified, (byte[])this.Timestamp, this.Description);
            // Accepting the staged header makes later edits mark it modified, so the update writes
            // the name, modified date and description columns.
            typedDS.AcceptChanges();
            if (simpleList.Name != this.Name)
            {
               typedDS.FTBSimpleList[0].Name = simpleList.Name;
            }

            if (simpleList.Description != this.Description)
            {
                typedDS.FTBSimpleList[0].Description = simpleList.Description;
            }
            typedDS.FTBSimpleList[0].DateModified = DateTime.UtcNow;

            // Item rows are added after AcceptChanges, so they stay in the added state for the
            // insert below.
            foreach (string s in simpleList.Item)
            {
                this.typedDS.FTBSimpleListItems.AddFTBSimpleListItemsRow(ObjectID, s);
            }

            using (TransactionScope transaction = new TransactionScope(this.scopeOption, this.options))
            {
                // All existing items for this list are deleted first, and this count is not
                // checked, so a list with no items passes.
                int[] rowsDone = DeleteDataTableRecords(new string[] { typedDS.FTBSimpleListItems.TableName },
                   new string[] { typedDS.FTBSimpleList.ListIDColumn.ColumnName },
                    new string[] { FormatLiteral(ObjectID) });
                rowsDone = base.UpdateDataTableRecords(new DataTable[] { typedDS.FTBSimpleList },
                    new string[] { typedDS.FTBSimpleList.TableName },
                    new DataColumn[] {typedDS.FTBSimpleList.NameColumn, typedDS.FTBSimpleList.DateModifiedColumn, typedDS.FTBSimpleList.DescriptionColumn},
                    new DataColumn[] { typedDS.FTBSimpleList.ListIDColumn});
                if (rowsDone[0] != 1)
                {
                    throw new OALException(string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SimpleListUpdateError"), Name));
                }

                rowsDone = base.InsertDataTableRecords(new DataTable[] {typedDS.FTBSimpleListItems});
                // The reinserted item count must equal the caller's item count, for example 0 for
                // an empty list.
                if (rowsDone[0] != simpleList.Item.Length)
                {
                    throw new OALException(string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SimpleListUpdateError"), Name));
                }
                transaction.Complete();
            }
        }

        public void DeleteSimpleList()
        {
            // The media list ID exposed by SimpleListFactory can never be deleted through this
            // method.
            if (this.ID == SimpleListFactory.MediaListID)
            {
                throw new OALException(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("MediaListDeleteError"));
            }
            using (TransactionScope transaction = new TransactionScope(this.scopeOption, this.options))
            {
                // Items are named before the header table, and only the header count at index 1 is
                // checked; it must be exactly 1.
                int[] rowsDone = DeleteDataTableRecords(new string[] { typedDS.FTBSimpleListItems.TableName, typedDS.FTBSimpleList.TableName },
                   new string[] { typedDS.FTBSimpleList.ListIDColumn.ColumnName },
                    new string[] { FormatLiteral(ObjectID) });
                if (rowsDone[1] != 1)
                {
                    throw new OALException(string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SimpleListDeleteError"), this.Name));
                }
                transaction.Complete();
            }
        }
        #endregion
    }
}
