using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.Server.DataContracts;
using ObjectAccessLayer;


namespace DORLERIA.Fortis.OAL.Internal
{
	public partial class Document: TypedObjectBase
	{
        private int copyPageData(DataSet pageData)
		{
			int count = 0;	// Return the # of pages copied
			// Does it have page data in it
			if(pageData != null && pageData.Tables.Contains(typedDS.FTBPageInfo.TableName))
			{
				// Get the page data
				DataTable table = pageData.Tables[typedDS.FTBPageInfo.TableName];
				string columnName = page.StoragePathColName;
				foreach(DataRow row in table.Rows)
				{
					// Get the criteria for the query
					string path = (string) row[columnName];
					// Does this storage path exist
					Storage storage = new Storage(DB, Guid.Empty);
					// A storage path that is not registered yet is created, so every copied row
					// gets a valid storage ID.
					Guid storageID = storage.GetIDFromPath(path);
					if(storageID == Guid.Empty)
					{
						storageID = storage.CreateStorageLocation(path);
					}

					string sourcePath=null;
					// fileType is an instance field. It is reset for each row so a row with NULL
					// does not keep the previous row's type.
					fileType=null;
					// Copy the information
					Guid fileID = (Guid) row[typedDS.FTBPageInfo.FileIDColumn.ColumnName];
					Guid verID = (Guid) row[typedDS.FTBPageInfo.VersionIDColumn.ColumnName];
					string fileName = (string) row[typedDS.FTBPageInfo.FileNameColumn.ColumnName];
					int seqPageNumber = (int) row[typedDS.FTBPageInfo.SeqPageNumberColumn.ColumnName];
					int numPages = (int) row[typedDS.FTBPageInfo.NumberOfPagesColumn.ColumnName];
					int storageType = (int) row[typedDS.FTBPageInfo.StorageTypeColumn.ColumnName];
					short captureSrc = (short) row[typedDS.FTBPageInfo.CaptureSourceColumn.ColumnName];
					// CaptureFileName and FileType may be DBNull; all other columns are cast
					// directly and throw if they are NULL.
					if(row[typedDS.FTBPageInfo.CaptureFileNameColumn.ColumnName]!=System.DBNull.Value)
					{
						sourcePath = (string) row[typedDS.FTBPageInfo.CaptureFileNameColumn.ColumnName];
					}
					if(row[typedDS.FTBPageInfo.FileTypeColumn.ColumnName]!=System.DBNull.Value)
					{
						fileType = (string) row[typedDS.FTBPageInfo.FileTypeColumn.ColumnName];
					}
					bool rendered = (bool) row[typedDS.FTBPageInfo.RenderedFileTypeColumn.ColumnName];

					//Throw into the DataSet
					typedDS.FTBPageInfo.AddFTBPageInfoRow(fileID, storageID, verID, fileName, seqPageNumber, numPages, storageType, captureSrc, sourcePath, fileType, rendered);

					// Increment the count
					count++;
				} // for
			}
			// This returns the number of rows added, or 0 when the table is missing or pageData is
			// null.
			return count;
		}

		private int copyAuxData(DataSet pageData)
		{
			int count = 0;	// Return the # of pages copied
			// Does it have aux data in it
			if(pageData != null && pageData.Tables.Contains(typedDS.FTBAuxFile.TableName))
			{
				// Get the aux data
				DataTable table = pageData.Tables[typedDS.FTBAuxFile.TableName];
				string columnName = page.StoragePathColName;
				foreach(DataRow row in table.Rows)
				{
					// Get the criteria for the query
					string path = (string) row[columnName];
					// Does this storage path exist
					Storage storage = new Storage(DB, Guid.Empty);
					Guid storageID = storage.GetIDFromPath(path);
					if(storageID == Guid.Empty)
					{
						storageID = storage.CreateStorageLocation(path);
					}

					// Copy the information
					Guid auxID = (Guid) row[typedDS.FTBAuxFile.AuxFileIDColumn.ColumnName];
					Guid fileID = (Guid) row[typedDS.FTBAuxFile.FileIDColumn.ColumnName];
					string auxName = (string) row[typedDS.FTBAuxFile.FileNameColumn.ColumnName];
					// Unlike page rows, these string columns are cast without a DBNull check.
					string captureFileName = (string) row[typedDS.FTBAuxFile.CaptureFileNameColumn.ColumnName];
					string relativeFolder = (string) row[typedDS.FTBAuxFile.RelativeFolderColumn.ColumnName];

					//Throw into the DataSet
					typedDS.FTBAuxFile.AddFTBAuxFileRow(auxID, storageID, fileID, auxName, captureFileName, relativeFolder);

					// Increment the count
					count++;
				} // for	
			}
			// This returns the number of auxiliary file rows added, or 0 when the table is
			// missing.
			return count;
		}
     
