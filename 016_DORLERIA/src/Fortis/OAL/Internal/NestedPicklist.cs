/*
 * Reads and writes nested picklists, which are made of a master row, item rows that link a parent
 * picklist and item to a child picklist and item in a given order, and association rows that pair
 * a nested list with each child picklist it uses. One shared NestedPickListDS supplies the table
 * and column definitions for every query made through the ObjectBase helpers, and it also serves
 * as the buffer that the add and update paths fill before writing. Saves go through
 * UpdateNestedPickListInfo, which chooses add or update inside a TransactionScope. The update path
 * expects EstablishObject to have loaded the Object* properties first, because it rebuilds the
 * stored row and checks the timestamp from them. Usage checks search every user database through
 * RWFortisType, and ValidateNestedPickListValue walks the parent-to-child chain to check a set of
 * chosen values.
 */
using System;
using System.Collections;
using System.Data;
using System.Transactions;
using DORLERIA;
using DORLERIA.Fortis.Server.ResourceMgr;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
	public class NestedPicklist : ObjectBase
	{
	    #region "Private Members"
		/// <summary>
		/// Shared dataset: its tables describe the columns for reads, and AddNestedPickList and
		/// UpdateNestedPickList clear and refill it as the rows to insert or update.
		/// </summary>
		private NestedPickListDS _objNestedPLDS;       
        /// <summary>
        /// Set only by CheckDuplicateName and read by the catch in UpdateNestedPickListInfo to
        /// choose the log code.
        /// </summary>
        private bool _isDuplicateName;
        /// <summary>
        /// Set by IsNestedPicklistUsed results in DeleteNestedPickList and UpdateNestedPickList,
        /// then read by their catch blocks to decide whether to wrap the exception.
        /// </summary>
        private bool usedNestedPickList;
	    #endregion
        
		/// <summary>
		/// Hands the dataset to the base class and names the timestamp and ID columns, which the
		/// base uses for row identity and the stored row version.
		/// </summary>
		private NestedPicklist(Database db, NestedPickListDS ds) : base(db, ds)
		{
			_objNestedPLDS = ds;
            UseSystemDatabase = true;
			TimestampColumn = _objNestedPLDS.FTBNestedPicklist.TimeStampColumn;
			ObjectIDColumn = _objNestedPLDS.FTBNestedPicklist.NestedIDColumn;
		}    

		/// <summary>
		/// Sets only the ID; EstablishObject must run before the update path so that the name,
		/// timestamp and dates are filled.
		/// </summary>
		internal NestedPicklist(Database db, Guid id) : this(db, new NestedPickListDS())
		{
			ObjectID = id;
		}
        
		internal void EstablishObject()
		{
			try
			{
				// Looks up the single master row whose NestedID equals ObjectID; columns are read
				// by position: ID, name, row version, description, created, modified.
				object[] values = GetRow(_objNestedPLDS.FTBNestedPicklist, null, 
                    _objNestedPLDS.FTBNestedPicklist.NestedIDColumn, FormatLiteral(ObjectID));

				// A missing row throws here, but the catch below wraps that exception again, so
				// callers see the establish error with this one as inner exception.
				if(values == null)
				{
					string message = ResourceMgr.GetInstance().GetText("NestedPLNotFound");
					throw new OALException(message);
				}
				else
				{
					ObjectID = new Guid(values[0].ToString());
					ObjectName = (string) values[1];
					// The stored row version arrives as a byte array and is converted to Rowver so
					// that UpdateNestedPickList can later compare it with the caller's timestamp.
					ObjectTimestamp = (Rowver) (byte[]) values[2];
					ObjectDescription = (string) values[3];
					ObjectDateCreated = (DateTime) values[4];
                    ObjectDateModified = (DateTime)values[5];
				}
			}
			catch(Exception ex)
			{                
				string errMsg = ResourceMgr.GetInstance().GetText("ErrNestedPLEstablishObject");
                LogManager.LogErrorWithReThrow(new OALException(errMsg, ex), "ADM:183");			
			}            
		}
        
        public NestedPickListField[] GetNestedPickList()
        {
            try
            {
                // Reads every master row with no filter, so the result covers all nested lists and
                // is empty when the table has none.
                object[][] values = GetRows(_objNestedPLDS.FTBNestedPicklist, null, null, string.Empty);
                NestedPickListField[] nestedPL = new NestedPickListField[values.GetLength(0)];

                for (int counter = 0; counter < values.GetLength(0); counter++)
                {
                    object[] value = values[counter];
                    // Each date column is turned into text as short date plus short time, so any
                    // seconds in the stored value are lost under the usual short patterns.
                    nestedPL[counter] = new NestedPickListField(new Guid(value[0].ToString()), (string)value[1],
                        (Rowver)(byte[])value[2], (string)value[3],
                        DateTime.Parse(value[4].ToString()).ToShortDateString() + " " + DateTime.Parse(value[4].ToString()).ToShortTimeString(),
                        DateTime.Parse(value[5].ToString()).ToShortDateString() + " " + DateTime.Parse(value[5].ToString()).ToShortTimeString());                
                }

                return nestedPL;                
            }
            catch (Exception ex)
            {
                string errMsg = ResourceMgr.GetInstance().GetText("GetNestedPickList");
                LogManager.LogErrorWithReThrow(new OALException(errMsg, ex), "ADM:178");
            }
            // Reached only if LogErrorWithReThrow returns instead of throwing; callers such as
            // CheckDuplicateName then treat null as no lists.
            return null;
        }

        #region "Get Pick Lists"

        public NestedPLComposite GetPickListByNestedID()
        {
            try
            {                            
                // The Picklist from the factory is used only to ask for the selected and available
                // picklists of this nested list.
                Picklist pl = PickListFactory.GetFactory().GetPickList(DB, Guid.Empty);
                // Gives the lists already in this nested list and those still available; either
                // part may be null.
                NestedPLComposite nestedPLComposite = pl.GetSelectedAndAvailablePL(ObjectID);                
                NestedPickListDetail nestedPLDetail = GetNestedPLDetail();
                NestedPLComposite nestedPLReturn = new NestedPLComposite();
                nestedPLReturn._objNestedPLDetail = nestedPLDetail;
                Guid[] associateids = null;

                if (nestedPLComposite != null)
                {
                    nestedPLReturn._objPLDetail =nestedPLComposite._objPLDetail;
                    nestedPLReturn._objPLSelectedDetail = nestedPLComposite._objPLSelectedDetail;
                    if (nestedPLReturn._objPLSelectedDetail != null)
                    {
                        // associateids[i] is the association row ID for _objPLSelectedDetail[i],
                        // so both arrays share indexes.
                        associateids = new Guid[nestedPLComposite._objPLSelectedDetail.GetLength(0)];
                        for (int columnCount = 0; columnCount < nestedPLComposite._objPLSelectedDetail.GetLength(0); columnCount++)
                        {
                            associateids[columnCount] = GetAssociatedID(ObjectID, nestedPLComposite._objPLSelectedDetail[columnCount]._objPLField.guidPickListID);
                        }
                    }
                }

                // Stays null when nothing is selected, so callers must allow for a null
                // association list.
                nestedPLReturn._guidNestedAssociationIDs = associateids;
                return nestedPLReturn;

            }
            catch (Exception ex)
            {
                
                string errMsg = ResourceMgr.GetInstance().GetText("GetPickListByNestedID");
                LogManager.LogErrorWithReThrow(new OALException(errMsg, ex), "ADM:183");
            }
            return null;
        }
        #endregion

        /// <summary>
        /// This is the method to check whether a picklist used as child in a picklist.
        /// </summary>
        public bool IsPicklistUsedInNestedPicklist(Guid picklistID)
        {
            // Only the child picklist column is searched, so a picklist that appears only as a
            // parent returns false here; IsPickListUsed checks both columns.
            Guid[] guids = GetIDs(_objNestedPLDS.FTBNestedPickListItem, _objNestedPLDS.FTBNestedPickListItem.ChildPicklistIDColumn, _objNestedPLDS.FTBNestedPickListItem.ChildPicklistIDColumn, FormatLiteral(picklistID));
            if (guids != null && guids.Length > 0)
            {
                return true;
            }
            return false;
        }

        public NestedPickListDetail GetNestedPLDetail()
        {
            try	
			{
                NestedPickListDS dsNestedPLDetail = new NestedPickListDS();
                NestedPickListField nestedPLField = null;
                NestedPickListItem[] nestedPLItmes = null;
                
                // Both the field and the items stay null for an empty ID, and the returned detail
                // then holds two nulls.
                if (ObjectID.ToString() != Guid.Empty.ToString())
                {
                    // Getting the Nested Picklist based on Nested Picklist ID.
                    object[][] values = GetRows(dsNestedPLDetail.FTBNestedPicklist, 
                            null, new DataColumn[] { dsNestedPLDetail.FTBNestedPicklist.NestedIDColumn }, new string[] { FormatLiteral(ObjectID) }, string.Empty);

                    // Creating the Picklist field details based on Nested Picklist ID.
                    nestedPLField = new NestedPickListField((Guid) values[0][0], values[0][1].ToString(),  (Rowver) (byte[]) values[0][2],  values[0][3].ToString(), 
                        DateTime.Parse(values[0][4].ToString()).ToShortDateString() + " " + DateTime.Parse(values[0][4].ToString()).ToShortTimeString(), 
                        DateTime.Parse(values[0][5].ToString()).ToShortDateString() + " " + DateTime.Parse(values[0][5].ToString()).ToShortTimeString());
                
                    // Getting all the Nested Picklist items based on Nested Picklist ID.
                    NestedPickListDS dsNestedPLItems = new NestedPickListDS();
                    object[][] values2 = GetRows(dsNestedPLItems.FTBNestedPickListItem, 
                        null, new DataColumn[] { dsNestedPLItems.FTBNestedPickListItem.NestedIDColumn }, new string[] { FormatLiteral(ObjectID) }, string.Empty);
				
                    // Creating the Picklist Item field details based on Nested Picklist ID.
                    nestedPLItmes = new NestedPickListItem[values2.GetLength(0)];
                    for(int counter=0; counter< values2.GetLength(0);counter++)
                    {
                        // Columns 4 and 5 are passed in swapped order: AddFTBNestedPickListItemRow
                        // stores the child item at 4 and the parent item at 5, and the constructor
                        // receives column 5 first.
                        nestedPLItmes[counter] = new NestedPickListItem((Guid) values2[counter][0], (Guid) values2[counter][1], (Guid) values2[counter][2], (Guid) values2[counter][3],
                            (Guid) values2[counter][5], (Guid) values2[counter][4], Convert.ToInt32(values2[counter][6].ToString()));
                    }            
                }
                
                // Built once for all cases, so it holds nulls when ObjectID is empty.
                NestedPickListDetail nestedPLDetail = new NestedPickListDetail(nestedPLField, nestedPLItmes);
                return nestedPLDetail;
			}
			catch(Exception ex)
			{
				string errMsg = ResourceMgr.GetInstance().GetText("GetNestedPickListByNestedID");
                LogManager.LogErrorWithReThrow(new OALException(errMsg, ex), "ADM:178");
			}
            return null;
        }

        public NestedPickListItemDetail[] GetNestedPickListsDetail()
        {
            // Used only for the FTBPicklist schema when looking up picklist names; it holds no
            // rows of its own.
            PickListDS dsPicklist = new PickListDS();
            // Has no try/catch, so a query failure propagates unwrapped, unlike the other readers.
            object[][] values = GetRows(_objNestedPLDS.FTBNestedPicklist, null, null, null);
            NestedPickListItemDetail[] returnList = new NestedPickListItemDetail[values.GetLength(0)];
            if (values.GetLength(0) > 0)
            {
                for (int recordIndex = 0; recordIndex < values.GetLength(0); recordIndex++)
                {
                    object[] value = values[recordIndex];
                    NestedPickListItemDetail listItem = new NestedPickListItemDetail();
                    listItem.nestedPickListID = (Guid)value[0];
                    listItem.nestedPickListName = (string)value[1];

                    //Here including nested relationshop also.
                    object[][] values1 = GetRows(_objNestedPLDS.FTBNestedPicklistAssociation, new DataColumn[]{_objNestedPLDS.FTBNestedPicklistAssociation.Columns["NestedPicklistID"], 
                        _objNestedPLDS.FTBNestedPicklistAssociation.Columns["PicklistAssociationID"]},                       
                        _objNestedPLDS.FTBNestedPicklistAssociation.Columns["NestedID"], FormatLiteral(listItem.nestedPickListID));
                    // When a nested list has no associations, pickListItems is never assigned and
                    // keeps its default.
                    if (values1.GetLength(0) > 0)
                    {
                        PickListItemDetail[] arrPicklistItem = new PickListItemDetail[values1.GetLength(0)];
                        for (int picklistCount = 0; picklistCount < values1.GetLength(0); picklistCount++)
                        {
                            PickListItemDetail picklistItem = new PickListItemDetail();
                            picklistItem.nestRelationID = (Guid)values1[picklistCount][0];
                            picklistItem.pickListID = (Guid)values1[picklistCount][1];
                            // Column 1 of the picklist row is taken as the name; a picklist that
                            // no longer exists leaves pickListName unset and the item is still
                            // added.
                            object[] pickListValue = base.GetRow(dsPicklist.FTBPicklist, null, dsPicklist.FTBPicklist.Columns["PicklistID"], FormatLiteral(picklistItem.pickListID));
                            if (pickListValue != null)
                            {
                                picklistItem.pickListName = (string)pickListValue[1];
                            }
                            arrPicklistItem[picklistCount] = picklistItem;
                        }
                        listItem.pickListItems = arrPicklistItem;
                    }
                    returnList[recordIndex] = listItem;
                }
            }
            return returnList;
        }
				
		/// <summary>
		/// Maps association row IDs to the nested lists that own them, with one OR-ed match on the
		/// NestedPicklistID column.
		/// </summary>
		public System.Guid[] GetNestedIDs (System.Guid[] nestedPicklistIDs)
		{
			string[] picklistIDs = new string[nestedPicklistIDs.Length];

			int ctr = 0;

			foreach (System.Guid nestedPicklistID in nestedPicklistIDs)
			{
				// Each ID becomes a query literal first, because GetIDs takes the values as
				// formatted strings.
				picklistIDs[ctr++] = FormatLiteral (nestedPicklistID);
			}

			return GetIDs ( _objNestedPLDS.FTBNestedPicklistAssociation, _objNestedPLDS.FTBNestedPicklistAssociation.NestedIDColumn, _objNestedPLDS.FTBNestedPicklistAssociation.NestedPicklistIDColumn, picklistIDs, Logical.Or.ToString (), null, true);
		}
		
		/// <summary>
		/// This method returns the associated ids based on the nested id.
		/// </summary>
		public Guid [] GetAssociatedIDs( Guid nestedID )
		{
			// Returns the NestedPicklistID of every association row of the nested list, which is
			// one for each child picklist it uses.
			return  GetIDs( _objNestedPLDS.FTBNestedPicklistAssociation, _objNestedPLDS.FTBNestedPicklistAssociation.NestedPicklistIDColumn, _objNestedPLDS.FTBNestedPicklistAssociation.NestedIDColumn, FormatLiteral( nestedID ) );
		}

		/// <summary>
		/// Finds the one association row that pairs this nested list with this picklist;
		/// GetPickListByNestedID calls it for each selected picklist.
		/// </summary>
		public System.Guid GetAssociatedID( System.Guid guidNestedID, System.Guid guiPicklistID )
		{
			return GetID( _objNestedPLDS.FTBNestedPicklistAssociation, _objNestedPLDS.FTBNestedPicklistAssociation.NestedPicklistIDColumn, 
				new DataColumn[]{_objNestedPLDS.FTBNestedPicklistAssociation.NestedIDColumn, _objNestedPLDS.FTBNestedPicklistAssociation.PicklistAssociationIDColumn}, 
				new string[]{FormatLiteral( guidNestedID ), FormatLiteral( guiPicklistID )}
				);
		}

		/// <summary>
		/// Reverse lookup from an association row ID to its nested list ID.
		/// </summary>
		internal System.Guid GetNestedID (Guid nestedPicklistID)
		{
			return GetID (_objNestedPLDS.FTBNestedPicklistAssociation, _objNestedPLDS.FTBNestedPicklistAssociation.NestedIDColumn, _objNestedPLDS.FTBNestedPicklistAssociation.NestedPicklistIDColumn, FormatLiteral (nestedPicklistID));
		}

		/// <summary>
		/// Reverse lookup from an association row ID to the picklist it links.
		/// </summary>
		internal System.Guid GetPicklistID (Guid nestedPicklistID)
		{
			return GetID (_objNestedPLDS.FTBNestedPicklistAssociation, _objNestedPLDS.FTBNestedPicklistAssociation.PicklistAssociationIDColumn, _objNestedPLDS.FTBNestedPicklistAssociation.NestedPicklistIDColumn, FormatLiteral (nestedPicklistID));
		}

		internal string GetNestedPicklistName (Guid nestedID)
		{
			return GetString (_objNestedPLDS.FTBNestedPicklist, _objNestedPLDS.FTBNestedPicklist.NameColumn, _objNestedPLDS.FTBNestedPicklist.NestedIDColumn, FormatLiteral (nestedID));
		}
				
		/// <summary>
		/// A caller detail whose nested ID is Guid.Empty takes the add path, and any other ID is
		/// treated as an existing list to update.
		/// </summary>
		public System.Guid UpdateNestedPickListInfo(NestedPickListDetail objNestedPLDetail)
		{
			using(TransactionScope scope = new TransactionScope(scopeOption, options))
			{
				try
				{
					if(objNestedPLDetail._objPLField.guidNestedPickListID.Equals(System.Guid.Empty))
					{
						AddNestedPickList(objNestedPLDetail);
					}
					else
					{
						UpdateNestedPickList(objNestedPLDetail);
					}

				}
				catch(Exception ex)
				{
                    // The duplicate and in-use cases rethrow the original exception so that its
                    // message reaches the caller; every other failure is wrapped in the generic
                    // update error.
                    if (usedNestedPickList || _isDuplicateName)
					{
                        if (_isDuplicateName)
                        {
                            LogManager.LogErrorWithReThrow(ex, "ADM:181");
                        }
                        else
                        {
                            LogManager.LogErrorWithReThrow(ex, "ADM:179");
                        }
					}
					else
					{
						string errMsg = ResourceMgr.GetInstance().GetText("UpdateNestedPickListInfo");
                        LogManager.LogErrorWithReThrow(new OALException(errMsg, ex), "ADM:180");
					}
				}
				// Reached only when no exception leaves the try block; otherwise the scope is
				// disposed uncompleted and the writes in it roll back.
				scope.Complete();
			}
			// After an add this is the new ID that LoadDataSet assigned, and after an update it is
			// the unchanged existing ID.
			return ObjectID;
		}        
        
		
		public void DeleteNestedPickList()
		{
			// The association rows and the item and master rows are deleted inside the same scope,
			// so they are removed together or not at all.
			using(TransactionScope scope = new TransactionScope(scopeOption, options))
			{
				try
				{
					// Refuses to delete a nested list that any type in any user database still
					// references.
					usedNestedPickList = IsNestedPicklistUsed(ObjectID);
					if (usedNestedPickList)
					{
						throw new OALException(ResourceMgr.GetInstance().GetText("NestedpicklistInUse"));
					}

                    string[] tables1 = new String[]{_objNestedPLDS.FTBNestedPicklistAssociation.TableName};
                    string[] columns1 = new String[]{_objNestedPLDS.FTBNestedPicklistAssociation.NestedIDColumn.ColumnName};
                    // Association rows are deleted first, in their own call, because they are
                    // keyed by the NestedID column of their own table.
                    DeleteDataTableRecords(tables1, columns1, new string[] { FormatLiteral(ObjectID) });

                    string[] tables = new String[] { _objNestedPLDS.FTBNestedPickListItem.TableName, _objNestedPLDS.FTBNestedPicklist.TableName };
                    // One column name serves both tables, so item rows and the master row are both
                    // deleted by their NestedID.
                    string[] columns = new string[] { _objNestedPLDS.FTBNestedPicklist.NestedIDColumn.ColumnName };
					int[] rowCount = DeleteDataTableRecords(tables, columns, new string[] { FormatLiteral(ObjectID) });

					//Checking if optimistic concurrency fails.
					if(rowCount[1] == 0)
					{
						string errMsg = ResourceMgr.GetInstance().GetText("NestedPLNotFound");
						throw new OALException(errMsg);
					}
					else if(rowCount[1] != 1)
					{
						string errMsg = ResourceMgr.GetInstance().GetText("NestedDeleteError");
						throw new OALException(errMsg);
					}
				}
				catch(Exception ex)
				{
                    // usedNestedPickList separates the in-use refusal, which is rethrown as is,
                    // from all other failures, which are wrapped in the delete error.
                    if (!usedNestedPickList)
                    {
                        string errMsg = ResourceMgr.GetInstance().GetText("NestedDeleteError");
                        LogManager.LogErrorWithReThrow(new OALException(errMsg, ex), "ADM:186");
                    }
                    else
                    {
                        LogManager.LogErrorWithReThrow(ex, "ADM:179");
                    }
				}
				scope.Complete();
			}
		}
		private System.Guid UpdateNestedPickList(NestedPickListDetail objNestedPLDetail)
		{
			// Rebuilds the single master row in the buffer from the properties loaded by
			// EstablishObject, so row [0] below is this list.
			_objNestedPLDS.FTBNestedPicklist.Clear();
			
			this._objNestedPLDS.FTBNestedPicklist.AddFTBNestedPicklistRow(this.ObjectID, this.ObjectName, 
				(byte[]) this.ObjectTimestamp, this.ObjectDescription, 
				DateTime.Parse(this.ObjectDateCreated.ToShortDateString() + " " + this.ObjectDateCreated.ToShortTimeString()),
                DateTime.Parse(this.ObjectDateModified.ToShortDateString() + " " + this.ObjectDateModified.ToShortTimeString()));
			// Marks the rebuilt row as unchanged, so the edits below count as modifications to an
			// existing row rather than a new one.
			_objNestedPLDS.FTBNestedPicklist.AcceptChanges();

			// Optimistic concurrency: the caller's timestamp must equal the one loaded by
			// EstablishObject, or someone else changed the row in between.
			if(this.ObjectTimestamp != objNestedPLDetail._objPLField.Timestamp)
			{
				string errMsg = ResourceMgr.GetInstance().GetText("NestedUpdateAnamoly");
				throw new OALException(errMsg);
			}

            bool isChanged = false;

			// A nested list that is in use cannot be edited at all, including its items.
			usedNestedPickList = IsNestedPicklistUsed(this.ObjectID);
			
            if (usedNestedPickList)
			{
				throw new OALException(ResourceMgr.GetInstance().GetText("NestedpicklistInUse"));
			}
			
			Exception exception = null;
            // Edit mode lets the list keep its own name and still rejects a name that another list
            // already has.
            if (CheckDuplicateName(objNestedPLDetail._objPLField.strNestedPicklistName, EditMode.Edit, ref exception))
			{
				throw new OALException(exception);
			}
            // Only name and description count; when neither changed, the update below is skipped
            // and only DateModified is written.
            isChanged = IsNestedPicklistChanged(objNestedPLDetail);
            if (isChanged)
            {
                DataColumn[] arrColumn = new DataColumn[] { _objNestedPLDS.FTBNestedPicklist.NestedIDColumn, _objNestedPLDS.FTBNestedPicklist.NameColumn, _objNestedPLDS.FTBNestedPicklist.DescriptionColumn, _objNestedPLDS.FTBNestedPicklist.DateCreatedColumn, _objNestedPLDS.FTBNestedPicklist.DateModifiedColumn };
                _objNestedPLDS.FTBNestedPicklist[0].Name = objNestedPLDetail._objPLField.strNestedPicklistName;
                _objNestedPLDS.FTBNestedPicklist[0].Description = objNestedPLDetail._objPLField.strDescription;
                // The new modified time is taken in UTC and truncated through the short date and
                // time strings.
                _objNestedPLDS.FTBNestedPicklist[0].DateModified = DateTime.Parse(DateTime.UtcNow.ToShortDateString() + " " + DateTime.UtcNow.ToShortTimeString());
                DataTable[] tables = new DataTable[] { _objNestedPLDS.FTBNestedPicklist };
                string[] tableNames = new string[] { _objNestedPLDS.FTBNestedPicklist.TableName };
                UpdateDataTableRecords(tables, tableNames, arrColumn, new DataColumn[] { _objNestedPLDS.FTBNestedPicklist.NestedIDColumn });
            }
            // DateModified is written again on every update, so item-only edits still refresh the
            // modified time.
            _objNestedPLDS.FTBNestedPicklist[0].DateModified = DateTime.Parse(DateTime.UtcNow.ToShortDateString() + " " + DateTime.UtcNow.ToShortTimeString());
            DataTable[] tables1 = new DataTable[] { _objNestedPLDS.FTBNestedPicklist };
            string[] tableNames1 = new string[] { _objNestedPLDS.FTBNestedPicklist.TableName };
            DataColumn[] arrColumn1 = new DataColumn[] { _objNestedPLDS.FTBNestedPicklist.DateModifiedColumn };
            UpdateDataTableRecords(tables1, tableNames1, arrColumn1, new DataColumn[] { _objNestedPLDS.FTBNestedPicklist.NestedIDColumn });

			string[] tables2 = new String[]{_objNestedPLDS.FTBNestedPickListItem.TableName, _objNestedPLDS.FTBNestedPicklistAssociation.TableName};
			string[] columns2 = new String[]{_objNestedPLDS.FTBNestedPickListItem.NestedIDColumn.ColumnName};
			// Existing items and associations are deleted and rebuilt from the caller's detail, so
			// the detail must list every item, not only changed ones.
			DeleteDataTableRecords(tables2, columns2, new string[] { FormatLiteral(ObjectID) });

            _objNestedPLDS.FTBNestedPickListItem.Clear();
            _objNestedPLDS.FTBNestedPicklistAssociation.Clear();
            
			for (int index = 0; index < objNestedPLDetail._objPLItem.Length; index++)
			{
				// Unlike LoadDataSet, the nested list ID comes from each item, so callers must
				// fill guidNestedPickListID on every item.
				_objNestedPLDS.FTBNestedPickListItem.AddFTBNestedPickListItemRow(
					objNestedPLDetail._objPLItem[index].guidNestedPLItemID,
					objNestedPLDetail._objPLItem[index].guidNestedPickListID,
					objNestedPLDetail._objPLItem[index].guidParentPLID,
					objNestedPLDetail._objPLItem[index].guidChildPLID,
					objNestedPLDetail._objPLItem[index].guidChildItemID,
					objNestedPLDetail._objPLItem[index].guidParentItemID,
					objNestedPLDetail._objPLItem[index].intOrder
					);
                // Adds one association per distinct child picklist: items with child lists A, A, B
                // produce two association rows, for A and B.
                if (_objNestedPLDS.FTBNestedPicklistAssociation.Select("NestedID='" + objNestedPLDetail._objPLItem[index].guidNestedPickListID.ToString() + "' AND PicklistAssociationID='" + objNestedPLDetail._objPLItem[index].guidChildPLID.ToString() + "'").Length == 0)
                {
                    _objNestedPLDS.FTBNestedPicklistAssociation.AddFTBNestedPicklistAssociationRow(
                        Guid.NewGuid(),
                        objNestedPLDetail._objPLItem[index].guidNestedPickListID,
                        objNestedPLDetail._objPLItem[index].guidChildPLID
                        );
                }			   
			}

			// Items are written before associations, matching the order used in AddNestedPickList.
			InsertDataTableRecords(new DataTable[]{_objNestedPLDS.FTBNestedPickListItem, _objNestedPLDS.FTBNestedPicklistAssociation});
			return this.ObjectID;
		}

		private System.Guid AddNestedPickList(NestedPickListDetail objNestedPLDetail)
		{
			// Empties every table of the shared dataset so that only the new list's rows get
			// inserted.
			_objNestedPLDS.Clear();
			
			Exception exception = null;
            if (CheckDuplicateName(objNestedPLDetail._objPLField.strNestedPicklistName, EditMode.New, ref exception))
			{
				throw new OALException(exception);
			}
			
			// Assigns a new ObjectID and fills the master, item and association tables from the
			// detail.
			LoadDataSet(objNestedPLDetail);
			// The master table is first in the array, so rowCount[0] is its insert count; anything
			// other than one row is an error and rolls back the scope.
			int[] rowCount = InsertDataTableRecords(new DataTable[]{_objNestedPLDS.FTBNestedPicklist, _objNestedPLDS.FTBNestedPickListItem, _objNestedPLDS.FTBNestedPicklistAssociation});

			//Checking if row is newly added.
            if (rowCount[0] != 1)
			{
				string errMsg = ResourceMgr.GetInstance().GetText("InsertPickList");
				throw new OALException(errMsg);
			}
			return ObjectID;
		}
        
        public System.Guid[] GetNestedRelation(System.Guid guidPickListId)
        {
            try
            {
                // Matches item rows where the picklist is either parent or child (OR), and returns
                // the NestedID column of each.
                object[][] values = GetRows(new DataTable[] { _objNestedPLDS.FTBNestedPickListItem }, 
                    new DataColumn[] { _objNestedPLDS.FTBNestedPickListItem.NestedIDColumn },
                    new DataColumn[] { _objNestedPLDS.FTBNestedPickListItem.ParentPicklistIDColumn, _objNestedPLDS.FTBNestedPickListItem.ChildPicklistIDColumn },
                    new String[] { FormatLiteral(guidPickListId), FormatLiteral(guidPickListId) }, null, null, null, true, Logical.Or);

                System.Guid[] guids = new System.Guid[values.Length];
                for (int columnCount = 0; columnCount < values.Length; columnCount++)
                {
                    guids[columnCount] = (Guid)values[columnCount][0];
                }
                return guids;
            }
            catch (Exception ex)
            {
                string errMsg = ResourceMgr.GetInstance().GetText("GetNestedRelationByPicklistID");
                // Unlike the other readers, this wraps the error and throws directly without
                // logging.
                throw new OALException(errMsg, ex);
            }                
        }
		private void LoadDataSet(NestedPickListDetail objNestedPLDetail)
		{
			// When _objPLField is null nothing is added, and AddNestedPickList then fails its
			// rowCount[0] check.
			if(objNestedPLDetail._objPLField != null)
			{
				// Each add gets a fresh ID and a new Rowver; any ID in the caller's detail is
				// ignored.
				this.ObjectID = System.Guid.NewGuid();
				this.ObjectTimestamp = new Rowver();
				this.ObjectName = objNestedPLDetail._objPLField.strNestedPicklistName;
				this.ObjectDescription = objNestedPLDetail._objPLField.strDescription;
				// The creation and modification dates come from the caller as strings and are
				// parsed, so a malformed date string throws.
				this.ObjectDateCreated = DateTime.Parse(objNestedPLDetail._objPLField.strDateCreated);
                this.ObjectDateModified = DateTime.Parse(objNestedPLDetail._objPLField.strDateModified);

				_objNestedPLDS.FTBNestedPicklist.AddFTBNestedPicklistRow(this.ObjectID, this.ObjectName, 
					(byte[]) this.ObjectTimestamp, this.ObjectDescription, 
					DateTime.Parse(this.ObjectDateCreated.ToShortDateString() + " " + this.ObjectDateCreated.ToShortTimeString()),
                    DateTime.Parse(this.ObjectDateModified.ToShortDateString() + " " + this.ObjectDateModified.ToShortTimeString()));
				for(int counter=0;counter < objNestedPLDetail._objPLItem.Length; counter++)
				{
					_objNestedPLDS.FTBNestedPickListItem.AddFTBNestedPickListItemRow(
						objNestedPLDetail._objPLItem[counter].guidNestedPLItemID,
						this.ObjectID,
						objNestedPLDetail._objPLItem[counter].guidParentPLID,
						objNestedPLDetail._objPLItem[counter].guidChildPLID,
						objNestedPLDetail._objPLItem[counter].guidChildItemID,
						objNestedPLDetail._objPLItem[counter].guidParentItemID,
						objNestedPLDetail._objPLItem[counter].intOrder
						);

                    // Same deduplication as in UpdateNestedPickList: one association row per child
                    // picklist of this nested list.
                    if (_objNestedPLDS.FTBNestedPicklistAssociation.Select("NestedID='" + ObjectID.ToString() + "' AND PicklistAssociationID='" + objNestedPLDetail._objPLItem[counter].guidChildPLID.ToString() +  "'").Length == 0)
                    {
                        _objNestedPLDS.FTBNestedPicklistAssociation.AddFTBNestedPicklistAssociationRow(
                        Guid.NewGuid(),
                        this.ObjectID,
                        objNestedPLDetail._objPLItem[counter].guidChildPLID
                        ); 
                    }

				}
			}
		}

        /// <summary>
        /// Checks a set of chosen values, where arrValue[i] is the item description chosen for
        /// association nestedPicklistAccociationIDs[i]; arrays that are empty or of unequal length
        /// fail at once.
        /// </summary>
        public bool ValidateNestedPickListValue(System.Guid[] nestedPicklistAccociationIDs, string[] arrValue)
		{
            PickListDS plDS = new PickListDS();
			System.Guid nestedID = new System.Guid();
			object[] associationValues;
            if (nestedPicklistAccociationIDs.Length > 0 && arrValue.Length > 0 && nestedPicklistAccociationIDs.Length == arrValue.Length)
            {
                // The first association's NestedID becomes the reference, and every other
                // association must resolve to a row with the same nested list.
                associationValues = GetRow(_objNestedPLDS.FTBNestedPicklistAssociation, new DataColumn[] { _objNestedPLDS.FTBNestedPicklistAssociation.NestedIDColumn }, _objNestedPLDS.FTBNestedPicklistAssociation.NestedPicklistIDColumn, FormatLiteral(nestedPicklistAccociationIDs[0]));
                if (associationValues == null)
                {
                    return false;
                }
                else
                {
					nestedID = (Guid)associationValues[0];

					for (int i = 1; i < nestedPicklistAccociationIDs.Length; i++)
					{
						associationValues = GetRow(_objNestedPLDS.FTBNestedPicklistAssociation, new DataColumn[] { _objNestedPLDS.FTBNestedPicklistAssociation.NestedIDColumn }, _objNestedPLDS.FTBNestedPicklistAssociation.NestedPicklistIDColumn, FormatLiteral(nestedPicklistAccociationIDs[i]));

						if (associationValues == null)
						{
							return false;
						}
						else
						{
							// Example: associations a1, a2 and a3 that map to lists N, N and M
							// fail at a3.
							if (!associationValues[0].Equals(nestedID))
							{
								return false;
							}
						}
					}
                }

                bool isPresent = false;
                System.Guid currentPL = new Guid();
                object[] values;
				Guid itemId;
				Guid nestedId;                

                // Finds the starting list: the first association whose picklist has an item row in
                // this nested list with Guid.Empty in the parent picklist column.
                for (int i = 0; i < nestedPicklistAccociationIDs.Length; i++)
                {                    
                    // The loop above already proved each association row exists, so
                    // associationValues is not null-checked here; itemId holds the association's
                    // picklist ID.
                    associationValues = GetRow(_objNestedPLDS.FTBNestedPicklistAssociation, new DataColumn[] { _objNestedPLDS.FTBNestedPicklistAssociation.PicklistAssociationIDColumn }, _objNestedPLDS.FTBNestedPicklistAssociation.NestedPicklistIDColumn, FormatLiteral(nestedPicklistAccociationIDs[i]));

                    itemId = (Guid)associationValues[0];
					nestedId = Guid.Empty;

                    values = GetRow(_objNestedPLDS.FTBNestedPickListItem, null, new DataColumn[] { _objNestedPLDS.FTBNestedPickListItem.ParentPicklistIDColumn, _objNestedPLDS.FTBNestedPickListItem.ChildPicklistIDColumn, _objNestedPLDS.FTBNestedPickListItem.NestedIDColumn }, new String[] { FormatLiteral(nestedId), FormatLiteral(itemId), FormatLiteral(nestedID) });
                    if (values != null)
                    {
                        isPresent = true;
						currentPL = itemId;
                        break;
                    }
                }
                // If no association's picklist sits in the Guid.Empty-parent position, there is no
                // starting list and the set is rejected.
                if (!isPresent)
                {
                    return false;
                }

                Guid[] arrListId = new Guid[nestedPicklistAccociationIDs.Length];
                Guid[] arrItemId = new Guid[nestedPicklistAccociationIDs.Length];
                // Builds two parallel arrays: arrListId[i] holds the picklist behind association
                // i, and arrItemId[i] holds the item chosen in it.
                for (int i = 0; i < nestedPicklistAccociationIDs.Length; i++)
                {
                    values = GetRow(_objNestedPLDS.FTBNestedPicklistAssociation, new DataColumn[] { _objNestedPLDS.FTBNestedPicklistAssociation.PicklistAssociationIDColumn }, _objNestedPLDS.FTBNestedPicklistAssociation.NestedPicklistIDColumn, FormatLiteral(nestedPicklistAccociationIDs[i]));

                    arrListId[i] = (Guid)values[0];

                    // Each chosen value must be an item of its own list; an empty value chooses no
                    // item.
                    values = GetRow(plDS.FTBPicklistItem, new DataColumn[] { plDS.FTBPicklistItem.ItemIDColumn }, new DataColumn[] { plDS.FTBPicklistItem.PicklistIDColumn, plDS.FTBPicklistItem.ItemDescriptionColumn },
                        new String[] { FormatLiteral(arrListId[i]), FormatLiteral(arrValue[i]) });
                    // Values are matched against item descriptions within their own picklist; a
                    // missing match fails only when the value is non-empty.
                    if (values == null && arrValue[i].Length > 0)
                    {
                        return false;
                    }
                    // An empty value is stored as Guid.Empty so that the later parent lookups
                    // still have an entry at that index.
                    arrItemId[i] = values == null ? Guid.Empty : (Guid)values[0];
                }

                // Walks one step per link from the starting list, so n associations give n-1
                // parent-to-child checks along a single chain.
                Guid parentPickID = currentPL;
                for (int index = 0; index < arrListId.Length - 1; index++)
                {
                    // Takes the first item row whose parent is the current list; GetRow returns
                    // one row, so the walk follows one child list for each parent.
                    values = GetRow(_objNestedPLDS.FTBNestedPickListItem, null, new DataColumn[] { _objNestedPLDS.FTBNestedPickListItem.ParentPicklistIDColumn, _objNestedPLDS.FTBNestedPickListItem.NestedIDColumn },
                        new String[] { FormatLiteral(parentPickID), FormatLiteral(nestedID) });
                    if (values == null)
                    {
                        return false;
                    }

                    // Column 3 holds the child picklist ID, as filled by
                    // AddFTBNestedPickListItemRow.
                    Guid temp = (Guid)values[3];
                    // parentPickID always comes from arrListId, either as the starting list or as
                    // set by IsChildPicklist, so IndexOf finds it.
                    Guid parentItemID = arrItemId[Array.IndexOf(arrListId, parentPickID)];
                    // The child list must be one of the lists given; on a match parentPickID
                    // advances to it for the next step.
                    if (!IsChildPicklist(arrListId, temp, ref parentPickID))
                    {
                        return false;
                    }

                    // A chosen child value must be an item under the chosen parent value.
                    int child = Array.IndexOf(arrListId, parentPickID);
                    // Example: for lists A, B, C with values a, b and an empty one, step one
                    // requires an item row that links a to b, and step two skips its link check
                    // because C's value is empty.
                    if (arrValue[child].Length > 0 && GetRow(_objNestedPLDS.FTBNestedPickListItem, null, new DataColumn[] { _objNestedPLDS.FTBNestedPickListItem.ParentItemIDColumn, _objNestedPLDS.FTBNestedPickListItem.ChildItemIDColumn, _objNestedPLDS.FTBNestedPickListItem.NestedIDColumn },
                        new String[] { FormatLiteral(parentItemID), FormatLiteral(arrItemId[child]), FormatLiteral(nestedID) }) == null)
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            
			return true;
		}

        /// <summary>
        /// A linear search that sets parentPickID to the matched entry and returns true; on a miss
        /// it leaves parentPickID unchanged.
        /// </summary>
        internal bool IsChildPicklist(System.Guid[] picklistIds, System.Guid comparePicklistID,ref System.Guid parentPickID)
        {
            bool result = false;
            for (int counter = 0; counter < picklistIds.Length; counter++)
            {
                if (comparePicklistID.Equals(picklistIds[counter]))
                {
                    result = true;
                    parentPickID = picklistIds[counter];
                    break;
                }
            }
            return result;
        }

		public System.Guid[] GetNestedPickListIDsByPickList(System.Guid guidPickListID)
		{
            // Returns the nested lists in which the picklist is a parent or a child, with both
            // comparisons using "=" and joined by OR.
            return GetIDs(_objNestedPLDS.FTBNestedPickListItem, _objNestedPLDS.FTBNestedPickListItem.NestedIDColumn,
                new DataColumn[] { _objNestedPLDS.FTBNestedPickListItem.ParentPicklistIDColumn, _objNestedPLDS.FTBNestedPickListItem.ChildPicklistIDColumn },
                new string[] { FormatLiteral(guidPickListID), FormatLiteral(guidPickListID) }, new String[] { Logical.Or.ToString() }, new String[] { "=", "=" }, null, true);

		}

        public Usage[] GetNestedPicklistUsage(Guid guidNestedID)
        {
            ArrayList alType = new ArrayList();            
            // Collects the association row IDs of the nested list; these IDs are what the types in
            // the user databases refer to.
            object[][] values1 = base.GetRows(_objNestedPLDS.FTBNestedPicklistAssociation, new DataColumn[] { _objNestedPLDS.FTBNestedPicklistAssociation.NestedPicklistIDColumn },
                _objNestedPLDS.FTBNestedPicklistAssociation.NestedIDColumn, FormatLiteral(guidNestedID), null);
            System.Guid[] guids = new Guid[values1.GetLength(0)];
            for (int counter = 0; counter < values1.GetLength(0); counter++)
            {
                guids[counter] = (Guid)values1[counter][0];
            }

            // Searches every user database with the caller's user and concatenates all matches, so
            // the same type may appear from several databases.
            Guid[] guidFortisIDs = DB.GetUserDatabaseIDs();
            foreach (Guid guidDatabaeID in guidFortisIDs)
            {                
                Database _db = DatabaseFactory.GetFactory().GetDatabase(guidDatabaeID, DB.User);                
                RWFortisType rwFortisType = new RWFortisType(_db);
                alType.AddRange(rwFortisType.GetTypesByNestedAssociationID(guids));
            }
            Usage[] usages = new Usage[alType.Count];
            for (int counter = 0; counter < alType.Count; counter++)
            {
                // Each collected element is cast to Usage, so an element of another type throws
                // here.
                usages[counter] = (Usage)alType[counter];
            }
            return usages;
        }

		public bool IsPickListUsed(System.Guid picklistID)
		{
            System.Guid[] nestedIDs = GetNestedPickListIDsByPickList(picklistID);
            // Any reference, as parent or child, in any nested list counts as used.
            if (nestedIDs.Length > 0)
            {
                return true;
            }
            return false;
		}

		internal bool CheckDuplicateName(string name, EditMode mode, ref Exception exception)
		{
			NestedPickListField[] nestedPL = null;
            // Reads every nested list to compare names, so each check scans the whole table; a
            // null result counts as no duplicates.
            nestedPL = GetNestedPickList();
			// The comparison ignores case through ToLower, so names that differ only in case count
			// as duplicates.
			name = name.ToLower();
			// Reset on each call so that a flag left from an earlier check cannot leak into this
			// one.
			_isDuplicateName = false;
			if(nestedPL != null && nestedPL.Length > 0)
			{
				if(mode == EditMode.New)
				{
					for(int counter=0;counter < nestedPL.Length;counter++)
					{
						if(nestedPL[counter].strNestedPicklistName.ToLower().Equals(name))
						{
							_isDuplicateName = true;
							break;
						}
					}
				}
				else if(mode == EditMode.Edit)
				{
					for(int counter=0;counter < nestedPL.Length;counter++)
					{
						if(nestedPL[counter].strNestedPicklistName.ToLower().Equals(name))
						{
							// In edit mode, a matching name on this same list is its current name
							// and is not a duplicate.
							if(!ObjectID.Equals(nestedPL[counter].guidNestedPickListID))
							{
								_isDuplicateName = true;
								break;
							}
						}
					}
				}	
			}
		

			if(_isDuplicateName)
			{
				string message = String.Format (ResourceMgr.GetInstance ().GetText ("DuplicateName"), ObjectName, ResourceMgr.GetInstance ().GetText ("NestedPickListObject"));
				// The duplicate is returned through the ref parameter, and callers wrap it in an
				// OALException and throw.
				exception = new DuplicateNameException(message);
                return _isDuplicateName;
			}
            return _isDuplicateName;
		}

        internal bool IsNestedPicklistChanged(NestedPickListDetail objNestedPLDetail)
        {
            bool isChange = false;
            // The string comparison is case-sensitive, so a case-only rename counts as a change
            // and is saved.
            if (objNestedPLDetail._objPLField.strNestedPicklistName != ObjectName)
            {
                isChange = true;
            }
            if (objNestedPLDetail._objPLField.strDescription != ObjectDescription)
            {
                isChange = true;
            }
            return isChange;
        }
		
		public bool IsNestedPicklistUsed(System.Guid guidNestedID)
		{
            ArrayList alType = new ArrayList();
			// Gets the association IDs of the nested list; an empty set is still passed to each
			// database.
			object[][] values = base.GetRows(_objNestedPLDS.FTBNestedPicklistAssociation, new DataColumn[]{_objNestedPLDS.FTBNestedPicklistAssociation.NestedPicklistIDColumn}, 
                _objNestedPLDS.FTBNestedPicklistAssociation.NestedIDColumn, FormatLiteral(guidNestedID), null);
            Guid[] guids = new Guid[values.GetLength(0)];
            for (int counter = 0; counter < values.GetLength(0); counter++)
            {
                guids[counter] = (Guid)values[counter][0];
            }

            Guid[] guidFortisIDs = DB.GetUserDatabaseIDs();
            foreach (Guid guidDatabaeID in guidFortisIDs)
            {
                Database _db = DatabaseFactory.GetFactory().GetDatabase(guidDatabaeID, DB.User);                
                RWFortisType rwFortisType = new RWFortisType(_db);
                // Stops at the first user database that has any type referencing one of the
                // associations; otherwise, when all databases are searched without a match, the
                // result is false.
                if (rwFortisType.GetTypesByNestedAssociationID(guids).Count > 0)
                {
                    return true;
                }            
            }
            
		    return false;

		}
        
	}
}
