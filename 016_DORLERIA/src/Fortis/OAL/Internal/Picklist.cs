/*
 * Reads and writes picklists and their ordered items through the ObjectBase table helpers, mapping
 * typed-dataset rows to and from the server data contracts. An instance is bound to one picklist
 * by ObjectID. EstablishObject loads that row into the base-class Object* properties and the
 * private fields, and update relies on those loaded values both for the timestamp check and to
 * rebuild the stored row. Set and Delete run inside a TransactionScope, and every save writes the
 * item rows afresh, numbering their order from 1. The nested-picklist section refills typedDS with
 * all stored picklists, moves the chain selected for a nested picklist out of it, and offers the
 * rest as available.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Transactions;

using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Summary description for Picklist.
    /// </summary>
    public class Picklist : ObjectBase
    {
        /// <summary>
        /// Working dataset shared by every method; methods clear or fill its tables before use.
        /// GetSelectedAndAvailablePL replaces it with a new instance, and CreateNestedComposite
        /// then reads the picklists left in it.
        /// </summary>
        private PickListDS typedDS;
        /// <summary>
        /// These fields hold the stored column values that EstablishObject loads. update writes
        /// them back unchanged into the rebuilt row, so only the columns it marks as changed differ
        /// from what was read.
        /// </summary>
        private int picklistType;
        /// <summary>
        /// Stays Guid.Empty when the stored column is DBNull, because EstablishObject assigns it
        /// only for a non-null value; queryDatabaseID behaves the same way.
        /// </summary>
        private Guid queryID;
        private Guid queryDatabaseID; // database in which the query is stored.
        private string plValue;
        private string alias1;
        private string alias2;
        private string alias3;
        private string alias4;
        private string alias5;

        /// <summary>
        /// Every public constructor chains here. It tells the base class which columns carry the
        /// row version and the key, and it sets UseSystemDatabase before any query runs.
        /// </summary>
        private Picklist(Database db, PickListDS ds)
            : base(db, ds)
        {
            typedDS = ds;
            UseSystemDatabase = true;
            TimestampColumn = typedDS.FTBPicklist.TimeStampColumn;
            ObjectIDColumn = typedDS.FTBPicklist.PicklistIDColumn;
        }

        /// <summary>
        /// Only binds the ID; no row is read until EstablishObject is called.
        /// </summary>
        internal Picklist(Database db, Guid id)
            : this(db, new PickListDS())
        {
            ObjectID = id;
        }

        /// <summary>
        /// Leaves ObjectID unset. This form serves the static name and ID lookups and add, which
        /// assigns its own new ObjectID.
        /// </summary>
        internal Picklist(Database db)
            : this(db, new PickListDS())
        {
        }

        /// <summary>
        /// Creates a throwaway instance just to run one name lookup by ID against the picklist
        /// table.
        /// </summary>
        internal static string GetName(Database db, Guid id)
        {
            Picklist p = new Picklist(db);
            return p.getName(id);
        }

        /// <summary>
        /// Reverse of GetName: looks up the picklist ID whose Name column equals the given literal.
        /// </summary>
        internal static Guid GetID(Database db, string name)
        {
            Picklist p = new Picklist(db);
            return p.getID(name);
        }

        /// <summary>
        /// Returns every stored picklist, sorted by name, with no filter column. The column array
        /// fixes the row positions read below: 0 ID, 1 Name, 2 Description, 3 Type, 4 TimeStamp, 5
        /// DateCreated, 6 DateModified.
        /// </summary>
        public DORLERIA.FortisBlue.Server.DataContracts.Picklist[] GetPickLists()
        {
            object[][] rows = GetRows(typedDS.FTBPicklist,
                new DataColumn[] 
                { 
                    typedDS.FTBPicklist.PicklistIDColumn, 
                    typedDS.FTBPicklist.NameColumn,
                    typedDS.FTBPicklist.DescriptionColumn, 
                    typedDS.FTBPicklist.PicklistTypeColumn, 
                    typedDS.FTBPicklist.TimeStampColumn,
                    typedDS.FTBPicklist.DateCreatedColumn, 
                    typedDS.FTBPicklist.DateModifiedColumn 
                }, 
                (DataColumn)null, 
                null, 
                typedDS.FTBPicklist.NameColumn.ColumnName);

            // GetLength(0) is the row count, so no stored picklists yields an empty array rather
            // than null.
            DORLERIA.FortisBlue.Server.DataContracts.Picklist[] picklists = new DORLERIA.FortisBlue.Server.DataContracts.Picklist[rows.GetLength(0)];

            for (int i = 0; i < picklists.Length; i++)
            {
                object[] row = rows[i];
                picklists[i] = new DORLERIA.FortisBlue.Server.DataContracts.Picklist();
                picklists[i].ID = (Guid)row[0];
                picklists[i].Name = (string)row[1];
                // Description is the only column here that is treated as nullable; a DBNull
                // becomes an empty string.
                picklists[i].Description = (row[2] != DBNull.Value) ? (string)row[2] : "";
                picklists[i].PicklistType = (int)row[3];
                picklists[i].Timestamp = (byte[])row[4];
                picklists[i].DateCreated = (DateTime)row[5];
                picklists[i].DateModified = (DateTime)row[6];
            }

            return picklists;
        }
        /// <summary>
        /// Reads the header of the picklist identified by ObjectID, using the same column positions
        /// as GetPickLists.
        /// </summary>
        public DORLERIA.FortisBlue.Server.DataContracts.Picklist Get()
        {
            object[][] rows = GetRows(typedDS.FTBPicklist,
                new DataColumn[] 
                { 
                    typedDS.FTBPicklist.PicklistIDColumn, 
                    typedDS.FTBPicklist.NameColumn,
                    typedDS.FTBPicklist.DescriptionColumn, 
                    typedDS.FTBPicklist.PicklistTypeColumn, 
                    typedDS.FTBPicklist.TimeStampColumn,
                    typedDS.FTBPicklist.DateCreatedColumn, 
                    typedDS.FTBPicklist.DateModifiedColumn 
                }
                , typedDS.FTBPicklistItem.PicklistIDColumn,
                FormatLiteral(ObjectID))
                ;
            // When no row matches, the caller gets a contract with default values (ID Guid.Empty,
            // null Name) instead of null or an exception.
            DORLERIA.FortisBlue.Server.DataContracts.Picklist picklist = new DORLERIA.FortisBlue.Server.DataContracts.Picklist();

            if (rows.GetLength(0) > 0)
            {
                object[] row = rows[0];
                picklist.ID = (Guid)row[0];
                picklist.Name = (string)row[1];
                picklist.Description = (row[2] != DBNull.Value) ? (string)row[2] : "";
                picklist.PicklistType = (int)row[3];
                picklist.Timestamp = (byte[])row[4];
                picklist.DateCreated = (DateTime)row[5];
                picklist.DateModified = (DateTime)row[6];
            }

            return picklist;

        }
        /// <summary>
        /// Returns all of the items in the picklist.
        /// </summary>
        /// <returns></returns>
        public virtual DORLERIA.FortisBlue.Server.DataContracts.PicklistItem[] GetItems()
        {
            // Returns the items of the picklist identified by ObjectID. The column positions here
            // must agree with the row indexes read in the loop, and the Inactive column sits last
            // at index 6.
            DataColumn[] columns = new DataColumn[] { 
                typedDS.FTBPicklistItem.ItemDescriptionColumn, 
                typedDS.FTBPicklistItem.Alias1Column, 
                typedDS.FTBPicklistItem.Alias2Column, 
                typedDS.FTBPicklistItem.Alias3Column, 
                typedDS.FTBPicklistItem.Alias4Column,
                typedDS.FTBPicklistItem.Alias5Column,
                typedDS.FTBPicklistItem.InactiveColumn
            };
            // Filters by this picklist's ID and sorts by the Order column, qualified with the item
            // table name, so items come back in the order in which add and update numbered them.
            object[][] rows =
                GetRows(typedDS.FTBPicklistItem,
                        columns,
                        typedDS.FTBPicklistItem.PicklistIDColumn,
                        FormatLiteral(ObjectID),
                        FormatColumnname(typedDS.FTBPicklistItem.TableName, typedDS.FTBPicklistItem.OrderColumn.ColumnName));

            int i = 0;
            // GetUpperBound(0)+1 equals the row count; with no rows the upper bound is -1, which
            // gives a zero-length array.
            DORLERIA.FortisBlue.Server.DataContracts.PicklistItem[] items = new DORLERIA.FortisBlue.Server.DataContracts.PicklistItem[rows.GetUpperBound(0) + 1];

            foreach (object[] row in rows)
            {
                items[i] = new DORLERIA.FortisBlue.Server.DataContracts.PicklistItem();
                // Every text column maps DBNull to an empty string, and a DBNull Inactive column
                // maps to false, meaning active.
                items[i].ValueField = row[0] != DBNull.Value ? (string)row[0] : "";
                items[i].Alias1Field = row[1] != DBNull.Value ? (string)row[1] : "";
                items[i].Alias2Field = row[2] != DBNull.Value ? (string)row[2] : "";
                items[i].Alias3Field = row[3] != DBNull.Value ? (string)row[3] : "";
                items[i].Alias4Field = row[4] != DBNull.Value ? (string)row[4] : "";
                items[i].Alias5Field = row[5] != DBNull.Value ? (string)row[5] : "";
                items[i].InactiveField = row[6] != DBNull.Value ? (bool)row[6] : false;
                i++;
            }
            return items;
        }

        /// <summary>
        /// Deletes an existing Picklist and its related items.
        /// </summary>
        /// <param name="picklistID"></param>
        public void Delete(Guid picklistID)
        {
            // The in-use check runs before a transaction is opened. A picklist that any type, data
            // dictionary field or nested picklist references is refused with
            // PicklistInUseNoDelete.
            string usedBy;

            //Check for any association.
            if (isPickListInUse(picklistID, out usedBy))
            {
                throw new OALSafeException(rsMgr.GetText("PicklistInUseNoDelete"));
            }

            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                // Item rows are listed before the picklist row, so children are removed before
                // their parent. The results array follows this table order.
                string[] tables = { typedDS.FTBPicklistItem.TableName, typedDS.FTBPicklist.TableName };
                string[] columns = { typedDS.FTBPicklistItem.PicklistIDColumn.ColumnName };
                // results[1] is the count removed from the picklist table. Zero means no picklist
                // had this ID, and throwing before Complete lets the scope undo the item deletion.
                int[] results = DeleteDataTableRecords(tables, columns, new string[] { FormatLiteral(picklistID) });

                // check for errors
                if (results[1] == 0)
                    throw new OALSafeException(rsMgr.GetText("PLNotFound"));

                // Without Complete, disposing the scope at the end of the using block rolls back
                // both deletions.
                scope.Complete();
            } //scope.Dispose()
        }

        /// <summary>
        /// Asks three kinds of owner in turn: Fortis types, the data dictionary, then nested
        /// picklists. The first one that reports a use wins, and usedBy receives that owner's
        /// resource text.
        /// </summary>
        private bool isPickListInUse(Guid picklistID, out string usedBy)
        {
            RWFortisType ft = new RWFortisType(DB);
            if (ft.IsPickListUsed(picklistID))
            {
                usedBy = rsMgr.GetText("TypeObject");
                return true;
            }

            DataDictionary dd = new DataDictionary(DB, Guid.Empty);
            if (dd.IsPickListUsed(picklistID))
            {
                usedBy = rsMgr.GetText("TypeFieldObject");
                return true;
            }
            NestedPicklist nPl = new NestedPicklist(DB, Guid.Empty);
            if (nPl.IsPickListUsed(picklistID))
            {
                usedBy = rsMgr.GetText("NestedPickListObject");
                return true;
            }

            // No owner reported a use, so usedBy is empty and the picklist is free to delete.
            usedBy = string.Empty;
            return false;
        }

        /// <summary>
        /// If the picklist ID passed in is empty, then this is an "add" type of save. Otherwise,
        /// it's an "edit" save.
        /// </summary>
        /// <param name="picklist"></param>
        public Guid Set(DORLERIA.FortisBlue.Server.DataContracts.Picklist picklist, DORLERIA.FortisBlue.Server.DataContracts.PicklistItem[] picklistItems)
        {
            // One scope covers the header and item writes of add or update, so a failure in either
            // rolls back both.
            using (System.Transactions.TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                if (picklist.ID == Guid.Empty)
                {
                    add(picklist, picklistItems);
                }
                else
                {
                    update(picklist, picklistItems);
                }
                scope.Complete();
                // For add this is the newly generated ID. For update it is the ID this instance
                // was built with, because update writes to ObjectID and never reads picklist.ID.
                return ObjectID;
            } // scope.Dispose()
        }

        /// <summary>
        /// Inserts a new picklist and its items. The name must not already exist; otherwise it
        /// throws DuplicateName with the name and the picklist object label.
        /// </summary>
        private void add(DORLERIA.FortisBlue.Server.DataContracts.Picklist picklist, DORLERIA.FortisBlue.Server.DataContracts.PicklistItem[] picklistItems)
        {
            if (isDuplicateName(picklist.Name, EditMode.Add))
            {
                throw new OALException(String.Format(rsMgr.GetText("DuplicateName"), picklist.Name, rsMgr.GetText("PickListObject")));
            }

            // Fresh identity, an empty row version and UTC timestamps are set on the base
            // properties first, because the row below is built from them.
            ObjectID = Guid.NewGuid();
            ObjectTimestamp = new Rowver();
            ObjectName = picklist.Name;
            ObjectDescription = picklist.Description;
            ObjectDateCreated = DateTime.UtcNow;
            ObjectDateModified = DateTime.UtcNow;
            // Clears rows left from earlier use of this instance, so that only the new picklist
            // and items are inserted.
            typedDS.Clear();

            PickListDS.FTBPicklistRow picklistRow = typedDS.FTBPicklist.NewFTBPicklistRow();
            // Values are positional and must follow the table's column order, the same indexes
            // EstablishObject reads: 0 ID, 1 Name, 2 Type, 3 QueryID, 4–9 value and five aliases,
            // 10 TimeStamp, 11 Description, 12 DateCreated, 13 DateModified, 14 DatabaseID. A new
            // picklist gets an empty QueryID and DatabaseID and null value and alias columns.
            picklistRow.ItemArray = new object[] 
                {
                    ObjectID,
                    ObjectName,
                    picklist.PicklistType,
                    Guid.Empty,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    DBNull.Value,
                    (byte[])ObjectTimestamp,
                    ObjectDescription,
                    ObjectDateCreated,
                    ObjectDateModified,
                    Guid.Empty
                };
            typedDS.FTBPicklist.AddFTBPicklistRow(picklistRow);

            // Order numbers follow array position starting at 1; three items are stored with
            // orders 1, 2 and 3.
            int order = 1;
            foreach (DORLERIA.FortisBlue.Server.DataContracts.PicklistItem item in picklistItems)
            {
                typedDS.FTBPicklistItem.AddFTBPicklistItemRow(Guid.NewGuid(),
                    ObjectID,
                    item.ValueField,
                    item.Alias1Field,
                    item.Alias2Field,
                    item.Alias3Field,
                    item.Alias4Field,
                    item.Alias5Field,
                    order++,
                    item.InactiveField);
            }

            // The picklist table is inserted before the item table. results[0] must be exactly 1,
            // the single picklist row; any other count throws InsertPickList.
            int[] results = InsertDataTableRecords(new DataTable[] { typedDS.FTBPicklist, typedDS.FTBPicklistItem });

            // check for errors
            if (results[0] != 1)
                throw new OALException(rsMgr.GetText("InsertPickList"));
        }

        /// <summary>
        /// Precondition: EstablishObject has run on this instance. The timestamp comparison, the
        /// rebuilt row and the change detection all use the values it loaded.
        /// </summary>
        private void update(DORLERIA.FortisBlue.Server.DataContracts.Picklist picklist, DORLERIA.FortisBlue.Server.DataContracts.PicklistItem[] picklistItems)
        {
            // Optimistic concurrency check: if the row version loaded for this object differs from
            // the one the caller sent back, the caller edited a stale copy and PicklistNotCurrent
            // is thrown.
            if (ObjectTimestamp != (Rowver)picklist.Timestamp)
            {
                throw new OALSafeException(rsMgr.GetText("PicklistNotCurrent"));
            }

            if (isDuplicateName(picklist.Name, EditMode.Edit))
            {
                throw new OALException(String.Format(rsMgr.GetText("DuplicateName"), picklist.Name, rsMgr.GetText("PickListObject")));
            }

            // The row is rebuilt from the loaded values, in the same column order as add, so that
            // it mirrors what is stored.
            typedDS.FTBPicklist.Clear();
            typedDS.FTBPicklist.AddFTBPicklistRow(ObjectID,
                ObjectName,
                picklistType,
                queryID,
                plValue,
                alias1,
                alias2,
                alias3,
                alias4,
                alias5,
                (byte[])ObjectTimestamp,
                ObjectDescription,
                ObjectDateCreated,
                ObjectDateModified,
                queryDatabaseID
                );
            // AcceptChanges marks the rebuilt row as Unchanged. The assignments below then make it
            // Modified, with the loaded values as its originals.
            typedDS.FTBPicklist.AcceptChanges();

            ArrayList changed = new ArrayList();

            // Only columns whose values differ join the update list. If only the description
            // changed, the list ends up as Description and DateModified.
            if (ObjectName != picklist.Name)
            {
                changed.Add(typedDS.FTBPicklist.NameColumn);
                typedDS.FTBPicklist[0].Name = picklist.Name;
            }
            if (ObjectDescription != picklist.Description)
            {
                changed.Add(typedDS.FTBPicklist.DescriptionColumn);
                typedDS.FTBPicklist[0].Description = picklist.Description;
            }
            if (picklistType != picklist.PicklistType)
            {
                changed.Add(typedDS.FTBPicklist.PicklistTypeColumn);
                typedDS.FTBPicklist[0].PicklistType = picklist.PicklistType;
            }

            // DateModified is written on every edit, even when no other header column changed.
            changed.Add(typedDS.FTBPicklist.DateModifiedColumn);
            typedDS.FTBPicklist[0].DateModified = DateTime.UtcNow;

            DataColumn[] DColumns = (DataColumn[])changed.ToArray(typeof(DataColumn));
            // Writes only the collected columns, and matches the stored row by PicklistID.
            UpdateDataTableRecords(
                new DataTable[] { typedDS.FTBPicklist },
                new string[] { typedDS.FTBPicklist.TableName },
                DColumns,
                new DataColumn[] { typedDS.FTBPicklist.PicklistIDColumn }
                );

            // All existing items of this picklist are deleted and then reinserted from the
            // caller's array, so order numbers are rebuilt from 1 and items left out of the array
            // disappear.
            DeleteDataTableRecords(
                new string[] { typedDS.FTBPicklistItem.TableName },
                new string[] { typedDS.FTBPicklistItem.PicklistIDColumn.ColumnName },
                new string[] { FormatLiteral(ObjectID) });

            // Clears local item rows so that the insert below sends only the new set.
            typedDS.FTBPicklistItem.Clear();

            int order = 1;
            foreach (DORLERIA.FortisBlue.Server.DataContracts.PicklistItem item in picklistItems)
            {
                typedDS.FTBPicklistItem.AddFTBPicklistItemRow(Guid.NewGuid(),
                    ObjectID,
                    item.ValueField,
                    item.Alias1Field,
                    item.Alias2Field,
                    item.Alias3Field,
                    item.Alias4Field,
                    item.Alias5Field,
                    order++,
                    item.InactiveField);
            }

            InsertDataTableRecords(new DataTable[] { typedDS.FTBPicklistItem });
        }

        /// <summary>
        /// Looks up the ID that already owns the name. Examples: no owner gives false. In Add mode
        /// any owner gives true. In Edit mode, an owner that is this same ObjectID gives false,
        /// which lets a rename keep its own name, while an owner with another ID gives true.
        /// </summary>
        private bool isDuplicateName(string name, EditMode mode)
        {
            Guid objectid = GetID(typedDS.FTBPicklist,
                typedDS.FTBPicklist.PicklistIDColumn,
                typedDS.FTBPicklist.NameColumn,
                FormatLiteral(name));
            if (objectid == Guid.Empty)
            {
                return false;
            }

            // Add mode has no exception
            if (mode == EditMode.Add)
            {
                return true;
            }

            // Edit mode has exception, if they are the same
            if (objectid != ObjectID)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads the row for ObjectID into the base properties and private fields, and throws
        /// PLNotFound when no row exists. It must run before update. Indexes follow the column
        /// order listed in add.
        /// </summary>
        internal void EstablishObject()
        {
            object[] row = GetRow(typedDS.FTBPicklist, null, typedDS.FTBPicklist.PicklistIDColumn, FormatLiteral(ObjectID));
            if (row == null)
            {
                throw new OALException(rsMgr.GetText("PLNotFound"));
            }

            // The ID is re-parsed from the row's text form, so ObjectID ends up as the stored
            // value.
            ObjectID = new Guid(row[0].ToString());
            ObjectName = (string)row[1];
            ObjectDateCreated = (DateTime)row[12];
            ObjectDateModified = (DateTime)row[13];
            // A row version is used when present; otherwise a new empty Rowver is used.
            ObjectTimestamp = (row[10] != null) ? (Rowver)(byte[])row[10] : new Rowver();
            ObjectDescription = (row[11] != DBNull.Value) ? (string)row[11] : "";

            // Nullable columns fall back to 0 or an empty string so that update can write them
            // back without nulls.
            picklistType = (row[2] != DBNull.Value) ? (int)row[2] : 0;
            plValue = (row[4] != DBNull.Value) ? (string)row[4] : "";
            alias1 = (row[5] != DBNull.Value) ? (string)row[5] : "";
            alias2 = (row[6] != DBNull.Value) ? (string)row[6] : "";
            alias3 = (row[7] != DBNull.Value) ? (string)row[7] : "";
            alias4 = (row[8] != DBNull.Value) ? (string)row[8] : "";
            alias5 = (row[9] != DBNull.Value) ? (string)row[9] : "";
            // These two IDs are assigned only when stored. With DBNull they keep their current
            // values, which is Guid.Empty on a fresh instance.
            if (row[14] != System.DBNull.Value)
            {
                queryDatabaseID = new Guid(row[14].ToString());
            }
            if (row[3] != System.DBNull.Value)
            {
                queryID = new Guid(row[3].ToString());
            }
        }

        /// <summary>
        /// Returns the Name column of the picklist row whose ID matches.
        /// </summary>
        private string getName(Guid id)
        {
            return GetString(typedDS.FTBPicklist, typedDS.FTBPicklist.NameColumn, typedDS.FTBPicklist.PicklistIDColumn, FormatLiteral(id));
        }

        /// <summary>
        /// Instance form of GetID, used by the static lookup.
        /// </summary>
        private Guid getID(string name)
        {
            return GetID(typedDS.FTBPicklist, typedDS.FTBPicklist.PicklistIDColumn, typedDS.FTBPicklist.NameColumn, FormatLiteral(name));
        }

        /// <summary>
        /// Checks whether data equals the description or any alias of an item in this picklist.
        /// When it does, value is set to that item's description. Inactive items count as valid
        /// only when allowInactive is true.
        /// </summary>
        public bool ValidatePicklistValue(string data, out string value, bool allowInactive = false)
        {
            DataColumn[] columns = new DataColumn[] { 
                typedDS.FTBPicklistItem.ItemDescriptionColumn, 
                typedDS.FTBPicklistItem.Alias1Column, 
                typedDS.FTBPicklistItem.Alias2Column, 
                typedDS.FTBPicklistItem.Alias3Column, 
                typedDS.FTBPicklistItem.Alias4Column,
                typedDS.FTBPicklistItem.Alias5Column,
                typedDS.FTBPicklistItem.InactiveColumn
            };
            // Loads all items of this picklist into memory; the matching below is done with
            // DataTable.Select, not in the query.
            DataSet result = GetRecords(typedDS.FTBPicklistItem, columns,
                        typedDS.FTBPicklistItem.PicklistIDColumn, FormatLiteral(ObjectID));

            // With no result table, the method falls through to report no match.
            if (result.Tables.Count == 1)
            {
                // The same equality literal is applied to six columns joined by OR, so a match on
                // any one alias is enough.
                string assertion = " = " + FormatLiteral(data);

                string selectString =
                    FormatSelectColumnname(typedDS.FTBPicklistItem.ItemDescriptionColumn.ColumnName) + assertion + " OR " +
                    FormatSelectColumnname(typedDS.FTBPicklistItem.Alias1Column.ColumnName) + assertion + " OR " +
                    FormatSelectColumnname(typedDS.FTBPicklistItem.Alias2Column.ColumnName) + assertion + " OR " +
                    FormatSelectColumnname(typedDS.FTBPicklistItem.Alias3Column.ColumnName) + assertion + " OR " +
                    FormatSelectColumnname(typedDS.FTBPicklistItem.Alias4Column.ColumnName) + assertion + " OR " +
                    FormatSelectColumnname(typedDS.FTBPicklistItem.Alias5Column.ColumnName) + assertion;
                DataRow[] rows = result.Tables[0].Select(selectString);
                if (rows.Length > 0)
                {
                    // The value always comes from the ItemDescription column, even when the match
                    // was on an alias. If data equals Alias2 "NY" of the item "New York", value
                    // becomes "New York". Only the first matching row is used.
                    value = rows[0][0].ToString();
                    if (allowInactive)
                    {
                        return true;
                    }
                    // Without allowInactive, a matching inactive item still sets value but returns
                    // false; a DBNull Inactive counts as active.
                    return !(rows[0][6] != DBNull.Value ? (bool)rows[0][6] : false);
                }
            }
            // No match, or no table, leaves value empty and returns false.
            value = "";
            return false;
        }
        #region Nested Picklist Admin
        /// <summary>
        /// Builds the admin view for a nested picklist. The selected part is the chain of picklists
        /// recorded for guidNestedID, in chain order, with their items. The available part is every
        /// remaining picklist not used in any nested picklist. Returns null when no picklists exist
        /// at all.
        /// </summary>
        internal NestedPLComposite GetSelectedAndAvailablePL(Guid guidNestedID)
        {
            try
            {
                typedDS = new PickListDS();
                // Replaces the shared dataset and fills its picklist table with all stored
                // picklists, with no filter or sort.
                GetRecords(typedDS, typedDS.FTBPicklist, null, null, null, null, null, null, false);

                if (typedDS.FTBPicklist.Rows.Count == 0)
                {
                    return null;
                }

                PickListDetail[] selectedPicklist = null;
                NestedPickListDS subPLDS = new NestedPickListDS();
                // For an empty nested ID nothing is selected, and selectedPicklist stays null when
                // passed to CreateNestedComposite.
                if (!guidNestedID.Equals(Guid.Empty))
                {
                    GetRecords(subPLDS, subPLDS.FTBNestedPickListItem, subPLDS.FTBNestedPickListItem.TableName,
                        null, new DataColumn[] { subPLDS.FTBNestedPickListItem.NestedIDColumn },
                        new string[] { FormatLiteral(guidNestedID) }, null, null, true);

                    if (subPLDS.FTBNestedPickListItem.Rows.Count > 0)
                    {
                        PickListDS.FTBPicklistDataTable selectedPicklists = new PickListDS.FTBPicklistDataTable();
                        // Walks the chain link by link. It starts with the nested item whose
                        // parent is Guid.Empty, then finds the item whose parent is the child just
                        // taken. With items Empty→A and A→B, A is found first, then B.
                        Guid parentPLID = Guid.Empty;
                        for (int i = 0; i < typedDS.FTBPicklist.Rows.Count; i++)
                        {
                            for (int j = 0; j < subPLDS.FTBNestedPickListItem.Rows.Count; j++)
                            {
                                if (subPLDS.FTBNestedPickListItem[j].ParentPicklistID.Equals(parentPLID))
                                {
                                    if (subPLDS.FTBNestedPickListItem[j].ChildPicklistID.Equals(new Guid(typedDS.FTBPicklist[i][typedDS.FTBPicklist.PicklistIDColumn.ColumnName].ToString())))//pl id
                                    {
                                        selectedPicklists.AddFTBPicklistRow(typedDS.FTBPicklist[i].PicklistID,
                                                typedDS.FTBPicklist[i].Name,
                                                typedDS.FTBPicklist[i].PicklistType,
                                                typedDS.FTBPicklist[i].QueryID,
                                                typedDS.FTBPicklist[i].ValueField,
                                                typedDS.FTBPicklist[i].Alias1Field,
                                                typedDS.FTBPicklist[i].Alias2Field,
                                                typedDS.FTBPicklist[i].Alias3Field,
                                                typedDS.FTBPicklist[i].Alias4Field,
                                                typedDS.FTBPicklist[i].Alias5Field,
                                                (Rowver)typedDS.FTBPicklist[i].TimeStamp,
                                                typedDS.FTBPicklist[i].Description,
                                                typedDS.FTBPicklist[i].DateCreated,
                                                typedDS.FTBPicklist[i].DateModified,
                                                typedDS.FTBPicklist[i].DatabaseID);
                                        parentPLID = subPLDS.FTBNestedPickListItem[j].ChildPicklistID;
                                        // The matched picklist is removed from typedDS so it
                                        // cannot match again and will not be offered as available.
                                        // Setting i to -1 and breaking makes the outer loop
                                        // restart at 0 to search for the next link.
                                        typedDS.FTBPicklist[i].Delete();
                                        typedDS.FTBPicklist.AcceptChanges();
                                        i = -1;
                                        break;
                                    }
                                }
                            }
                        }
                        // The selected array keeps the order in which the chain was walked.
                        selectedPicklist = new PickListDetail[selectedPicklists.Rows.Count];

                        for (int i = 0; i < selectedPicklist.Length; i++)
                        {
                            PickListField selectedPLField = new PickListField(new Guid(selectedPicklists[i].PicklistID.ToString()), selectedPicklists[i].Name,
                                selectedPicklists[i].PicklistType, selectedPicklists[i].QueryID.Equals(System.DBNull.Value) ? Guid.Empty : selectedPicklists[i].QueryID,
                                            selectedPicklists[i].ValueField.ToString(), selectedPicklists[i].Alias1Field.ToString(),
                                            selectedPicklists[i].Alias2Field.ToString(), selectedPicklists[i].Alias3Field.ToString(),
                                            selectedPicklists[i].Alias4Field.ToString(), selectedPicklists[i].Alias5Field.ToString(),
                                            selectedPicklists[i].TimeStamp,
                                            selectedPicklists[i].Description, selectedPicklists[i].DateCreated, selectedPicklists[i].DateModified,
                                            selectedPicklists[i].DatabaseID);

                            // Reads all item columns of the selected picklist with no sort, so
                            // item order is the order in which the rows are returned.
                            object[][] delPLItems = GetRows(typedDS.FTBPicklistItem, null, typedDS.FTBPicklistItem.PicklistIDColumn,
                                                      FormatLiteral(selectedPicklists[i].PicklistID), string.Empty);
                            PickListItem[] selectedPLItem = new PickListItem[delPLItems.GetLength(0)];
                            for (int j = 0; j < delPLItems.GetLength(0); j++)
                            {
                                object[] row = delPLItems[j];
                                // The order column at index 8 is parsed from its text form into an
                                // int.
                                selectedPLItem[j] = new PickListItem((Guid)row[0], (Guid)row[1], row[2].ToString(), row[3].ToString(), row[4].ToString(), row[5].ToString(), row[6].ToString(), row[7].ToString(), Convert.ToInt32(row[8].ToString()));
                            }
                            selectedPicklist[i] = new PickListDetail(selectedPLField, selectedPLItem);
                        }
                    }
                }
                return CreateNestedComposite(selectedPicklist);
            }
            catch (Exception ex)
            {
                throw new OALException(rsMgr.GetText("ADM:169"), ex);
            }

        }
        /// <summary>
        /// Builds the available list from the picklists still in typedDS after
        /// GetSelectedAndAvailablePL removed the selected ones, and pairs it with the given
        /// selected array, which may be null.
        /// </summary>
        private NestedPLComposite CreateNestedComposite(PickListDetail[] selectedPicklist)
        {
            List<PickListDetail> availablePicklist = new List<PickListDetail>();
            NestedPicklist oNPL = new NestedPicklist(DB, Guid.Empty);
            PickListField availablePickListFld = null;
            for (int i = 0; i < typedDS.FTBPicklist.Rows.Count; i++)
            {
                // Picklists that already take part in some nested picklist are not offered as
                // available.
                if (!oNPL.IsPicklistUsedInNestedPicklist(typedDS.FTBPicklist[i].PicklistID))
                {
                    availablePickListFld = new PickListField(typedDS.FTBPicklist[i].PicklistID, typedDS.FTBPicklist[i].Name.ToString(), typedDS.FTBPicklist[i].PicklistType,
                            typedDS.FTBPicklist[i].QueryID.Equals(System.DBNull.Value) ? Guid.Empty : typedDS.FTBPicklist[i].QueryID, typedDS.FTBPicklist[i].ValueField.ToString(), typedDS.FTBPicklist[i].Alias1Field.ToString(),
                            typedDS.FTBPicklist[i].Alias2Field, typedDS.FTBPicklist[i].Alias3Field.ToString(), typedDS.FTBPicklist[i].Alias4Field,
                            typedDS.FTBPicklist[i].Alias5Field.ToString(), typedDS.FTBPicklist[i].TimeStamp, typedDS.FTBPicklist[i].Description,
                            typedDS.FTBPicklist[i].DateCreated, typedDS.FTBPicklist[i].DateModified, typedDS.FTBPicklist[i].DatabaseID);
                    // Available entries carry an empty item array; their items are not loaded
                    // here.
                    PickListItem[] selectedPLItem = new PickListItem[0];
                    availablePicklist.Add(new PickListDetail(availablePickListFld, selectedPLItem));
                }
            }
            NestedPickListDetail oNPD = new NestedPickListDetail();
            // A new, empty NestedPickListDetail is passed along with the available and selected
            // arrays.
            NestedPLComposite npl = new NestedPLComposite(availablePicklist.ToArray(), oNPD, selectedPicklist);
            return npl;
        }
        #endregion
        /// <summary>
        /// Lists the picklists whose QueryID references the given external data source, as Usage
        /// entries located in the current database.
        /// </summary>
        public Usage[] GetExternalDataSourceUsage(Guid guidEDSID)
        {

            DataColumn[] selColumns = { typedDS.FTBPicklist.PicklistIDColumn, typedDS.FTBPicklist.NameColumn };
            DataColumn[] conColumns = { typedDS.FTBPicklist.PicklistTypeColumn, typedDS.FTBPicklist.QueryIDColumn };

            // Two equality conditions must both hold: PicklistType equal to the literal 1, and
            // QueryID equal to the given ID. The null order argument leaves the rows unsorted.
            object[][] rows = GetRows(typedDS.FTBPicklist,
                                      selColumns,
                                      conColumns,
                                      new string[] { FormatLiteral(1), FormatLiteral(guidEDSID) },
                                      null);

            Usage[] detail = new Usage[rows.GetLength(0)];
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                detail[i] = new Usage();
                detail[i].ObjectID = (Guid)rows[i][0];
                detail[i].ObjectName = (string)rows[i][1];
                // The path joins two resource texts, the admin root node and the picklist label,
                // with a backslash.
                detail[i].ObjectPath = rsMgr.GetText("AdminRootNode") + "\\" + rsMgr.GetText("PickListObject");
                detail[i].ObjectType = rsMgr.GetText("PickListObject");
                // Every entry reports this instance's database ID, since all the rows come from
                // it.
                detail[i].objDataBaseID = DB.ID;
            }
            return detail;
        }

    }
}