		private bool checkUniqueFieldGroupField(Field field, object fieldData, FieldGroup fieldGroup)
		{
			DataColumn masterColumn = typedDS.FTBDocumentVersion.MasterColumn;
            // Get the type of this object
            FortisType fType = FortisTYPE;

			// Create a new datatable with just any rows that would match document version rows
			DataTable groupTable = new DataTable(fieldGroup.TableName);
			// The columns are added without a type, so they default to string; only their names
			// are used to build the query.
			groupTable.Columns.Add(typedDS.FLDGRPu.VersionIDColumn.ColumnName);
			groupTable.Columns.Add(typedDS.FLDGRPu.PrimaryKeyColumn.ColumnName);
			groupTable.Columns.Add(field.ColumnName);
			DataColumn groupTableColumn = groupTable.Columns[field.ColumnName];

            // This check comes after the lookup table is built. With no type table there is
            // nothing to compare against, so the value counts as unique.
            if(!fType.TypeTableExists)
            {
                return true;
            }

            // Get any 'group' info from the DB
            string inFieldData = "";
			if((fieldData != null) && (fieldData.ToString() != ""))
			{
				// Translate the fieldData and put it into something we can use to lookup it up.
				switch(field.DataType)
				{
					case "Integer":
					case "Short Integer":
						// Each data type is reduced to a canonical literal: integers use "D", and
						// decimals and reals use the invariant culture so "1,5" and "1.5" do not
						// depend on the server locale.
						inFieldData = ParseInt(fieldData, field).ToString("D");
						break;
					case "Decimal":
					case "Currency":
						inFieldData = ParseDecimal(fieldData, field).ToString((IFormatProvider)CultureInfo.InvariantCulture);
						break;
					case "Real Number":
						inFieldData = ParseDouble(fieldData, field).ToString((IFormatProvider)CultureInfo.InvariantCulture);
						break;
					case "Date":
					case "Date/Time":
						inFieldData = FormatLiteral(ParseDateTime(fieldData, field));
						break;
					case "Character":
					case "Unicode Character":
						inFieldData = FormatLiteral(fieldData.ToString());
						break;
					default:
						// Any data type not listed throws, so a new field type must be added to
						// this switch as well as to the two related switches.
						throw new Exception("Invalid Type");
				} // switch
			} // if


            DataSet fieldGroupData;
            // An empty or null value is matched against NULL rows. For "Character", empty-string
            // rows also match; "Unicode Character" matches NULL only.
            if(inFieldData == "")
            {
                string criteria = " WHERE (";
                switch(field.DataType)
                {
                    case "Character":
                        criteria = criteria + FormatColumnname(groupTable.TableName,field.ColumnName) + " is NULL OR " + 
                            FormatColumnname(groupTable.TableName,field.ColumnName) + " = '')";
                        break;
                    default:
                        criteria = criteria + FormatColumnname(groupTable.TableName,field.ColumnName) + " is NULL)";
                        break;

                }
                fieldGroupData = GetRecords(new DataTable[] {groupTable}, null, null, null, null,criteria,(DataColumn)null, null, false);
            }
            else
            {
                fieldGroupData = GetRecords(groupTable, null, groupTableColumn, inFieldData);
            }

            // If there is more than one, something is wrong because it should always be unique
            // Compare the selected documents with the vios we got from above
            foreach(DataRow row in fieldGroupData.Tables[0].Rows)
            {
                // inFieldData is reused here for the version ID of each matching group row.
                inFieldData = FormatLiteral((Guid)row[typedDS.FLDGRPu.VersionIDColumn.ColumnName]);
                DataSet checkVerIDs = new DataSet();
                DataSet docIDs = GetRecords(checkVerIDs, typedDS.FTBDocumentVersion, null, null, new DataColumn[] {typedDS.FTBDocumentVersion.VersionIDColumn, masterColumn}, new string[] {inFieldData, FormatLiteral(true)});
                foreach(DataRow verRow in docIDs.Tables[0].Rows)
                {
                    // Only master versions are checked. A match belonging to another document
                    // means the value is not unique, while matches within this document are
                    // allowed.
                    if(((Guid)verRow[typedDS.FTBDocumentVersion.DocumentIDColumn.ColumnName]) != this.DocumentID)
                        return false;
                }
            }
			return true;
		}

