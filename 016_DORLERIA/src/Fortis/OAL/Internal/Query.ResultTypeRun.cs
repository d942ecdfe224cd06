using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Transactions;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.OAL.FullText.DataContracts;
using DORLERIA.FortisBlue.OAL.FullText;
using FTSearchOptions = DORLERIA.FortisBlue.OAL.FullText.DataContracts.FTSearchOptions;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Summary description for Query.
	/// </summary>
	public partial class Query : ObjectBase
	{
		//--------------------------------------------------------------------------------
		private string overrideSortField(string sortField, ArrayList fieldList, DataColumn[] searchableSystemColumns, FortisType fortisType)
		{
			// The override is matched case-insensitively; everything after this works on the
			// upper-cased text.
			sortField = sortField.Trim().ToUpper();

			bool descending;
			int len = sortField.Length;
			// Only a trailing " ASC" or " DESC" sets the direction. "Title DESC" becomes "TITLE",
			// descending; with no suffix the sort is ascending.
			if (sortField.EndsWith(" ASC"))
			{
				descending = false;
				sortField = sortField.Substring(0, len-4);
			}
			else if (sortField.EndsWith(" DESC"))
			{
				descending = true;
				sortField = sortField.Substring(0, len-5);
			}
			else
			{
				descending = false;
			}

			bool isListFieldName = false;
			string sortTable = fortisType.Name.ToUpper() + ".";
			// A "TypeName." prefix marks a type field; without it the name is matched against
			// system column captions.
			if (sortField.StartsWith(sortTable))
			{
				isListFieldName = true;
				sortField = sortField.Substring(sortTable.Length);
			}

			bool resultFound = false;
			string versionSortTable = fortisType.TableName.ToUpper() + ".";
			// Version sorts on two columns, major then minor, both in the same direction.
			if (sortField == "VERSION")
			{
				return (" ORDER BY " + this.FormatColumnname("MajorVersion") + (descending ? " DESC" : "") + ", " +
					this.FormatColumnname("MinorVersion") + (descending ? " DESC" : ""));
			}

			// Maps caption forms so the lookup below matches system column captions.
			switch (sortField)
			{
				case "CHECKEDOUTBY":
					sortField = "CHECKED OUT BY";
					break;
				case "ID":
					sortField = "VERSIONID";
					break;
				default:
					break;
			}

			if (isListFieldName)
			{
				for (int iLoop = 0; iLoop < fieldList.Count; iLoop++)
				{
					Field field = (Field)fieldList[iLoop];
					if (field.Name.ToUpper() == sortField)
					{
						sortField = fortisType.TableName + "." + field.ColumnName;
						resultFound = true;
						break;
					}
				}
			}
			else
			{
				foreach (DataColumn c in searchableSystemColumns)
				{
					if (c.Caption.ToUpper() == sortField)
					{
						sortField = c.ColumnName;
						resultFound = true;
						break;
					}
				}
			}

			if (resultFound)
			{
				return (" ORDER BY " + this.FormatColumnname(sortField) + (descending ? " DESC" : ""));
			}
			else
			{
				// Null tells buildSort that the override was not recognised, so the type's own
				// sort fields are used.
				return null;
			}
		}

		//--------------------------------------------------------------------------------
		private string buildSort(QueryType resultType, string sortOverride, ArrayList fieldList, DataColumn[] searchableSystemColumns, FortisType queryType)
		{
			// An unrecognised override falls through to the type's sort fields instead of failing.
			if (sortOverride != null && sortOverride != "")
			{
				string overrideResult = overrideSortField(sortOverride, fieldList, searchableSystemColumns, queryType);
				if (overrideResult != null)
				{
					return overrideResult;
				}
			}

			bool sortFieldsFound = false;
			StringBuilder resultBuilder = new StringBuilder();

			string fieldType;
            if (resultType.SortFields != null)
            {
                foreach (SortField sf in resultType.SortFields)
                {
                    string fieldName = getViewableFieldName(sf, fieldList, searchableSystemColumns, out fieldType);
                    if (fieldName != null)
                    {
                        if (!sortFieldsFound)
                        {
                            resultBuilder.Append(" ORDER BY ");
                            sortFieldsFound = true;
                        }

                        resultBuilder.Append(this.FormatColumnname(fieldName) + (sf.Ascending ? " ASC, " : " DESC, "));
                    }
                }
            }

			if (sortFieldsFound)
			{
				// Drops the ", " after the last column. For example, "Col1 ASC, Col2 DESC, "
				// becomes "Col1 ASC, Col2 DESC". With no viewable field the result is the empty
				// string.
				resultBuilder.Remove(resultBuilder.Length - 2, 2);
			}

			return resultBuilder.ToString();
		}

		//--------------------------------------------------------------------------------
		private string buildSortForDS(QueryType resultType, string sortOverride, ArrayList fieldList, DataColumn[] searchableSystemColumns, FortisType queryType)
		{
			if (sortOverride != null && sortOverride != "")
			{
				string overrideResult = overrideSortFieldForDS(sortOverride, fieldList, searchableSystemColumns, queryType);
				if (overrideResult != null)
				{
					return overrideResult;
				}
			}

			bool sortFieldsFound = false;
			StringBuilder resultBuilder = new StringBuilder();

			string fieldType;
            if (resultType.SortFields != null)
            {
                foreach (SortField sf in resultType.SortFields)
                {
                    string fieldName = getViewableFieldName(sf, fieldList, searchableSystemColumns, out fieldType);
                    if (fieldName != null)
                    {
                        if (!sortFieldsFound)
                        {
                            sortFieldsFound = true;
                        }

                        resultBuilder.Append(this.FormatColumnname(fieldName) + (sf.Ascending ? " ASC, " : " DESC, "));
                    }
                }
            }

			if (sortFieldsFound)
			{
				resultBuilder.Remove(resultBuilder.Length - 2, 2);
			}

			return resultBuilder.ToString();
		}

		//--------------------------------------------------------------------------------
		private string overrideSortFieldForDS(string sortField, ArrayList fieldList, DataColumn[] searchableSystemColumns, FortisType fortisType)
		{
			// Mirrors overrideSortField but returns a bare DataView sort expression without
			// FormatColumnname. The Version, CheckedOutBy and ID mappings are not applied here.
			sortField = sortField.Trim().ToUpper();

			bool descending;
			int len = sortField.Length;
			if (sortField.EndsWith(" ASC"))
			{
				descending = false;
				sortField = sortField.Substring(0, len-4);
			}
			else if (sortField.EndsWith(" DESC"))
			{
				descending = true;
				sortField = sortField.Substring(0, len-5);
			}
			else
			{
				descending = false;
			}

			bool isListFieldName = false;
			string sortTable = fortisType.Name.ToUpper() + ".";
			if (sortField.StartsWith(sortTable))
			{
				isListFieldName = true;
				sortField = sortField.Substring(sortTable.Length);
			}

			bool resultFound = false;
			string versionSortTable = fortisType.TableName.ToUpper() + ".";

			if (isListFieldName)
			{
				for (int iLoop = 0; iLoop < fieldList.Count; iLoop++)
				{
					Field field = (Field)fieldList[iLoop];
					if (field.Name.ToUpper() == sortField)
					{
						sortField = fortisType.TableName + "." + field.ColumnName;
						resultFound = true;
						break;
					}
				}
			}
			else
			{
				foreach (DataColumn c in searchableSystemColumns)
				{
					if (c.Caption.ToUpper() == sortField)
					{
						sortField = c.ColumnName;
						resultFound = true;
						break;
					}
				}
			}

			// DatabaseID sorts by the DatabaseName column added during the federated merge. This
			// match overrides a failed lookup above.
			if (sortField.ToUpper() == "DATABASEID")
			{
				sortField = "DatabaseName";
				resultFound = true;
			}

			if (resultFound)
			{
				return (sortField + (descending ? " DESC" : ""));
			}
			else
			{
				return null;
			}
		}

		private void getFieldGroupData(DataSet ds, QueryType resultType, Document doc, ArrayList fieldGroupList, FortisType queryType)
		{
			ArrayList templateFieldIDList = new ArrayList();

			// With explicit select fields, only the field-group fields among them are loaded;
			// otherwise every field of every group is loaded.
			if (resultType.SelectFields != null)
			{
				foreach (SelectField sf in resultType.SelectFields)
				{
					if (((QueryField)sf).IsFieldGroupField)
					{
						templateFieldIDList.Add(((QueryField)sf).FieldID);
					}
				}
			}
			else
			{
				for(int iLoop = 0; iLoop < fieldGroupList.Count; iLoop++)
				{
					FieldGroup fg = (FieldGroup)fieldGroupList[iLoop];
					foreach (Field fld in fg.Fields)
					{
						templateFieldIDList.Add(fld.ID);
					}
				}
			}
			// The field-group query is skipped when no group field is involved.
			if (templateFieldIDList.Count > 0)
			{
				doc.getQueryFieldGroupData(ds, queryType, templateFieldIDList);
			}
		}

		private DocumentResults runTypeQuery(QueryType resultType, string sortOverride, QueryPromptFields[] promptFields,
			ref int maxRowCount, ref int rowsToSkip, bool getCount, out long count, out string outputSQL, bool skipCheckedOutDocs)
		{
			// Get a valid type object.  It will _NOT_ be NULL.  It may have a valid ID
			// (if it's valid) or an empty ID (if it's invalid or the user doesn't have
			// permission).  throws DORLERIA.Fortis.OAL.SecurityException
			FortisType queryType = openQueryType(resultType);

			// The type object is never null. Without View permission or a view, or when the user
			// is not authorised, control drops to the empty result below.
			bool userAuthorized = queryType.DB.IsUserAuthorized;
			if (queryType.HasPermission(ACL.Permission.View) && queryType.ViewExists)
			{
				if (userAuthorized)
				{
					ArrayList fieldList = queryType.AllFields;
					ArrayList fieldGroupList = queryType.AllFieldGroups;
					Document tempDoc = new Document(queryType.DB);
					DataColumn[] searchableSystemColumns = tempDoc.GetSearchableSysColumns();
					DataColumn[] requiredSystemColumns = tempDoc.GetRequiredSysColumns();


					// throws DORLERIA.Fortis.OAL.SecurityException
					string selectStatement = buildSelect(resultType, fieldList, requiredSystemColumns, queryType, maxRowCount);

					string whereStatement = buildWhere(resultType, fieldList, searchableSystemColumns, queryType, promptFields, skipCheckedOutDocs);
					string fulltextSearchString = "";
					if (queryType.Fulltext && (resultType.FTOptions != null) && (resultType.FTOptions.SearchText != null) && (resultType.FTOptions.SearchText != ""))
					{
						fulltextSearchString = resultType.FTOptions.SearchText;
					}

					if (promptFields != null)
					{
						for (int promptFieldLoop = 0; promptFieldLoop < promptFields.Length; promptFieldLoop++)
						{
							// A full-text prompt answer for this type replaces the FTOptions text.
							// The first match wins, even when the answer is empty.
							if (promptFields[promptFieldLoop].TypeID == queryType.ID && promptFields[promptFieldLoop].FullText)
							{
								fulltextSearchString = promptFields[promptFieldLoop].PromptResult;
								break;
							}
						}
					}

					// The IDs found by full text narrow the WHERE clause, and deleted versions are
					// always excluded.
					if (queryType.Fulltext && (resultType.FTOptions != null) && (fulltextSearchString != ""))
					{
						StringBuilder versionIDList = new StringBuilder();
						FTSearchOptions options = new FTSearchOptions();
						options.SearchText = fulltextSearchString;
						options.UseFuzzy = resultType.FTOptions.UseFuzzy;
						options.FuzzyLevel = resultType.FTOptions.FuzzyLevel;
						options.Synonyms = resultType.FTOptions.Synonyms;
						options.Stemming = resultType.FTOptions.Stemming;
						options.Phonic = resultType.FTOptions.Phonic;
						FullTextEngine engine = new FullTextEngine(queryType.DB.ID, queryType.ID);
						FTSearchResult ftsearchResult = engine.Search(options);

						if (ftsearchResult.Items.Length > 0)
						{
							for(int i = 0; i < ftsearchResult.Items.Length; i++)
							{
								versionIDList.Append("'" + ftsearchResult.Items[i].VersionID.ToString() + "',");
							}
							// Drops the trailing comma of the quoted ID list.
							versionIDList.Remove(versionIDList.Length - 1, 1);

							if (whereStatement != "")
							{
								whereStatement += " AND ";
							}
							else
							{
								whereStatement += " WHERE ";
							}
							whereStatement = whereStatement + " (VersionID IN (" + versionIDList.ToString() + ") AND [MarkedAsDeleted]=0) ";
						}
						else
						{
							if (whereStatement != "")
							{
								whereStatement += " AND ";
							}
							else
							{
								whereStatement += " WHERE ";
							}
							whereStatement = whereStatement + " (VersionID ='" + Guid.Empty.ToString() + "'AND [MarkedAsDeleted]=0) ";
						}
					}

					string sortStatement = buildSort(resultType, sortOverride, fieldList, searchableSystemColumns, queryType);

					DataSet queryDataSet;
					bool Inbox = (queryType.DB.ID == InboxFactory.GetInboxDatabaseID());
					string searchFolder = setSearchFolder(resultType, queryType, Inbox);
					string joinFields = FormatColumnname(queryType.ViewName, requiredSystemColumns[0].ColumnName);   // Docs must have ID always
					// this.DB is switched to the type's repository for the stored procedure call
					// and is always restored in finally, even when the call throws.
					Database saveDatabase = this.DB;

					try
					{
						this.DB = queryType.DB;
						TransactionOptions txnOptions = new TransactionOptions();
						txnOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
						using (TransactionScope txn = new TransactionScope(this.scopeOption, txnOptions))
						{
							// I am not sure if using the Nolock on all objects will cause us problems or not.
							// For right now, just put them on the base tables which is the most
							// important
							selectStatement += " WITH (NOLOCK) ";

							// throws DORLERIA.Fortis.OAL.SecurityException
							queryDataSet = GetQueryRecordsViaStoredProc(queryType.Name, queryType.ViewName,
								selectStatement, whereStatement, sortStatement, searchFolder, joinFields,
								resultType.SearchSubFolders, Inbox, true, getCount, out count, out outputSQL);
						}
					}
					finally
					{
						this.DB = saveDatabase;
					}

					// Rows reported here are the rows fetched, which are used to carry the page
					// window over to the next query.
					int iRowsReturned = queryDataSet.Tables[0].Rows.Count;

					// Update the maximum number of rows to return provided by the user as a parameter
					// If the rows returned by this query are less than the max number of rows requested
					// by the user, we need to reduce the number of remaining rows to be returned from
					// further queries
					if (maxRowCount != 0)
					{
						if (maxRowCount > iRowsReturned)
						{
							// For example, a limit of 50 with 20 rows returned leaves 30 for the
							// next query. A limit of 0 means no limit and is left unchanged.
							maxRowCount = maxRowCount - iRowsReturned;
						}
						else
						{
							maxRowCount = 0;
						}
					}

					// Update the number of rows to skip provided by the user as a parameter
					// If the rows returned by this query are less than the number of rows to skip
					// provided by the user, we need to reduce the number of remaining rows to
					// skip from further queries
					int iRowsSkipped = rowsToSkip;
					if (iRowsReturned > rowsToSkip)
					{
						rowsToSkip = 0;
					}
					else
					{
						rowsToSkip = rowsToSkip - iRowsReturned;
					}

					if (iRowsReturned > 0)
					{
						getFieldGroupData(queryDataSet, resultType, tempDoc, fieldGroupList, queryType);
					}

					tempDoc.AddVersionColumnData(queryDataSet, queryType.Name, queryType);

					ArrayList queryFieldList = new ArrayList();
					// Only fields that came back as columns are reported, so the field list
					// matches the data.
					if (resultType.SelectFields == null)
					{
						//The search results will come back with all of the fields that the document has,
						//so it doesn't matter whether or not these match the fields that are being returned
						//by the search results.  This IF statement filters out fields that do not appear in
						//the search results.
						for (int i = 0; i < fieldList.Count; i++)
						{
							Field tmpField = fieldList[i] as Field;
							if (tmpField != null)
							{
								if (queryDataSet.Tables[0].Columns.Contains(tmpField.ColumnViewName))
								{
									queryFieldList.Add(tmpField);
								}
							}
						}
					}
					else
					{
						for (int curSelectFieldIndex = 0; curSelectFieldIndex < resultType.SelectFields.Length; curSelectFieldIndex++)
						{
							for (int iLoop = 0; iLoop < fieldList.Count; iLoop++)
							{
								Field tmpField = fieldList[iLoop] as Field;
								if (tmpField != null)
								{
									// Fields follow the order of SelectFields, not the order of
									// the type's fields.
									if (((QueryField)resultType.SelectFields[curSelectFieldIndex]).FieldID == tmpField.ID)
									{
										if (queryDataSet.Tables[0].Columns.Contains(tmpField.ColumnViewName))
										{
											queryFieldList.Add(tmpField);
										}
									}
								}
							}
						}
					}
					return tempDoc.CopyDocumentTypeResults(queryDataSet, queryDataSet.Tables[0],
						queryFieldList, fieldGroupList, queryType, iRowsSkipped, false);
				}
			}
			// The empty result still lists fields and field groups so clients can show the
			// field-group dropdown.
			count = 0;
			outputSQL = null;

			//If the user doesn't have permission or the search text is bad,
			//we still need to return an empty document result set so the dropdown
			//for the field groups will still show.
			List<DORLERIA.FortisBlue.Server.DataContracts.Field> queryFieldList2 = new List<DORLERIA.FortisBlue.Server.DataContracts.Field>();
			List<DORLERIA.FortisBlue.Server.DataContracts.FieldGroup> queryFieldGroupList = new List<DORLERIA.FortisBlue.Server.DataContracts.FieldGroup>();
			if (resultType.SelectFields == null)
			{
				foreach (Field curField in queryType.AllFields)
				{
					queryFieldList2.Add(SetFieldInfo(curField));
				}

				foreach (FieldGroup curFieldGroup in queryType.AllFieldGroups)
				{
					DORLERIA.FortisBlue.Server.DataContracts.FieldGroup newfg = new DORLERIA.FortisBlue.Server.DataContracts.FieldGroup();
					List<DORLERIA.FortisBlue.Server.DataContracts.Field> newFieldGroupFields = new List<DORLERIA.FortisBlue.Server.DataContracts.Field>();
					newfg.Name = curFieldGroup.Name;
					foreach (Field curField in curFieldGroup.Fields)
					{
						newFieldGroupFields.Add(SetFieldInfo(curField));
					}
					newfg.Fields = newFieldGroupFields.ToArray();
					queryFieldGroupList.Add(newfg);
				}
			}
			else
			{
				//The search results will come back with all of the fields that the document has,
				//so it doesn't matter whether or not these match the fields that are being returned
				//by the search results.  This IF statement filters out fields that do not appear in
				//the search results.

				//First, select the fields that are NOT part of a field group
				foreach (Field curField in queryType.AllFields)
				{
					foreach (DORLERIA.FortisBlue.Server.DataContracts.SelectField sf in resultType.SelectFields)
					{
						if (curField.ID == ((QueryField)sf).FieldID)
						{
							queryFieldList2.Add(SetFieldInfo(curField));
							break;
						}
					}
				}

				//Second, include each field group.  Each field group must have at least one field in it.
				//Just names are not enough, because the Union All select will only include fields
				//that are actually part of the search query
				foreach (FieldGroup curFieldGroup in queryType.AllFieldGroups)
				{
					List<DORLERIA.FortisBlue.Server.DataContracts.Field> newFieldGroupFields = new List<DORLERIA.FortisBlue.Server.DataContracts.Field>();
					foreach (Field curField in curFieldGroup.Fields)
					{
						foreach (DORLERIA.FortisBlue.Server.DataContracts.SelectField sf in resultType.SelectFields)
						{
							if (curField.ID == ((QueryField)sf).FieldID)
							{
								newFieldGroupFields.Add(SetFieldInfo(curField));
								break;
							}
						}
					}
					// A group is listed only when at least one of its fields is selected.
					if (newFieldGroupFields.Count > 0)
					{
						queryFieldGroupList.Add(
							new DORLERIA.FortisBlue.Server.DataContracts.FieldGroup()
							{
								Name = curFieldGroup.Name,
								Fields = newFieldGroupFields.ToArray()
							});
					}
				}
			}

			DocumentResults noPermissionResults = new DocumentResults();
			// This uses this.DB, not queryType.DB.
			noPermissionResults.DatabaseID = this.DB.ID;
			noPermissionResults.Documents = new DORLERIA.FortisBlue.Server.DataContracts.Document[0];
			noPermissionResults.TypeID = queryType.ID;
			noPermissionResults.TypeName = queryType.Name;
			noPermissionResults.Fields = queryFieldList2.ToArray();
			noPermissionResults.FieldGroups = queryFieldGroupList.ToArray();

			return noPermissionResults;
		}

		//--------------------------------------------------------------------------------
		private DocumentResults runTypeQueryFederated(SearchLocation[] locations, QueryType resultType, string sortOverride,
			QueryPromptFields[] promptFields, ref int maxRowCount, ref int rowsToSkip, bool getCount,
			out long count, out string outputSQL, bool skipCheckedOutDocs)
		{
			count = 0;
			ArrayList federatedResultList = new ArrayList();
			ArrayList federatedFieldList = new ArrayList();
			ArrayList fieldIDList = new ArrayList();
			outputSQL = "";

			for (int locationCounter = 0; locationCounter < locations.Length; locationCounter++)
			{
				// A location is skipped only when sub-folders are searched and its folder is
				// already reached from another location in the same repository, so the same
				// documents are not returned twice.
				if (!isFolderChild(locations, locationCounter) || !resultType.SearchSubFolders)
				{
					DataSet federatedDataSet = new DataSet();
					Database currentDB = DatabaseFactory.GetFactory().GetDatabase(locations[locationCounter].DatabaseID, this.DB.User);

					// Get a valid type object.  It will _NOT_ be NULL.  It may have a valid ID
					// (if it's valid) or an empty ID (if it's invalid or the user doesn't have
					// permission).  throws DORLERIA.Fortis.OAL.SecurityException
					FortisType queryType = TypeFactory.GetFactory().GetType(currentDB, resultType.TypeID);
					// resultType is changed for every location, so after the loop DatabaseID and
					// SearchFolderID hold the last location's values; buildDataSetSortString later
					// reads DatabaseID from here.
					resultType.DatabaseID = locations[locationCounter].DatabaseID;
					resultType.SearchFolderID = locations[locationCounter].ContainerID;

					ArrayList fieldList = queryType.AllFields;

					// Builds the union of fields across all repositories, keyed by field ID, so
					// the override sort can find a field that exists in any of them. The first
					// repository to supply an ID wins.
					for (int iLoop = 0; iLoop < fieldList.Count; iLoop++)
					{
						if (!fieldIDList.Contains(((Field)fieldList[iLoop]).ID))
						{
							federatedFieldList.Add(fieldList[iLoop]);
							fieldIDList.Add(((Field)fieldList[iLoop]).ID);
						}
					}

					ArrayList fieldGroupList = queryType.AllFieldGroups;

					Document tempDoc = new Document(currentDB);
					string fulltextSearchString = "";
					// Unlike runTypeQuery, the text is taken whether or not the type is full-text
					// enabled; the check happens when the search is run.
					if ((resultType.FTOptions != null) && (resultType.FTOptions.SearchText != null) && (resultType.FTOptions.SearchText != ""))
					{
						fulltextSearchString = resultType.FTOptions.SearchText;
					}

					if (promptFields != null)
					{
						for (int promptFieldLoop = 0; promptFieldLoop < promptFields.Length; promptFieldLoop++)
						{
							// A full-text prompt answer for this type replaces the FTOptions text.
							// The first matching prompt wins.
							if (promptFields[promptFieldLoop].TypeID == queryType.ID && promptFields[promptFieldLoop].FullText)
							{
								fulltextSearchString = promptFields[promptFieldLoop].PromptResult;
								break;
							}
						}
					}

					FTSearchResult ftsearchResult = new FTSearchResult();
					// The full-text search runs before the permission check, so it also runs for a
					// repository whose rows are not read.
					if (queryType.Fulltext && (resultType.FTOptions != null) && fulltextSearchString != "")
					{
						FTSearchOptions options = new FTSearchOptions();
						options.SearchText = fulltextSearchString;
						options.UseFuzzy = resultType.FTOptions.UseFuzzy;
						options.FuzzyLevel = resultType.FTOptions.FuzzyLevel;
						options.Synonyms = resultType.FTOptions.Synonyms;
						options.Stemming = resultType.FTOptions.Stemming;
						options.Phonic = resultType.FTOptions.Phonic;
						FullTextEngine engine = new FullTextEngine(queryType.DB.ID, queryType.ID);
						ftsearchResult = engine.Search(options);
					}

					// Without permission the data set stays empty but is still tagged and added
					// below, so every location keeps an entry in federatedResultList.
					if (queryType.HasPermission(ACL.Permission.View) && queryType.ViewExists && queryType.DB.IsUserAuthorized)
					{

						DataColumn[] searchableSystemColumns = tempDoc.GetSearchableSysColumns();
						DataColumn[] requiredSystemColumns = tempDoc.GetRequiredSysColumns();

						// throws DORLERIA.Fortis.OAL.SecurityException
						string sqlstmt;
						sqlstmt = buildSelect(resultType, fieldList, requiredSystemColumns, queryType, maxRowCount);

						string whereStmt = buildWhere(resultType, fieldList, searchableSystemColumns, queryType, promptFields, skipCheckedOutDocs);

						if (promptFields != null)
						{
							for (int promptFieldLoop = 0; promptFieldLoop < promptFields.Length; promptFieldLoop++)
							{
								if (promptFields[promptFieldLoop].TypeID == queryType.ID && promptFields[promptFieldLoop].FullText)
								{
									fulltextSearchString = promptFields[promptFieldLoop].PromptResult;
									break;
								}
							}
						}
						if (queryType.Fulltext && fulltextSearchString != "")
						{
							if (ftsearchResult.Items != null && ftsearchResult.Items.Length > 0)
							{
								StringBuilder versionIDList = new StringBuilder();
								for (int i = 0; i < ftsearchResult.Items.Length; i++)
								{
									versionIDList.Append("'" + ftsearchResult.Items[i].VersionID.ToString() + "',");
								}
								versionIDList.Remove(versionIDList.Length - 1, 1);

								if (whereStmt != "")
								{
									whereStmt += " AND ";
								}
								else
								{
									whereStmt += " WHERE ";
								}
								whereStmt = whereStmt + " (VersionID IN (" + versionIDList.ToString() + ") AND [MarkedAsDeleted]=0) ";
							}
							else
							{
								if (whereStmt != "")
								{
									whereStmt += " AND ";
								}
								else
								{
									whereStmt += " WHERE ";
								}
								whereStmt = whereStmt + " (VersionID ='" + Guid.Empty.ToString() + "'AND [MarkedAsDeleted]=0) ";
							}
						}
						string order = buildSort(resultType, sortOverride, fieldList, searchableSystemColumns, queryType);

						bool Inbox = (queryType.DB.ID == InboxFactory.GetInboxDatabaseID());
						string searchFolder = setSearchFolder(resultType, queryType, Inbox);
						string joinFields = FormatColumnname(queryType.ViewName, requiredSystemColumns[0].ColumnName);   // Docs must have ID always

						Database saveDatabase = this.DB;

						try
						{
							this.DB = queryType.DB;
							TransactionOptions txnOptions = new TransactionOptions();
							txnOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
							using (TransactionScope txn = new TransactionScope(this.scopeOption, txnOptions))
							{
								// I am not sure if using the Nolock on all objects will cause us problems 
								// or not.  For right now, just put them on the base tables which is the 
								// most important
								sqlstmt += " WITH (NOLOCK) ";

								long queryCount;
								// throws DORLERIA.Fortis.OAL.SecurityException
								federatedDataSet = GetQueryRecordsViaStoredProc(queryType.Name, queryType.ViewName,
									sqlstmt, whereStmt, order, searchFolder, joinFields,
									resultType.SearchSubFolders, Inbox, true, getCount, out queryCount, out outputSQL);
								// Counts add up across repositories; outputSQL keeps only the SQL
								// of the last repository queried.
								count += queryCount;
							}
						}
						finally
						{
							this.DB = saveDatabase;
						}
					}

					int iRowsReturned = 0;
					// An empty data set from a denied location has no tables, so there are no rows
					// or version columns to add.
					if (federatedDataSet.Tables.Count > 0)
					{
						iRowsReturned = federatedDataSet.Tables[0].Rows.Count;
						if (iRowsReturned > 0)
						{
							getFieldGroupData(federatedDataSet, resultType, tempDoc, fieldGroupList, queryType);
						}

						tempDoc.AddVersionColumnData(federatedDataSet, queryType.Name, queryType);
					}

					// The merge step reads this property to fill DatabaseID and DatabaseName on
					// every merged row.
					federatedDataSet.ExtendedProperties.Add("databaseID", locations[locationCounter].DatabaseID);
					federatedResultList.Add(federatedDataSet);
				}
			}

			// The merge makes two passes. The first builds the union of tables and columns. The
			// second copies rows, so a row can be written into any column another repository
			// added.
			DataSet allResultsDS = new DataSet();
			// merge all the results together in one table
			for (int resultLoop = 0; resultLoop < federatedResultList.Count; resultLoop++)
			{
				//set up any columns not already in datatable
				DataSet dsTmp = (DataSet)federatedResultList[resultLoop];
				foreach (DataTable tmpTable2 in dsTmp.Tables)
				{
					if (!(allResultsDS.Tables.Contains(tmpTable2.TableName)))
					{
						allResultsDS.Tables.Add(new DataTable(tmpTable2.TableName));
						// Don't add Field Group stuff because the names will be different 
						// (unless they have the same databaseID), so the data
						// will be added in the wrong place
						if (!(tmpTable2.TableName.StartsWith("FLDGRPu")))
						{
							DataColumn colTmpID = new DataColumn("DatabaseID", typeof(System.Guid));
							allResultsDS.Tables[tmpTable2.TableName].Columns.Add(colTmpID);
							DataColumn colTmpName = new DataColumn("DatabaseName", typeof(string));
							allResultsDS.Tables[tmpTable2.TableName].Columns.Add(colTmpName);
						}
					}

					foreach (DataColumn tmpColumn in tmpTable2.Columns)
					{
						// A column already added by an earlier repository keeps that repository's
						// data type; later values are assigned into it.
						if (!(allResultsDS.Tables[tmpTable2.TableName].Columns.Contains(tmpColumn.ColumnName)))
						{
							DataColumn tmpColumn2 = new DataColumn(tmpColumn.ColumnName, tmpColumn.DataType);
							allResultsDS.Tables[tmpTable2.TableName].Columns.Add(tmpColumn2);
						}
					}
				}
			}

			// move data from all tables into one table
			for (int resultLoop = 0; resultLoop < federatedResultList.Count; resultLoop++)
			{
				DataSet dsTmp = (DataSet)federatedResultList[resultLoop];
				// Loop through each table in the set
				foreach (DataTable tmpTable2 in dsTmp.Tables)
				{
					// Loop through each result tables
					foreach (DataTable tmpTable3 in allResultsDS.Tables)
					{
						// find the right result table to put the data in
						if (tmpTable2.TableName == tmpTable3.TableName)
						{
							// loop through the data in each row
							foreach (DataRow tmpRow in tmpTable2.Rows)
							{
								DataRow newRow = tmpTable3.NewRow();
								// loop through the columns 
								foreach (DataColumn tmpColumn in tmpTable2.Columns)
								{
									newRow[tmpColumn.ColumnName] = tmpRow[tmpColumn.ColumnName];
								}
								if (tmpTable3.Columns.Contains("DatabaseID"))
								{
									Guid tmpDBID = (Guid)(((DataSet)federatedResultList[resultLoop]).ExtendedProperties["databaseID"]);
									newRow["DatabaseID"] = tmpDBID;
								}
								if (tmpTable3.Columns.Contains("DatabaseName"))
								{
									// The repository is looked up again for every row, so each row
									// costs one factory call.
									Database tmpDB = DatabaseFactory.GetFactory().GetDatabase((Guid)(((DataSet)federatedResultList[resultLoop]).ExtendedProperties["databaseID"]), this.DB.User);
									newRow["DatabaseName"] = tmpDB.Name;
								}
								tmpTable3.Rows.Add(newRow);
							}
						}
					}
				}
			}

			string sortString = "";

			// An override is resolved against the first location's repository type, using the
			// field union from all repositories.
			if (sortOverride != null && sortOverride != "")
			{
				Database tmpDB2 = DatabaseFactory.GetFactory().GetDatabase(locations[0].DatabaseID, this.DB.User);
				Document tmpDoc = new Document(tmpDB2);

				// throws DORLERIA.Fortis.OAL.SecurityException
				DataColumn[] searchableSystemColumns = tmpDoc.GetSearchableSysColumns();

				FortisType queryType = TypeFactory.GetFactory().GetType(tmpDB2, resultType.TypeID);
				// throws DORLERIA.Fortis.OAL.SecurityException
				sortString = buildSortForDS(resultType, sortOverride, federatedFieldList, searchableSystemColumns, queryType);
			}
			else
			{
				sortString = buildDataSetSortString(resultType, sortOverride);
			}

			DataSet queryDataSet = new DataSet();
			// The sort applies only to the first table; other tables are copied unsorted.
			if (sortString != "" && allResultsDS.Tables.Count > 0)
			{
				allResultsDS.Tables[0].DefaultView.Sort = sortString;
				// ToTable materialises the sorted view, because DefaultView.Sort alone does not
				// reorder the rows.
				queryDataSet.Tables.Add(allResultsDS.Tables[0].DefaultView.ToTable());

				// add the rest of the tables - probably none, but in case there are we'll take care of them too.
				for (int numTables = 1; numTables < allResultsDS.Tables.Count; numTables++)
				{
					queryDataSet.Tables.Add(allResultsDS.Tables[numTables].Copy());
				}
			}
			else
			{
				foreach (DataTable fedTable in allResultsDS.Tables)
				{
					queryDataSet.Tables.Add(fedTable.Copy());
				}
			}
			// Without the DataView, I don't think I can change the Max record count any further.
			// I could check if the maxRowCount is > than count and just not set max row count.
			// But if count is really large and they only pull 50 rows of that, making sure they
			// only get 50 rows seems prudent.
			if (maxRowCount != 0)
			{
				// A limit above the total count would trim nothing, so it is cleared. For example,
				// a limit of 100 with a count of 60 becomes 0.
				if (maxRowCount > count)
				{
					maxRowCount = 0;
				}
				// only remove if we still need to remove something
				if (maxRowCount > 0)
				{
					// Removing at index maxRowCount repeatedly drops everything past the limit.
					// With 50 as the limit and 80 rows, row 50 is removed 30 times.
					while (queryDataSet.Tables[0].Rows.Count > maxRowCount)
					{
						queryDataSet.Tables[0].Rows.RemoveAt(maxRowCount);
					}
				}
			}

			// If the skip is larger than the total, it is reset to 0, so the first rows are
			// returned instead of none.
			if (count < rowsToSkip)
			{
				rowsToSkip = 0;
			}

			Database queryDB = DatabaseFactory.GetFactory().GetDatabase(this.DB.ID, this.DB.User);
			FortisType qryType = TypeFactory.GetFactory().GetType(queryDB, resultType.TypeID);
			ArrayList fld = qryType.AllFields;
			ArrayList flg = qryType.AllFieldGroups;
			Document tempDoc2 = DocumentFactory.GetFactory().GetDocument(queryDB, Guid.Empty);

			ArrayList queryFieldList = new ArrayList();
			
			// Returns null only when no location produced any table.
			if (queryDataSet.Tables.Count == 0)
			{
				return null;
			}

			if (resultType.SelectFields == null)
			{
				//The search results will come back with all of the fields that the document has,
				//so it doesn't matter whether or not these match the fields that are being returned
				//by the search results.  This IF statement filters out fields that do not appear in
				//the search results.
				for (int i = 0; i < fld.Count; i++)
				{
					Field tmpField = fld[i] as Field;
					if (tmpField != null)
					{
						if (queryDataSet.Tables[0].Columns.Contains(tmpField.ColumnViewName))
						{
							queryFieldList.Add(tmpField);
						}
					}
				}
			}
			else
			{
				for (int curSelectFieldIndex = 0; curSelectFieldIndex < resultType.SelectFields.Length; curSelectFieldIndex++)
				{
					for (int i = 0; i < fld.Count; i++)
					{
						Field tmpField = fld[i] as Field;
						if (tmpField != null)
						{
							if (((QueryField)resultType.SelectFields[curSelectFieldIndex]).FieldID == tmpField.ID)
							{
								if (queryDataSet.Tables[0].Columns.Contains(tmpField.ColumnViewName))
								{
									queryFieldList.Add(tmpField);
								}
							}
						}
					}
				}
			}

			// count has already been used for the row limit above, so it is cleared only now when
			// the caller did not ask for it.
			if (!getCount)
			{
				count = 0;
			}

			return tempDoc2.CopyDocumentTypeResults(queryDataSet, queryDataSet.Tables[0],
				queryFieldList, flg, qryType, rowsToSkip, true);
		}

		//--------------------------------------------------------------------------------
		private bool isFolderChild(SearchLocation[] locations, int locnum)
		{
			bool returnValue = false;
			for (int locationCounter = 0; locationCounter < locations.Length; locationCounter++)
			{
				// Only other locations in the same repository are compared.
				if (locationCounter != locnum)
				{
					if (locations[locationCounter].DatabaseID == locations[locnum].DatabaseID)
					{
						Database tmpDb = DatabaseFactory.GetFactory().GetDatabase(locations[locationCounter].DatabaseID, this.DB.User);
						Folder locFolder = FolderFactory.GetFactory().GetFolder(tmpDb, locations[locationCounter].ContainerID);
						Guid[] tmpFoldersIDs = locFolder.GetFolderIDs(true);
						foreach (Guid tmpFolderID in tmpFoldersIDs)
						{
							// True when this location's folder is among the IDs returned by
							// GetFolderIDs(true) for another location's folder.
							if (tmpFolderID == locations[locnum].ContainerID)
							{
								returnValue = true;
							}
						}
					}
				}
			}
			return returnValue;
		}

		//--------------------------------------------------------------------------------
		private string buildDataSetSortString(QueryType resultType, string sortOverride)
		{
			string sortString = "";
			// Used only when there is no override; the sort fields are resolved against the type
			// in resultType.DatabaseID.
			if (sortOverride == null || sortOverride == "")
			{
				if (resultType.SortFields != null)
				{
					if (resultType.SortFields.Length > 0)
					{
						Database queryDB = DatabaseFactory.GetFactory().GetDatabase(resultType.DatabaseID, this.DB.User);
						FortisType qryType = TypeFactory.GetFactory().GetType(queryDB, resultType.TypeID);
						ArrayList fld = qryType.AllFields;
						for (int i = 0; i < resultType.SortFields.Length; i++)
						{
							for (int j = 0; j < fld.Count; j++)
							{
								if (((QueryField)resultType.SortFields[i]).FieldID == ((Field)fld[j]).ID)
								{
									Field tmpField = (Field)fld[j];
									sortString += tmpField.ColumnViewName + " ";
									if (resultType.SortFields[i].Ascending)
									{
										sortString += "ASC";
									}
									else
									{
										sortString += "DESC";
									}
									// The separator depends on the position in SortFields, not on
									// whether a later field matches. For example, if the last sort
									// field is not found, a trailing ", " is trimmed before returning.
									if (i < resultType.SortFields.Length - 1)
									{
										sortString += ", ";
									}
								}
							}
						}
					}
				}
			}
			sortString = sortString.TrimEnd(',', ' ');
			return sortString;
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// Runs the query and returns a dataset representing the results. 
		/// </summary>
		/// <param name="resultTypes">The criteria for running the query.</param>
		/// <param name="typeName">Returns the name of the query.</param>
		/// <param name="sortOverride">Overrides the field sort type.</param>
		/// <returns>An object containing the results of the query.</returns>
		private QueryResults run(QueryType[] resultTypes, QueryPromptFields[] promptFields, string typeName, string sortOverride, int startRow, int endRow, string path, bool getCount, out long count, bool skipCheckedOutDocs)
		{
			return this.run(null, resultTypes, promptFields, typeName, sortOverride, startRow, endRow, path, getCount, out count, skipCheckedOutDocs);
		}

	}
}
