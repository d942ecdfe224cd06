/*
 * Turns stored document data into spreadsheet exports and search results for the query object.
 * createExcelWorkSheetWithArchive lays out one worksheet per result type: a header row, then one
 * row per document. Cell values go through getFormatted, file paths come from
 * getDocumentProperties, and database names are looked up and cached. DocumentPropertySearch
 * builds SQL over document system columns, can narrow it with full-text hits from every viewable
 * type, and returns one page of rows. The remaining methods list version IDs for full-text
 * indexing, run a single-type related-documents query, and rebuild sort and criteria contracts
 * from rows already loaded into typedDS.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.OAL.FullText;
using DORLERIA.FortisBlue.OAL.FullText.DataContracts;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Summary description for Query.
	/// </summary>
	public partial class Query : ObjectBase
	{
		/// <summary>
		/// 
		///  Changed ExcelLibrary export to auto size columns.
		/// 
		/// </summary>
	
		private ExcelLibrary.SpreadSheet.Worksheet createExcelWorkSheetWithArchive(ExcelLibrary.SpreadSheet.Worksheet ws,DocumentResults QRBTRes)
		{
			// The ws argument is replaced by a new worksheet named after the result type, and that
			// new worksheet is what gets returned.
			ws=new ExcelLibrary.SpreadSheet.Worksheet(QRBTRes.TypeName);
			bool headersWritten=false;
			int row=0;
			int next_col=0;
			int groupFieldCount=0;
			// Caches database names by database ID, so getDatabaseName runs once per distinct
			// database within one export.
			System.Collections.Generic.Dictionary<System.Guid, string> dbMap = new Dictionary<Guid, string>();

			if(! headersWritten)
			{
				//Write out header row.
				int col=0;
				DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("ExportExcelColumnHeaderLocText");
				// Width is 256 units per header character plus 20% slack. For example, a
				// six-character name gives 256*6*1.2 = 1843.2, which the cast truncates to 1843.
				for(col=0;col<QRBTRes.Fields.Length;col++)
				{
					ws.Cells[0, col] = new ExcelLibrary.SpreadSheet.Cell(QRBTRes.Fields[col].Name);
					ws.Cells.ColumnWidth[(ushort)(col+1)] = (ushort)((256 * QRBTRes.Fields[col].Name.Length)*1.2);
				}

				// col carries on from Fields.Length, so group headers sit right after the type's
				// own fields. PrimaryKey fields get no column. For example, 3 fields plus a group
				// with PrimaryKey, Qty and Price give group columns 3 and 4 and a groupFieldCount
				// of 2.
				if(QRBTRes.FieldGroups!=null)
				{
					//Write field group field headers.
					foreach(DORLERIA.FortisBlue.Server.DataContracts.FieldGroup fldgroup in QRBTRes.FieldGroups)
					{
						foreach(DORLERIA.FortisBlue.Server.DataContracts.Field fld in fldgroup.Fields)
						{
							if(fld.Name!="PrimaryKey")  // Exclude primary key for now.
							{
								string cellvalue =  "FieldGroup:" + fldgroup.Name + "." + fld.Name;
								ws.Cells[0, col] = new ExcelLibrary.SpreadSheet.Cell(cellvalue);//Field Group Name MUST be unqiue
								ws.Cells.ColumnWidth[(ushort)(col)] = (ushort)((256 * cellvalue.Length) * 1.2);
								groupFieldCount++;
								col++;
							}
						}
					}
				}

				//Write out standard field headers.
				next_col=QRBTRes.Fields.Length+groupFieldCount; // Need to account for the field group fields.
	
				// The fixed columns start after the type fields and group fields. In the example
				// above, Name is column 5, Description is 6, Database Name is 7 when federated,
				// and FileName is 7 or 8.
				ws.Cells[0,next_col]=new ExcelLibrary.SpreadSheet.Cell("Name");
				ws.Cells.ColumnWidth[(ushort)(next_col)] = (ushort)(256 * 20);
				next_col++;

				ws.Cells[0,next_col]=new ExcelLibrary.SpreadSheet.Cell("Description");
				ws.Cells.ColumnWidth[(ushort)(next_col)] = (ushort)(256 * 20);
				next_col++;

				// The data loop checks the same isFederated flag, which keeps the database-name
				// cells under this header.
				if (isFederated)
				{
					ws.Cells[0,next_col]=new ExcelLibrary.SpreadSheet.Cell("Database Name");
					ws.Cells.ColumnWidth[(ushort)(next_col)] = (ushort)(256 * 20);
					next_col++;
				}

				ws.Cells[0,next_col]=new ExcelLibrary.SpreadSheet.Cell("FileName");
				ws.Cells.ColumnWidth[(ushort)(next_col)] = (ushort)((256 * "FileName".Length)*1.2);

				headersWritten=true;
			}

			// Each document fills sheet row fld_cont+1, because row 0 holds the headers.
			if(QRBTRes.Documents != null)
			{
				// Write out the results data.
				int fld_cont=0;
				for(int j=0;j<QRBTRes.Documents.Length;j++)
				{
					// The i-th FieldData value is formatted with the i-th entry of QRBTRes.Fields,
					// so the two arrays must be in the same order.
					for(int i=0;i<((object[])QRBTRes.Documents[j].FieldData).Length;i++)
					{
						ws.Cells[(fld_cont+1),i]=getFormatted(QRBTRes.Fields[i],((object[])QRBTRes.Documents[j].FieldData)[i]);
					}

					// Matches the header offset: Name follows the type fields and all group field
					// columns.
					next_col=((object[])QRBTRes.Documents[j].FieldData).Length + groupFieldCount;
					// Only the first returned document's Fileinfo is read. Its paths are joined
					// with '|' and the trailing pipe is trimmed, so paths a and b become "a|b" and
					// no files give "".
					DocumentResults documentProperties = getDocumentProperties(QRBTRes.Documents[j].DatabaseID, QRBTRes.Documents[j].ID);
					string fileLocations = "";
					foreach (DORLERIA.FortisBlue.Server.DataContracts.FileInfo fileInfo in documentProperties.Documents[0].Fileinfo)
					{
						fileLocations = fileLocations + fileInfo.Path + "|";
					}
					fileLocations = fileLocations.TrimEnd('|');
					ws.Cells[(fld_cont+1),next_col]=new ExcelLibrary.SpreadSheet.Cell(QRBTRes.Documents[j].Name);
					next_col++;
					ws.Cells[(fld_cont+1),next_col]=new ExcelLibrary.SpreadSheet.Cell(QRBTRes.Documents[j].Description);
					next_col++;

					if (isFederated)
					{
						string	databaseName;
					
						// cache of db names.
						if (dbMap.ContainsKey(QRBTRes.Documents[j].DatabaseID)==false)
						{
							// The name is fetched only the first time a database ID appears in
							// this export.
							dbMap[QRBTRes.Documents[j].DatabaseID]=getDatabaseName(QRBTRes.Documents[j].DatabaseID);
						}
						databaseName = dbMap[QRBTRes.Documents[j].DatabaseID];	

						ws.Cells[(fld_cont+1),next_col]=new ExcelLibrary.SpreadSheet.Cell(databaseName);	// Need breakdown of Fields.Length vs. #fields.
						next_col++;
					}

					ws.Cells[(fld_cont+1),next_col]=new ExcelLibrary.SpreadSheet.Cell(fileLocations);
					// Group values start right after the type fields, at the same column where the
					// group headers began.
					next_col = ((object[])QRBTRes.Documents[j].FieldData).Length;
					int fieldgroup=0;
					int group_fld_cont=next_col;
					int next_row=fld_cont;
					if(QRBTRes.FieldGroups!=null)
					{
						// The fieldgroup counter pairs each FieldGroupData with
						// QRBTRes.FieldGroups by position, so both must list groups in the same
						// order.
						foreach(FieldGroupData fd in QRBTRes.Documents[j].FieldGroupData)
						{
							int save_next_row=next_row;
							int next_row_total=0;
							int currRow=0;
							int group_col=group_fld_cont;
							int group_row=0;
							// fd.FieldData holds one inner array per group row. Index 0 of each
							// inner array is skipped, and each later position maps to one column
							// and to FieldGroups[fieldgroup].Fields at the same index.
							for(int row_i=0;row_i<((object[][])fd.FieldData).Length;row_i++)
							{
								next_row_total=0;
								for(int col_i=1;col_i<((object[])((object[][])fd.FieldData)[row_i]).Length ;col_i++)
								{
									//Need to turn multi-rows into delimited cells.
									//This is because the data is denormalized and
									//the fieldgroup and field name aren't unique across fields.
									//If these would have been unique, seperate columns would be created.
									if(ws.Cells[(save_next_row+1),group_col].Value==null)
									{
										// An empty cell is created first so the appends below have
										// a value to build on.
										ws.Cells[(save_next_row+1),group_col] = new ExcelLibrary.SpreadSheet.Cell("");
									}
									// All rows of a group for one document collapse into one cell
									// per field, each value followed by '|'. For example, Qty
									// values 1, 2 and 5 build "1|2|5|".
									ws.Cells[(save_next_row+1),group_col].Value += getFormatted(QRBTRes.FieldGroups[fieldgroup].Fields[(col_i)],((object[][])fd.FieldData)[row_i][col_i]).Value + "|" ;
									// On the last group row the trailing pipe is removed, which
									// turns "1|2|5|" into "1|2|5".
									if (group_row==((object[][])fd.FieldData).Length-1)
									{
										string text= ws.Cells[(save_next_row+1),group_col].Value.ToString();
										if (text.EndsWith("|"))
											ws.Cells[(save_next_row+1),group_col].Value = text.Remove(text.Length-1);
									}
									group_col++;
									next_row_total++;
								}
								group_col=group_fld_cont;
								group_row++;
							}
							// The next group starts after as many columns as the last row used,
							// which is the inner length minus one. A group with no rows leaves
							// next_row_total at 0, so the next group starts in the same column.
							group_fld_cont=group_fld_cont+next_row_total;
							fieldgroup++;
						}
					}
		
					fld_cont++;
					row=fld_cont;
				}
			}

			// row is the number of document rows written. Below 20, empty cells are written in
			// column 0 from row+1 through row+499.
			if (row < 20)
			{
				// Pad short result sets with empty rows.
				for(int i=1;i<500;i++)
				{
					ws.Cells[(row+i),0]=new ExcelLibrary.SpreadSheet.Cell("");
				}
			}
			return ws;
		}


		/// <summary>
		/// Builds one cell from a field definition and its raw value. value must not be null,
		/// because GetType is called on it, while DBNull becomes an empty cell.
		/// </summary>
		private ExcelLibrary.SpreadSheet.Cell getFormatted(DORLERIA.FortisBlue.Server.DataContracts.Field fld, object value)
		{
			ExcelLibrary.SpreadSheet.Cell cell;
			if (value.GetType() != typeof(DBNull))
			{
				// Real Number and Decimal values are stored as their ToString text, and every
				// other type keeps its runtime value.
				switch(fld.DataType)
				{
					case "Real Number":
					case "Decimal":
						cell = new ExcelLibrary.SpreadSheet.Cell(value.ToString());
						break;
					default:
						cell =new ExcelLibrary.SpreadSheet.Cell(value);
						break;
				}
			}
			else
			{
				cell = new ExcelLibrary.SpreadSheet.Cell("");
			}

			// Only non-empty Date and Date/Time cells are reformatted. A FormatMask is converted
			// by StringUtils.ConvertPHPToNet. Without a mask, the current culture's short date
			// pattern is used, with the long time pattern added for Date/Time. The cell then holds
			// the formatted string instead of the date.
			if(cell.StringValue != "")
			{
				if(fld.DataType == "Date" || fld.DataType == "Date/Time")
				{
					string netFormat = StringUtils.ConvertPHPToNet(fld.FormatMask);
					if(netFormat == "")
					{
						netFormat = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
						if(fld.DataType == "Date/Time")
						{
							// Add time format
							netFormat = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern;
						}
					}
					cell.Value = cell.DateTimeValue.ToString(netFormat);
				}
			}
			return cell;
		}

	

		/// <summary>
		/// Pages document system rows by name, by creation and modification date ranges, and
		/// optionally by full-text text. count receives the total number of matching rows before
		/// paging.
		/// </summary>
		public FederatedSearchDocumentResult[] DocumentPropertySearch(string searchText, string documentName, string beginCreatedDate, string endCreatedDate, string beginModifiedDate, string endModifiedDate, int startRow, int endRow, out int count)
		{
			DocumentDS typedDS = new DocumentDS();
			string selectSQL;
			string whereSQL;
			string propertySQL;
			int totalCount;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			DataColumn[] selectFields = new DataColumn[] { 
															 typedDS.fvw_DocumentSysColumns.NameColumn,					
															 typedDS.fvw_DocumentSysColumns.DateCreatedColumn,			
															 typedDS.fvw_DocumentSysColumns.DateModifiedColumn,					
															 typedDS.fvw_DocumentSysColumns.VersionIDColumn
														 };		

			selectSQL = buildSimplePropertySelect(selectFields, 0, typedDS.fvw_DocumentSysColumns.TableName);
		
			// Reformat c#'s short date to iso standard.
			System.DateTime dBeginCreated;
			System.DateTime dBeginModified;
			System.DateTime dEndCreated;
			System.DateTime dEndModified;
			try
			{
				// Each non-empty date is parsed with the current culture and rewritten in the
				// sortable "s" pattern (yyyy-MM-ddTHH:mm:ss). Any unparseable date aborts the
				// search with a localized OALException.
				if (!string.IsNullOrEmpty(beginCreatedDate))
				{
					dBeginCreated = System.DateTime.Parse(beginCreatedDate);
					beginCreatedDate = dBeginCreated.ToString("s");
				}
				if (!string.IsNullOrEmpty(beginModifiedDate))
				{
					dBeginModified = System.DateTime.Parse(beginModifiedDate);
					beginModifiedDate = dBeginModified.ToString("s");
				}
				if (!string.IsNullOrEmpty(endCreatedDate))
				{
					dEndCreated = System.DateTime.Parse(endCreatedDate);
					endCreatedDate = dEndCreated.ToString("s");
				}
				if (!string.IsNullOrEmpty(endModifiedDate))
				{
					dEndModified = System.DateTime.Parse(endModifiedDate);
					endModifiedDate = dEndModified.ToString("s");
				}
			}
			catch (FormatException)
			{
				throw new OALException(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("InvalidDateTimeLiteral"));
			}

			whereSQL = buildSimplePropertyWhere(documentName, beginCreatedDate, endCreatedDate, beginModifiedDate, endModifiedDate);

			// Runs a plain full-text search over every viewable type that has Fulltext set, with
			// fuzzy, synonym, stemming and phonic matching turned off, and collects every hit's
			// VersionID.
			if (searchText != null && searchText != "")
			{
				sb = new StringBuilder();
				DORLERIA.FortisBlue.OAL.FullText.DataContracts.FTSearchOptions options = new DORLERIA.FortisBlue.OAL.FullText.DataContracts.FTSearchOptions();
				options.SearchText = searchText;
				options.UseFuzzy = false;
				options.FuzzyLevel = 0;
				options.Synonyms = false;
				options.Stemming = false;
				options.Phonic = false;

				FortisType fortistype = TypeFactory.GetFactory().GetType(DB);
				DORLERIA.FortisBlue.Server.DataContracts.TypeInfo[] viewableTypes = fortistype.GetViewableTypes();
				ArrayList documentList = new ArrayList();

				foreach (DORLERIA.FortisBlue.Server.DataContracts.TypeInfo typeInfo in viewableTypes)
				{
					FTSearchResult intermediateList = new FTSearchResult();
					if (typeInfo.Fulltext)
					{
						intermediateList = new FullTextEngine(DB.ID, typeInfo.ID).Search(options);
						if (intermediateList.Items.Length > 0)
						{
							for (int i = 0; i < intermediateList.Items.Length; i++)
							{
								documentList.Add(intermediateList.Items[i].VersionID.ToString());

							}
						}
					}
				}

				// The IDs are quoted and comma-joined and the last comma is removed, so two hits a
				// and b give VersionID IN ('a','b'). The clause joins an existing filter with AND
				// or starts one with WHERE.
				if (documentList.Count > 0)
				{
					for (int i=0; i<documentList.Count; i++)
						sb.Append("'" + documentList[i].ToString() + "',");
					sb.Remove(sb.Length-1,1);
					if (whereSQL != "")
						whereSQL = whereSQL + " AND ";
					else
						whereSQL = whereSQL + " WHERE ";
					whereSQL = whereSQL + " (VersionID IN (" + sb.ToString() + ")) ";
				}
				else
				{
					if (whereSQL != "")
						whereSQL = whereSQL + " AND ";
					else
						whereSQL = whereSQL + " WHERE ";
					// With no hits, VersionID is restricted to Guid.Empty, so a search text still
					// adds a filter.
					whereSQL = whereSQL + " (VersionID ='" + System.Guid.Empty.ToString() + "') ";
				}
			}

			propertySQL = selectSQL + whereSQL;
			FederatedSearchDocumentResult[] documents = null;

			// Paging is 1-based and inclusive, a startRow of 0 counts as 1, and endRow is clamped
			// to the row count. For example, 10 rows with startRow 3 and endRow 50 give an 8-slot
			// array filled from rows at indices 2 through 9.
			DataSet ds = GetRecords(propertySQL, false);
			totalCount = ds.Tables[0].Rows.Count;
			if (startRow == 0) // FA might be 0 when 1st call action is taken, so reset to 1
				startRow = 1;
			if (endRow > totalCount)
				endRow = totalCount;
			if (ds.Tables.Count > 0)
			{
				// Math.Max keeps the array length at zero or more when startRow lies past endRow.
				documents = new FederatedSearchDocumentResult[Math.Max(0, endRow-(startRow-1))];
				if (ds.Tables[0].Rows.Count > 0)
				{
					int iCount = 0;
					int iArrayCount = 0;
					foreach (DataRow row in ds.Tables[0].Rows)
					{
						if (iCount >= startRow-1 && iCount < endRow)
						{
							documents[iArrayCount] = new FederatedSearchDocumentResult();
							documents[iArrayCount].Name = row[typedDS.fvw_DocumentSysColumns.NameColumn.ColumnName].ToString();
							documents[iArrayCount].DateCreated = row[typedDS.fvw_DocumentSysColumns.DateCreatedColumn.ColumnName].ToString();
							documents[iArrayCount].DateModified = row[typedDS.fvw_DocumentSysColumns.DateModifiedColumn.ColumnName].ToString();
							documents[iArrayCount].DocumentVersionID = new System.Guid(row[typedDS.fvw_DocumentSysColumns.VersionIDColumn.ColumnName].ToString());
							// Each returned row loads its Document to fill Location and TypeID.
							Document document = DocumentFactory.GetFactory().GetDocument(DB, documents[iArrayCount].DocumentVersionID);
							documents[iArrayCount].Location = document.GetPath();
							documents[iArrayCount].TypeID = document.TypeID; // we have to get this separately later to re-create if the type changed. We don't want to trust the catalog for this.
							iArrayCount++;
						}
						iCount++;
					}
				}
			}
			count = totalCount;
			return documents;
		}

		/// <summary>
		/// getFTDocumentsByType
		/// Get all the document VersionIDs by TypeID so that the MTI can get the Fulltext documents to index for the particular Type
		/// </summary>
		/// <param name="typeID"></param>
		/// <returns></returns>
		public System.Guid[] GetFTDocumentsByType(Guid typeID)
		{
			// Lists every version ID that buildFTReIndexWhere selects for the type. With no rows
			// it returns an empty array rather than null.
			DocumentDS typedDS = new DocumentDS();
			DataColumn[] selectFields = new DataColumn[] {typedDS.fvw_DocumentSysColumns.VersionIDColumn};
			string selectSQL = buildBasicSelect(selectFields, 0, typedDS.fvw_DocumentSysColumns.TableName);
			string whereSQL = buildFTReIndexWhere(typeID);
			string sql = selectSQL + whereSQL;

			DataSet ds = GetRecords(sql, false);
			int count = 0;
			Guid [] fulltextDocuments = new Guid[0];
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				fulltextDocuments = new Guid[ds.Tables[0].Rows.Count];
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					fulltextDocuments[count] = new Guid(row[typedDS.fvw_DocumentSysColumns.VersionIDColumn.ColumnName].ToString());
					count++;
				}
			}
			return fulltextDocuments;
		}

		/// <summary>
		/// getFTIncrementalDocumentsByType
		/// Get only the documents that have changed from the last Run Time (those newly added, created or deleted)
		/// that have not been indexed. In the UnIndexed list, the flag would be 1 for a new, create record.
		/// </summary>
		/// <param name="typeID"></param>
		/// <returns></returns>
		public System.Guid[] GetFTIncrementalDocumentsByType(Guid typeID, DateTime lastRun)
		{
			// Same as GetFTDocumentsByType, except that lastRun is passed to buildFTReIndexWhere
			// to limit the rows.
			DocumentDS typedDS = new DocumentDS();
			DataColumn[] selectFields = new DataColumn[] { typedDS.fvw_DocumentSysColumns.VersionIDColumn };
			string selectSQL = buildBasicSelect(selectFields, 0, typedDS.fvw_DocumentSysColumns.TableName);
			string whereSQL = buildFTReIndexWhere(typeID, lastRun);
			string sql = selectSQL + whereSQL;

			DataSet ds = GetRecords(sql, false);
			int count = 0;
			Guid[] fulltextDocuments = new Guid[0];
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				fulltextDocuments = new Guid[ds.Tables[0].Rows.Count];
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					fulltextDocuments[count] = new Guid(row[typedDS.fvw_DocumentSysColumns.VersionIDColumn.ColumnName].ToString());
					count++;
				}
			}
			return fulltextDocuments;
		}

		/// <summary>
		/// GetRelatedDocs
		/// Query for documents, but using stored criteria info (the name of a field)
		/// be sorted along with a name of the relationship.
		/// </summary>
		/// <param name="targetTypeID"></param>
		/// <param name="targetFieldID"></param>
		/// <param name="criteria"></param>
		/// <param name="relationshipName"></param>
		/// <returns></returns>
		public RelatedDocument[] GetRelatedDocs(Guid targetTypeID, Guid targetFieldID, string criteria, string relationshipName)
		{
			DORLERIA.FortisBlue.Server.DataContracts.Query query = this.buildQueryForRelatedDocs(targetTypeID, targetFieldID, criteria);

			// The built query runs on a separate Query object that QueryFactory returns for this
			// database and Guid.Empty.
			Query qdb = QueryFactory.GetFactory().GetQuery(DB, Guid.Empty);
			
			FortisType docType = TypeFactory.GetFactory().GetType(DB, targetTypeID);
			
			long totalRetrieved;
			RelatedDocument[] relatedDocs = null;

			try
			{
				// Defaults to 20 rows, overridden by a non-empty RelatedDocumentsLimit setting. A
				// non-numeric setting makes Convert.ToInt32 throw a FormatException, which the
				// OALException handler below does not catch.
				int relDocLimit = 20; // initialize to Desired default limit
				// when reading from the web config file, set it to the override.
				if (ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "RelatedDocumentsLimit") != null && ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "RelatedDocumentsLimit").ToString() != "")
				{
					relDocLimit =	Convert.ToInt32(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "RelatedDocumentsLimit"));
				}

				// Results come newest first by DateModified and are limited to relDocLimit rows
				// from row 0.
				QueryResults results = qdb.Run(query, (QueryPromptFields[])null, targetTypeID.ToString(), this.typedDS.FTBQuery.DateModifiedColumn.ColumnName + " DESC", 0, relDocLimit, true,out totalRetrieved, false);
				
				// relatedDocs stays null when nothing is found, or when an OALException is logged
				// as a warning. Every entry gets docType's name and ID and the given
				// relationshipName.
				if (totalRetrieved > 0)
				{
					relatedDocs = new RelatedDocument[results.ResultTypes[0].Documents.Length];

					for (int i = 0; i < results.ResultTypes[0].Documents.Length; i++)
					{
						relatedDocs[i] = new RelatedDocument();
						relatedDocs[i].DatabaseID = results.ResultTypes[0].Documents[i].DatabaseID;
						relatedDocs[i].DocumentID = results.ResultTypes[0].Documents[i].DocumentID;
						relatedDocs[i].VersionID = results.ResultTypes[0].Documents[i].ID;
						relatedDocs[i].Version = results.ResultTypes[0].Documents[i].Version;
						relatedDocs[i].Name = results.ResultTypes[0].Documents[i].Name;
						relatedDocs[i].FolderID = results.ResultTypes[0].Documents[i].FolderID;
						
						relatedDocs[i].TypeName = docType.Name;
						relatedDocs[i].TypeID = docType.ID;
						relatedDocs[i].RelationshipName = relationshipName;
					}
				}
			}
			catch(OALException ex)
			{
				LogManager.LogWarning("Error during related documents query, no results returned." + ex.ToString());
			}
			 
			return relatedDocs;
		}
		
		/// <summary>
		/// buildQueryForRelatedDocs
		/// Create a query for documents that match the specified criter, but only for
		/// for a single form at a time. (performance concern)
		/// </summary>
		/// <param name="targetTypeID"></param>
		/// <param name="targetFieldID"></param>
		/// <param name="criteria"></param>
		/// <returns></returns>
		private DORLERIA.FortisBlue.Server.DataContracts.Query buildQueryForRelatedDocs(Guid targetTypeID, Guid targetFieldID, string criteria)
		{
			// Builds a query with one result type: the target type in the current database, one
			// criteria field, every field selected, and a search from the database root folder
			// down through subfolders.
			DORLERIA.FortisBlue.Server.DataContracts.Query query = new DORLERIA.FortisBlue.Server.DataContracts.Query();
	
			// reset the query to a single doc type, so to not perform a cross-form autoselect.
			// Query related docs for typeid and db, that exist in catalog.
			DORLERIA.FortisBlue.Server.DataContracts.QueryType queryType = new DORLERIA.FortisBlue.Server.DataContracts.QueryType(); 

			// setup the type, searchin current db only, but doesn't search unclassified.
			queryType.TypeID = targetTypeID;
			queryType.DatabaseID = DB.ID;
			queryType.FTOptions = null;
			queryType.CriteriaFields = null;
			
			FortisType docType = TypeFactory.GetFactory().GetType(this.DB, targetTypeID);

			// Build criteria
			queryType.CriteriaFields = new CriteriaField[1];
			CriteriaField retVal = new CriteriaField();

			retVal.FieldID = targetFieldID;
			retVal.Criteria = criteria;
			retVal.ContinuationOperator = DORLERIA.FortisBlue.Server.DataContracts.ContinuationOperators.None;
			retVal.HasPrompt = false;
			retVal.IsFieldGroupField = false;

			// The operator depends on the field's data type: a type containing "CHARACTER"
			// (case-insensitive) uses Contains, and any other type uses Eq. If targetFieldID
			// matches no field, SearchOperator keeps its default value.
			for(int i=0; i<docType.AllFields.Count; i++)
			{
				Field fld = docType.AllFields[i] as Field;

				if (retVal.FieldID == fld.ID)
				{
					if(fld.DataType.ToUpper().Contains("CHARACTER"))
					{
						retVal.SearchOperator = DORLERIA.FortisBlue.Server.DataContracts.SearchOperators.Contains;
					}
					else // Assume 'Equals' for all other searches.
					{
						retVal.SearchOperator = DORLERIA.FortisBlue.Server.DataContracts.SearchOperators.Eq;
					}
				}
			}

			queryType.CriteriaFields[0] = retVal;

			// Setup the select fields.
			System.Collections.Generic.List<DORLERIA.FortisBlue.Server.DataContracts.SelectField> selFldList = new System.Collections.Generic.List<DORLERIA.FortisBlue.Server.DataContracts.SelectField>();

			DORLERIA.FortisBlue.Server.DataContracts.SelectField selFld;
			// Plain fields and field-group fields are all selected, with IsFieldGroupField telling
			// them apart.
			foreach(Field fld in docType.AllFields) 
			{
				selFld = new DORLERIA.FortisBlue.Server.DataContracts.SelectField();
				selFld.FieldID = fld.ID;
				selFld.IsFieldGroupField = false;
				selFld.SystemFieldColumnName = "";
				selFldList.Add(selFld);
			}

			// Need to include all field data.
			if (docType.AllFieldGroups != null)
			{
				foreach(FieldGroup grp in docType.AllFieldGroups)
				{
					foreach(Field fld in grp.Fields)
					{
						selFld = new DORLERIA.FortisBlue.Server.DataContracts.SelectField();
						selFld.FieldID = fld.ID;
						selFld.IsFieldGroupField = true;
						selFld.SystemFieldColumnName = "";
						selFldList.Add(selFld);
					}
				}
			}

			queryType.SelectFields = selFldList.ToArray();
	

			// Setup Search Folder parameters
			queryType.SearchFolderID = getRootFolderIDForDB();
			queryType.SearchSubFolders = true;

			query.ResultTypes = new DORLERIA.FortisBlue.Server.DataContracts.QueryType[1];
			query.ResultTypes[0] = queryType;

			return query;
		}

		/// <summary>
		/// Resolves the database root folder ID from this object's DB through FolderFactory.
		/// </summary>
		private System.Guid getRootFolderIDForDB()
		{
			Folder folder = FolderFactory.GetFactory().GetFolder(this.DB);
			return folder.GetDatabaseFolderID();
		}

		
		/// <summary>
		/// Rebuilds SortField contracts from typedDS rows whose QueryResultTypeID equals
		/// resultTypeID, in the order DataTable.Select returns them. It returns null when the table
		/// is empty or nothing matches.
		/// </summary>
		private DORLERIA.FortisBlue.Server.DataContracts.SortField[] getSortFields(Guid resultTypeID)
		{
			if(typedDS.FTBQuerySortFields.Rows.Count == 0)
				return null;

			string filter 	= this.FormatSelectColumnname(this.typedDS.FTBQuerySortFields.QueryResultTypeIDColumn.ColumnName) + "=" + this.FormatLiteral(resultTypeID);
			QueryDS.FTBQuerySortFieldsRow[] rows = (QueryDS.FTBQuerySortFieldsRow[])this.typedDS.FTBQuerySortFields.Select(filter);

			if(rows.Length == 0) 
				return null;

			int i=0;
			DORLERIA.FortisBlue.Server.DataContracts.SortField[] retVal = new DORLERIA.FortisBlue.Server.DataContracts.SortField[rows.Length];	

			foreach(QueryDS.FTBQuerySortFieldsRow row in rows) 
			{
				retVal[i] = new DORLERIA.FortisBlue.Server.DataContracts.SortField();
				retVal[i].FieldID = row.FieldID;
				retVal[i].IsFieldGroupField = row.IsFieldGroupField;
				retVal[i].SystemFieldColumnName = row.SystemFieldColumnName;// supports sorting by parent folder name in addition to sort by BINDateModified or BINDocumentName
				retVal[i].Ascending = row.Ascending;
				i++;
			}

			return retVal;
		}

		/// <summary>
		/// Rebuilds CriteriaField contracts for one result type in the same way as getSortFields,
		/// and returns null when there are no rows.
		/// </summary>
		private CriteriaField[] getCriteriaFields(Guid resultTypeID)
		{
			if(typedDS.FTBQueryCriteriaFields.Rows.Count == 0)
			{
				return null;
			}

			string filter 	= this.FormatSelectColumnname(this.typedDS.FTBQueryCriteriaFields.QueryResultTypeIDColumn.ColumnName) + "=" + this.FormatLiteral(resultTypeID);
			QueryDS.FTBQueryCriteriaFieldsRow[] rows = (QueryDS.FTBQueryCriteriaFieldsRow[])this.typedDS.FTBQueryCriteriaFields.Select(filter);

			if(rows.Length == 0)
			{
				return null;
			}

			int i=0;
			CriteriaField[] retVal = new CriteriaField[rows.Length];	

			foreach(QueryDS.FTBQueryCriteriaFieldsRow row in rows) 
			{
				retVal[i] = new CriteriaField();
				retVal[i].FieldID 				= row.FieldID;
				retVal[i].IsFieldGroupField 	= row.IsFieldGroupField;
				retVal[i].SystemFieldColumnName = row.SystemFieldColumnName;
				retVal[i].HasPrompt				= row.HasPrompt; 
				retVal[i].Criteria 				= row.Criteria;
				// Operator and Continuation are stored as numbers and cast straight to their
				// enums. Null Prompt and bracket columns become "", and a null Continuation
				// becomes None.
				retVal[i].SearchOperator		= (SearchOperators) row.Operator;
				retVal[i].SystemFieldColumnName	= row.SystemFieldColumnName;
				retVal[i].Prompt				= row.IsPromptNull() ? "" : row.Prompt;
				retVal[i].LeftBracket			= row.IsLeftBracketNull() ? "" : retVal[i].LeftBracket = row.LeftBracket;
				retVal[i].RightBracket			= row.IsRightBracketNull() ? "" : retVal[i].RightBracket = row.RightBracket;
				if(row.IsContinuationNull()) 
				{
					retVal[i].ContinuationOperator = ContinuationOperators.None;
				}
				else
				{
					retVal[i].ContinuationOperator = (ContinuationOperators) row.Continuation;
				}
				i++;
			}
			return retVal;
		}
	}
}