		// Finds a data value from an array based on ID
		private string getDataByFieldID(Guid fieldID)
		{
			// Get the data about this verison
			DORLERIA.FortisBlue.Server.DataContracts.DocumentResults results = Get(false, true, false);
			DORLERIA.FortisBlue.Server.DataContracts.Document docInfo = results.Documents[0];

			// Docinfo.FieldData should be in the same order as results.Fields
			string data="";
			// This relies on docInfo.FieldData having the same order and length as results.Fields;
			// the index i is used for both.
			for(int i=0; i<results.Fields.Length; i++)
			{
				// Find the field in results.Fields that matches fieldID
				if(fieldID == results.Fields[i].ID)
				{
					object rawData = ((object[])docInfo.FieldData)[i];
					// A null or empty value ends the search and returns "".
					if((rawData == null) || (rawData.ToString() == ""))
						break;
					// The field definition comes from this document's type and is used only for
					// parsing.
					Field field = this.fortisType.FindField(fieldID);
					switch(results.Fields[i].DataType)
					{
						case "Integer":
						case "Short Integer":
							data = ParseInt(((object[])docInfo.FieldData)[i], field).ToString("D");
							break;
						case "Decimal":
						case "Currency":
							data = ParseDecimal(((object[])docInfo.FieldData)[i], field).ToString((IFormatProvider)CultureInfo.InvariantCulture);
							break;
						case "Real Number":
							data = ParseDouble(((object[])docInfo.FieldData)[i], field).ToString((IFormatProvider)CultureInfo.InvariantCulture);
							break;
						case "Date":
						case "Date/Time":
							data = FormatLiteral(ParseDateTime(((object[])docInfo.FieldData)[i], field));
							// The first and last characters of the formatted date literal are
							// removed, leaving the bare date text.
							data = data.Substring(1,data.Length-2); //because of SQL issues.
							break;
						case "Character":
						case "Unicode Character":
							// Character data is returned as the raw text, not as a formatted
							// literal.
							data = ((object[])docInfo.FieldData)[i].ToString();
							break;
						default:
							throw new Exception("Invalid Type");
					} // switch
				}
			}
			return data;
		}

		private bool checkUniqueField(Field field, object fieldData, Guid docID)
		{
			DataColumn viewColumn = new DataColumn(field.ColumnViewName);
			DataColumn masterColumn = typedDS.FTBDocumentVersion.MasterColumn;
            // Get the type of this object
            FortisType fType = FortisTYPE;

            if (!fType.TypeTableExists)
                return true;

			// Get any 'type info' from the DB
			string inFieldData = "";
            if ((fieldData != null) && (fieldData.ToString() != "" ))
			{
				// Translate the fieldData and put it into something we can use to lookup it up.
				switch(field.DataType)
				{
					case "Integer":
					case "Short Integer":
						inFieldData = ParseInt(fieldData, field).ToString("D");
						break;
					case "Decimal":
					case "Currency":
						inFieldData = ParseDecimal(fieldData, field).ToString((IFormatProvider)CultureInfo.InvariantCulture);
						break;
					case "Real Number":
						inFieldData = ParseDouble(fieldData, field).ToString((IFormatProvider)CultureInfo.InvariantCulture);
						break;
					case "Date":
					case "Date/Time":
						inFieldData = FormatLiteral(ParseDateTime(fieldData, field));
						break;
					case "Character":
					case "Unicode Character":
						inFieldData = FormatLiteral(fieldData.ToString());
						break;
					default:
						throw new Exception("Invalid Type");
				} // switch
			} // if

			string field1 = null;
			// Look up the field data in the type table and return a list of unique vios
			DataSet type2 = null;
			// An empty value counts as a value too: other documents that have NULL here (or '' for
			// "Character") also make it non-unique.
			if(inFieldData == "")
			{
				switch(field.DataType)
				{
					case "Character":
						field1 = FormatColumnname(field.ColumnViewName) + " is NULL OR "+ FormatColumnname(field.ColumnViewName) +" = ''";
						break;
					default:
						field1 = FormatColumnname(field.ColumnViewName) + " is NULL";
						break;
				}
				type2 = GetRecords(new DataSet(), fType.ViewName, fType.TableName, null, new DataColumn[] {masterColumn}, new string[] {FormatLiteral(true)},false, field1, null);
			}
			else
				type2 = GetRecords(new DataSet(), fType.ViewName, fType.TableName, null, new DataColumn[] {viewColumn, masterColumn}, new string[] {inFieldData, FormatLiteral(true)}, false, (string)null, null);

				foreach(DataRow row in type2.Tables[0].Rows)
				{
					// Matches are compared by document ID, so other versions of the same document
					// do not count as duplicates.
					if(((Guid)row[typedDS.FTBDocumentVersion.DocumentIDColumn.ColumnName]) != docID)
						return false;
				}
			return true;
		}
		public CaptureTemplate GetCaptureTemplate()
		{
			// This always returns null.
			return null;

		} // GetCaptureTemplate

		public void SetCaptureTemplate(Guid templateID)
		{
			// The cached template ID on this instance is updated along with the stored record.
			captureTemplate = templateID;
            UpdateDataTableRecords(typedDS.FTBDocument, new string[] { typedDS.FTBDocument.CaptureTemplateIDColumn.ColumnName },
                new string[] { FormatLiteral(templateID) }, new string[] { typedDS.FTBDocument.DocumentIDColumn.ColumnName },
                new string[] { FormatLiteral(documentID) });
			// Update the version' timestamp
			UpdateTimestamp(GetVersionIDsInDocument(this.documentID, false));
			// Timestamps are touched for both sets of version IDs that GetVersionIDsInDocument
			// returns for the false and true flags.
			UpdateTimestamp(GetVersionIDsInDocument(this.documentID, true));
		}

		/// <summary>
		/// Update any cached copies (images and word documents) for this document, at the current and latest version.
		/// Useful as an escape valve when trying to fix up what we think might become out-of-date document image in the conversion cache.
		/// Does not throw if no cached files are found.
		/// </summary>
		public void UpdateDocumentCache()
		{					
			// Guid.Empty passed here selects this instance's properties. The cached files for the
			// current version are removed first.
			ImageDocProperties props = GetImageDocProperties(Guid.Empty);			
			removeCachedFiles(props);

			// check whether we need to also remove an existing cached file for the latest version of this document
			int currentVersion = Convert.ToInt32(VersionString.Substring(0, VersionString.IndexOf(".")));
			Guid latestVersionID = GetVersionID(DocumentID, currentVersion, 0);
			// An empty ID means no version was found for that major number, and then only the
			// current cache is cleared.
			if (latestVersionID != Guid.Empty)
				removeCachedFiles(props, latestVersionID);
		}

		public Usage[] GetTemplateUsage(Guid templateID)
		{
			DataTable[] dts = new DataTable[] {typedDS.FTBDocument, typedDS.FTBDocumentVersion};
			DataColumn[] columns = new DataColumn[] {typedDS.FTBDocument.CaptureTemplateIDColumn};
			string[] values = new string[] {FormatLiteral(templateID)};

			// Get the version IDs
			Guid[] verIDs = GetIDs(dts, typedDS.FTBDocumentVersion.VersionIDColumn, typedDS.FTBDocument.DocumentIDColumn, columns, values, null, true);
			int count = verIDs.Length;
			Usage[] usageInfo = new Usage[count];
			for(int index = 0; index < count; index++)
			{
				Guid verID = verIDs[index];
				// Each version is loaded in full to get its name and path, so the cost grows with
				// the number of documents using the template.
				Document document = DocumentFactory.GetFactory().GetDocument(DB, verID);
				Usage usage = new Usage();
				usage.ObjectID = verID;
				usage.ObjectName = document.Name;
				usage.ObjectPath = document.GetPath();
				usage.ObjectType = ObjectBase.rsMgr.GetText("DocumentObject");
				usage.objDataBaseID = DB.ID;
				usageInfo[index] = usage;
			}
			return usageInfo;
		}

		/// <summary>
		/// Use the dispostion policy to calculate when this document should be next disposed.
		/// </summary>
		private DateTime nextDispositionDate(RecordSeriesRetention retention)
		{	
			DateTime baseDT;
			// Duration basis 1 counts from creation, 2 from the approval date, 3 from the
			// superseded date; any other value counts from the last disposition change.
			if(retention.PolicyDurationBasis == 1)
			{
				baseDT = DateCreated;
			}
			else if(retention.PolicyDurationBasis == 2)
			{
				baseDT = dispositionChangeApproval;
			}
			else if(retention.PolicyDurationBasis == 3)
			{
				baseDT = superseded;
			}
			else // default to date last edited
			{
				baseDT = dispositionChanged;
			}
			// If the base policy DT is 0 (superseded but hasn't been yet) return 0
			if(baseDT == DateTime.MinValue)
			{
				return DateTime.MinValue;
			}
			DateTime retDT;
			// add number of days to the basic date (day=1, month=2, otherwise year)
			if(retention.PolicyDurationPeriod == 1)
			{
				// For example, a period of 2 with a duration of 6 counts six calendar months from
				// the base date. AddMonths clamps the day to the month's length, so Jan 31 plus 1
				// month gives Feb 28 or Feb 29.
				retDT = baseDT.AddDays(retention.PolicyDuration);
			}
				// add number of months
			else if(retention.PolicyDurationPeriod == 2)
			{
				retDT = baseDT.AddMonths(retention.PolicyDuration); 
			}
				// add number of years
			else
			{
				retDT = baseDT.AddYears(retention.PolicyDuration);
			}
			return retDT;
		}

		/// <summary>
		/// Fill out the value for the database for 'NextDispositionChange'
		/// </summary>
		private DateTime nextDispositionDate()
		{
            RecordSeries series = new RecordSeries(DB, fortisType.SeriesID);
			DORLERIA.Fortis.RecordSeries info = series.GetRecordSeries();
			// Find the current retention policy
			foreach(RecordSeriesRetention retention in info.Retention)
			{		
				// Only the entry whose policy equals the stored disposition counts. If none
				// matches, MinValue is returned, which means no next date.
				if(retention.RetentionPolicy == disposition)
				{
					return nextDispositionDate(retention);
				}
			}
			return DateTime.MinValue;
		}

		/// <summary>
		/// Determines the next disosition based on the Retention of the Series
		/// returns true if it has a next disposition, false if it doesn't
		/// outDispositon, nextDisposition, and nextDispositionApprovalRequired are 'out' parameters
		/// DispositionDT - current disposition change date. Still in effect if false
		/// UsePolicy is set when the function finds 'the current policy' and it is ready to calculate
		/// out the NEXT policy and its dates.
		///</summary>
		private bool getNextDisposition(out string outDisposition, out DateTime dispositionDT, out DateTime nextDisposition, out bool nextDispositionApprovalRequired)
		{
			bool usePolicy = false;
			bool retApprovalRequired = false;
			outDisposition = "";
			nextDisposition = DateTime.MinValue;
			nextDispositionApprovalRequired = false;
			// MaxValue is the default so that, if no retention entry matches the current
			// disposition, the caller's "date <= UtcNow" test fails and nothing moves.
			dispositionDT = DateTime.MaxValue;
			//get a list of disposition policies
			RecordSeries series = new RecordSeries(DB, fortisType.SeriesID);
			DORLERIA.Fortis.RecordSeries info = series.GetRecordSeries();
			foreach(RecordSeriesRetention retention in info.Retention)
			{
				// Retention entries are taken in array order. The entry right after the one
				// matching the current disposition is treated as the next stage, so reordering
				// info.Retention changes which stage a document moves to.
				if(usePolicy)
				{
					outDisposition = retention.RetentionPolicy;
					nextDispositionApprovalRequired = retention.ApprovalRequired;
					nextDisposition = nextDispositionDate(retention); 
					return retApprovalRequired;
				}
				else if(retention.RetentionPolicy == disposition)
				{
					// if any of the duration are 0 we won't move forward
					DateTime myDT = nextDispositionDate(retention);
					// A MinValue date means the base date of this stage has not been set yet. The
					// method stops here with dispositionDT still MaxValue and the out values for
					// the next stage left empty; the return value is this stage's approval flag.
					if(myDT == DateTime.MinValue) // whenever there is "0" for some reason, there isn't any more policy
					{
						return retention.ApprovalRequired;
					}
					dispositionDT = myDT;
					usePolicy = true;
					// The approval flag returned is the current stage's, while
					// nextDispositionApprovalRequired carries the next stage's flag.
					retApprovalRequired = retention.ApprovalRequired;
					// Keep going to next retention (outDisposition and nextDisposition)
				}
			}
			// Reset policy
			return false;
		}

		/// <summary>
		/// Fills out any initial values for disposition that the records series (or document) has
		/// these will be used when documents are imported to another location.
		/// </summary>
		/// <param name="initialDisposition"></param>
		/// <param name="nextDisposition"></param>
		/// <param name="nextDispositionApprovalRequired"></param>
		private void getInitialDisposition(out string initialDisposition, out DateTime nextDisposition, out bool nextDispositionApprovalRequired)
		{
			initialDisposition = "";
			nextDisposition = DateTime.MinValue;
			nextDispositionApprovalRequired = false;
			//get a list of disposition policies
			RecordSeries series = new RecordSeries(DB, fortisType.SeriesID);
			DORLERIA.Fortis.RecordSeries info = series.GetRecordSeries();
			// An empty retention list leaves the defaults: an empty disposition, a MinValue date
			// and no approval required.
			if(info.Retention.Length > 0)
			{
				// The first retention entry is the stage a newly placed document starts in.
				RecordSeriesRetention retention = info.Retention[0];
				initialDisposition = retention.RetentionPolicy;
				nextDispositionApprovalRequired = retention.ApprovalRequired;
				nextDisposition = nextDispositionDate(retention);
			}
		}

		/// <summary>
		/// Sets the superseded field in the database.
		/// Also calculates and sets any dates by that policy.
		/// </summary>
		private void setSuperseded()
		{
            // Superseded must be assigned before nextDispositionDate() runs, because a policy with
            // duration basis 3 measures from this field.
            superseded = DateTime.UtcNow;
			nextDispositionDT = nextDispositionDate();
            UpdateDataTableRecords(typedDS.FTBDocumentRecordSeries,
                new string[] { typedDS.FTBDocumentRecordSeries.SupersededColumn.ColumnName, typedDS.FTBDocumentRecordSeries.NextDispositionChangeColumn.ColumnName },
                new string[] { FormatLiteral(superseded), nextDispositionDT != DateTime.MinValue ? FormatLiteral(nextDispositionDT) : FormatLiteral((string)null) },
                new string[] { typedDS.FTBDocumentRecordSeries.VersionIDColumn.ColumnName },
                new string[] { FormatLiteral(ID) });
            updateTimestamp();
		}

		/// <summary>
		/// Moves the disposition of THIS one document from the previous disposition to another.
		/// Checks that the correct RM/Doc permissions are set.
		/// Also checks that there is still time on the previous disposition and that proper time
		/// as passed for disposition to be accepted.
		/// </summary>

		private void setDisposition(String disposition, MultiSelectOptions option)
		{
			// Check permissions (maybe should check version since it really is where the change is made?)
			if(!fortisType.HasRMPermission(DB,ACL.Permission.Modify))
			{
				OALException oe = new OALException(String.Format(rsMgr.GetText("DispositionNoRMModify"), fortisType.Name));
				// Under OAThrowAll the error is thrown; otherwise it is logged and this version is
				// left unchanged.
				if (option == MultiSelectOptions.OAThrowAll)
				{
					throw oe;
				}
				else
				{
					LogManager.LogError(oe);
					return;
				}
			}
			if(!this.HasPermission(ACL.Permission.Modify))
			{
				OALException oe = new OALException(String.Format(rsMgr.GetText("DispositionNoDocModify"), fortisType.Name));
				if (option == MultiSelectOptions.OAThrowAll)
				{
					throw oe;
				}
				else
				{
					LogManager.LogError(oe);
					return;
				}
			}

			// Fill out the dispositionInfo for the current policy and see when we can look at the next one
            string currentDisposition;
            DateTime currentDispositionDate;
            DateTime currentNextDispositionDate;
            bool currentNextDispositionApprovalRequired;

			bool hasNextDisposition = getNextDisposition(out currentDisposition, out currentDispositionDate, out currentNextDispositionDate, out currentNextDispositionApprovalRequired);
			// Should be able to match what the object already has in its internal data.
			if((disposition == currentDisposition)
                && (currentDispositionDate <= DateTime.UtcNow))
			{
				// The move goes ahead when there is no further stage, or when an approval date has
				// been recorded. Otherwise it is refused with DispositionNoApproval.
				if(!hasNextDisposition || (dispositionChangeApproval != DateTime.MinValue))
				{
                    // Moving to a new stage restarts the cycle. DispositionChanged becomes now,
                    // any approval is cleared, and the next stage's date and approval flag are
                    // stored for the following move.
                    UpdateDataTableRecords(typedDS.FTBDocumentRecordSeries,
                        new string[] { typedDS.FTBDocumentRecordSeries.DispositionColumn.ColumnName,
                            typedDS.FTBDocumentRecordSeries.DispositionChangedColumn.ColumnName,
                            typedDS.FTBDocumentRecordSeries.DispositionChangeApprovalColumn.ColumnName,
                            typedDS.FTBDocumentRecordSeries.NextDispositionChangeColumn.ColumnName,
                            typedDS.FTBDocumentRecordSeries.DispositionChangeApprovalRequiredColumn.ColumnName },
                        new string[] { FormatLiteral(disposition), FormatLiteral(DateTime.UtcNow), FormatLiteral((string)null),
                            FormatLiteral(currentNextDispositionDate), FormatLiteral(currentNextDispositionApprovalRequired) },
                        new string[] { typedDS.FTBDocumentRecordSeries.VersionIDColumn.ColumnName },
                        new string[] { FormatLiteral(ID) });
					// Update the version' timestamp
					updateTimestamp();
					return;
				}
                else
                {
                    OALException oe = new OALException(String.Format(rsMgr.GetText("DispositionNoApproval"), ID));
                    if (option == MultiSelectOptions.OAThrowAll)
                    {
                        throw oe;
                    }
                    else
                    {
                        LogManager.LogError(oe);
                    }
                }
			}
			else
			{
				// The requested stage matches, but its date has not been reached yet.
				if(disposition == currentDisposition)
				{
					OALException oe = new OALException(String.Format(rsMgr.GetText("DispositionDateNotMet"), ID));
					if (option == MultiSelectOptions.OAThrowAll)
					{
						throw oe;
					}
					else
					{
						LogManager.LogError(oe);
					}
				}
				else
				{
					// The requested stage is not the document's current stage; the message
					// includes the current stage.
					OALException oe = new OALException(String.Format(rsMgr.GetText("DispositionInvalid"), ID, currentDisposition));
					if (option == MultiSelectOptions.OAThrowAll)
					{
						throw oe;
					}
					else
					{
						LogManager.LogError(oe);
					}
				}
			}
		}

		public void SetDisposition(Guid[] versionIDs, string disposition, MultiSelectOptions option)
		{
            // Each version is loaded and checked on its own, so under logging options a failure on
            // one does not stop the rest.
            foreach (Guid versionID in versionIDs)
            {
                Document document = DocumentFactory.GetFactory().GetDocument(DB, versionID);
                document.setDisposition(disposition, option);
            }
        }

        public void SetDispositionChangeApproval(Guid[] versionIDs, bool dispositionChangeApproved, MultiSelectOptions option)
        {
			foreach(Guid versionID in versionIDs)
			{
				Document document = DocumentFactory.GetFactory().GetDocument(DB, versionID);
                // Check permissions
                if (!document.fortisType.HasRMPermission(DB, ACL.Permission.Approve))
				{
					OALException oe = new OALException(String.Format(rsMgr.GetText("ApprovalNoRMSetApproval"), document.fortisType.Name));
					if (option == MultiSelectOptions.OAThrowAll)
					{
						throw oe;
					}
					else
					{
						LogManager.LogError(oe);
						continue;
					}
				}

                if (!document.HasPermission(ACL.Permission.Modify))
				{
					OALException oe = new OALException(String.Format(rsMgr.GetText("ApprovalNoDocModify"), versionID));
					if (option == MultiSelectOptions.OAThrowAll)
					{
						throw oe;
					}
					else
					{
						LogManager.LogError(oe);
						continue;
					}
				}

                // Set or clear the approval
                try
                {
                    // Approving stores the current UTC time, and revoking stores NULL;
                    // setDisposition tests this date against MinValue.
                    if (dispositionChangeApproved)
                    {
                    document.UpdateDataTableRecords(typedDS.FTBDocumentRecordSeries,
                        new string[] { typedDS.FTBDocumentRecordSeries.DispositionChangeApprovalColumn.ColumnName },
                        new string[] { FormatLiteral(DateTime.UtcNow) },
                        new string[] { typedDS.FTBDocumentRecordSeries.VersionIDColumn.ColumnName },
                        new string[] { FormatLiteral(versionID) });
                }
                else
                {
                    document.UpdateDataTableRecords(typedDS.FTBDocumentRecordSeries,
                        new string[] { typedDS.FTBDocumentRecordSeries.DispositionChangeApprovalColumn.ColumnName },
                        new string[] { FormatLiteral((string)null) },
                        new string[] { typedDS.FTBDocumentRecordSeries.VersionIDColumn.ColumnName },
                        new string[] { FormatLiteral(versionID) });
                }
                document.UpdateTimestamp();
                }
                catch (Exception e)
                {
                    OALException oe = new OALException(String.Format(rsMgr.GetText("SetApprovalError"), FormatLiteral(versionID)), e);
                    if (option == MultiSelectOptions.OAThrowAll)
                    {
                        throw oe;
                    }
                    else
                    {
                        LogManager.LogError(oe);
                    }
                    // When a version fails, the error is logged and the loop goes on with the next
                    // one unless the option is OAThrowAll.
                    continue;
                }
			}
            }

        public void SetLegalHold(Guid[] documentIDs, bool onLegalHold, MultiSelectOptions option)
		{
            // The legal hold flag is kept on this instance's attributes field and written as 1 or
            // 0 to every version of every listed document.
            attributes = onLegalHold ? 1 : 0;
            foreach (Guid documentID in documentIDs)
            {
                try
                { 
                    Guid typeID = GetID(typedDS.FTBDocument, typedDS.FTBDocument.TypeIDColumn, typedDS.FTBDocument.DocumentIDColumn, FormatLiteral(documentID));
                    // A document ID with no type row is skipped silently, with no error and no
                    // versions changed.
                    if (typeID != Guid.Empty)
                    {
                        FortisType fType = TypeFactory.GetFactory().GetType(DB, typeID);
                        if (!fType.HasRMPermission(DB, ACL.Permission.Modify))
                        {
                            string oeMessage;
                            if (onLegalHold)
                            {
                                oeMessage = string.Format(ObjectBase.rsMgr.GetText("SetLegalHoldTypeError"), fType.Name);
                            }
                            else
                            {
                                oeMessage = string.Format(ObjectBase.rsMgr.GetText("UnSetLegalHoldTypeError"), fType.Name);
                            }
                            OALException oe = new OALException(oeMessage);
                            if (option == MultiSelectOptions.OAThrowAll)
                            {
                                throw oe;
                            }
                            else
                            {
                                LogManager.LogError(oe);
                                // If permission on the type is missing, all versions of that
                                // document are skipped, and the loop goes on to the next document
                                // unless the option is OAThrowAll.
                                continue;
                            }
                        }

                        // Get a list of all versions of this document
                        Guid[] versionIDs = GetVersionIDsInDocument (documentID, false);

                        // Set the legalHold for all of them
                        foreach (Guid versionID in versionIDs)
                        {
                            try
                            {
                                Document document = DocumentFactory.GetFactory().GetDocument(DB, versionID);
                                if (!document.HasPermission(ACL.Permission.Modify))
                                {
                                    string oeMessage;
                                    if (onLegalHold)
                                    {
                                        oeMessage = string.Format(ObjectBase.rsMgr.GetText("SetLegalHoldDocumentError"), versionID);
                                    }
                                    else
                                    {
                                        oeMessage = string.Format(ObjectBase.rsMgr.GetText("UnSetLegalHoldDocumentError"), versionID);
                                    }
                                    OALException oe = new OALException(oeMessage);
                                    if (option == MultiSelectOptions.OAThrowAll)
                                    {
                                        throw oe;
                                    }
                                    else
                                    {
                                        LogManager.LogError(oe);
                                        continue;
                                    }
                                }
                                document.UpdateDataTableRecords(typedDS.FTBDocumentRecordSeries,
                                    new string[] { typedDS.FTBDocumentRecordSeries.AttributesColumn.ColumnName },
                                    new string[] { FormatLiteral(attributes) },
                                    new string[] { typedDS.FTBDocumentRecordSeries.VersionIDColumn.ColumnName },
                                    new string[] { FormatLiteral(versionID) });
                                document.UpdateTimestamp();
                            }
                            catch (Exception e)
                            {
                                string oeMessage;
                                if (onLegalHold)
                                {
                                    oeMessage = String.Format("Error setting legal hold on document version {0}.", FormatLiteral(versionID));
                                }
                                else
                                {
                                    oeMessage = String.Format("Error unsetting legal hold on document version {0}.", FormatLiteral(versionID));
                                }
                                OALException oe = new OALException(oeMessage, e);
                                if (option == MultiSelectOptions.OAThrowAll)
                                {
                                    throw oe;
                                }
                                else
                                {
                                    LogManager.LogError(oe);
                                }
                                // A failure on one version is logged and the loop goes on, so a
                                // document can end with some versions held and some not.
                                continue;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    string oeMessage;
                    if (onLegalHold)
                    {
                        oeMessage = String.Format("Error setting legal hold on all documents with DocumentID {0}.", FormatLiteral(documentID));
                    }
                    else
                    {
                        oeMessage = String.Format("Error unsetting legal hold on all documents with DocumentID {0}.", FormatLiteral(documentID));
                    }
                    OALException oe = new OALException(oeMessage, e);
                    if (option == MultiSelectOptions.OAThrowAll)
                    {
                        throw oe;
                    }
                    else
                    {
                        LogManager.LogError(oe);
                    }
                    continue;
                }
            }
        }

        public void UpdateFolderLocation(Guid fldID, bool moveFile, MultiSelectOptions failureOption, ArrayList copiedFiles)
		{
			// The flag records whether the caller passed a null list. Copied files are cleaned up
			// here only in that case; a caller that supplies a list does its own cleanup.
			bool createdCopiedFileList = false;
			try {
				if (Container.IsClosed)
					throw new OALException(string.Format(ObjectBase.rsMgr.GetText("NoClosedFolderMove"), Container.Name));

				// Check permissions
				TestDocumentModify();

                if (copiedFiles == null)
                {
                    createdCopiedFileList = true;
                }
                else
                {
                    createdCopiedFileList = false;
                }

                // The container field is replaced by the target folder before the Add permission
                // check. Container.IsClosed above still sees the source folder.
                container = FolderFactory.GetFactory().GetFolder(DB, fldID);
                if (!container.HasPermission(ACL.Permission.Add))
                    throw new OALException(rsMgr.GetText("NoFldrConAddPerm"));

				// This will reload the docs version info
				typedDS.FTBDocumentVersion.Clear();

                DocumentDS.FTBDocumentRow newDocRow = typedDS.FTBDocument.AddFTBDocumentRow(documentID, TypeID, versionID,
                    originalOwnerID, captureTemplate, containerID, ObjectName);
                // AcceptChanges first marks the row as unchanged. Setting FolderID afterwards then
                // makes FolderID the only modified value, so only the folder moves in the update.
                typedDS.FTBDocument.AcceptChanges();
                newDocRow.FolderID = fldID;
                UpdateDataTableRecords(new DataTable[] { typedDS.FTBDocument }, new string[] { typedDS.FTBDocument.TableName },
                    new DataColumn[] { typedDS.FTBDocument.FolderIDColumn }, new DataColumn[] { typedDS.FTBDocument.DocumentIDColumn });

                Guid[] versionIDs = GetVersionIDsInDocument(documentID);
                foreach (Guid verID in versionIDs)
                {
                    if (moveFile)
                    {
                        // Each version's files move to the target folder's archival storage, and
                        // the same failureOption and copiedFiles list are shared across versions.
                        page.UpdateStorageLocation(verID, container.ArchivalStorageID, failureOption, copiedFiles);
                    }

                    // Update the timestamp
                    UpdateDataTableRecords(typedDS.FTBDocumentVersion, new string[] { typedDS.FTBDocumentVersion.DateModifiedColumn.ColumnName },
                        new string[] { FormatLiteral(DateTime.UtcNow) }, new string[] { typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName },
                        new string[] { FormatLiteral(verID) });
                }
			} catch {
				// On failure, DeleteCopiedFiles is called with true as the error path before the
				// exception is rethrown unchanged.
				if (createdCopiedFileList)
					page.DeleteCopiedFiles(true, copiedFiles);

				throw;
			}
			// On success the same cleanup runs with false, the non-error path.
			if (createdCopiedFileList)
				page.DeleteCopiedFiles(false, copiedFiles);
		}

		// Move the whole document but only one version is updated as a part of this object instance.
		public void UpdateStorageLocation(Guid storageID, MultiSelectOptions failureOption, ArrayList copiedFiles)
		{
			// Since we are loading the document we need to get it
			TestDocumentModify();
			// Only this instance's version is moved, not every version of the document.
			page.UpdateStorageLocation(ID, storageID, failureOption, copiedFiles);
            UpdateDataTableRecords(typedDS.FTBDocumentVersion, new string[] { typedDS.FTBDocumentVersion.DateModifiedColumn.ColumnName },
                new string[] { FormatLiteral(DateTime.UtcNow) }, new string[] { typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName },
                new string[] { FormatLiteral(ID) });
		}

		public void DeleteCopiedFiles(bool isError, ArrayList copiedFiles)
		{
			page.DeleteCopiedFiles(isError, copiedFiles);
		}

		// Update the timestamp (or some other field) to trigger a document update event
		private void updateTimestamp()
		{
            // The Master column is set to its own value. The data stays the same, but the row is
            // written and a document update is triggered.
            UpdateDataTableRecords(typedDS.FTBDocumentVersion, new string[] { typedDS.FTBDocumentVersion.MasterColumn.ColumnName },
                new string[] { FormatColumnname(typedDS.FTBDocumentVersion.MasterColumn.ColumnName) },
                new string[] { typedDS.FTBDocumentVersion.VersionIDColumn.ColumnName },
                new string[] { FormatLiteral(versionID) });
		}
	}
}
