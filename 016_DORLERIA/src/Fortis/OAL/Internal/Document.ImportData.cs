/*
 * Imports documents with their index data from a CSV or XML data file, and prepares file lists for
 * other kinds of import. iddXML and iddCSV turn each record into field values, field group rows
 * and file paths, resolve relative paths against the data file's folder, and pass the record to
 * importDocumentsAndData. That method decrypts, copies and converts the files, then creates the
 * document and its pages inside one transaction. A failing record is logged and the loop moves on;
 * after the loop, cleanupIDD runs and a summary exception is raised if any record failed. Import
 * checks and decrypts a plain file list before handing it to importDocuments, the extract methods
 * expand email message files into their parts, and ProcessFileSeparation groups files by the
 * chosen page separation mode.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Text;
using System.Transactions;
using System.Xml.Serialization;
using Microsoft.Win32;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;
using CaptureSource = DORLERIA.FortisBlue.Server.DataContracts.CaptureSource;
using StorageType = DORLERIA.FortisBlue.DataContracts.StorageType;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Summary description for Document.
	/// </summary>
	public partial class Document : TypedObjectBase
	{
        #region ImportDataAndDocs thread methods

        /// <summary>
        /// Imports one document per DOCUMENT element of the XML data file and returns how many were
        /// created. A record that fails is logged and skipped; the failure surfaces only as the
        /// summary exception thrown from the finally block.
        /// </summary>
        private int iddXML(object settings)
		{
            List<Guid> idList = new List<Guid>();  //for logging ids of created records

            bool errorOccurred = false;
			int importCount = 0;  
			int documentsProcessedSinceGC = 0;	//Garbage Colector control
			
			int lineNumber = 0;
			string name;
			string description;
			object[] fieldData;
			FieldGroupData[] fieldGroupData;
			string[] documentFiles;
            ImportDataAndDocsInfo info = ((ImportDDSettings)settings).importDDInfo;

			FORTISBLUE_IMPORT fieldDataFromXML;

			List<string> extractedFiles = new List<string>();

			try {
				// The whole data file is deserialized before any document is created, so a
				// malformed XML file fails the run before anything is imported.
				using(FileStream fs = new FileStream(info.DataFile,FileMode.Open)) {
					XmlSerializer serializer = new XmlSerializer(typeof(FORTISBLUE_IMPORT));
					fieldDataFromXML = (FORTISBLUE_IMPORT)serializer.Deserialize(fs);
				};

				// Field values are collected in the type's field order, which is the order
				// indexNewDocument receives them in.
				Field[] fields = (Field[])FortisTYPE.AllFields.ToArray(typeof(Field));
				FieldGroup[] fieldGroups = (FieldGroup[])FortisTYPE.AllFieldGroups.ToArray(typeof(FieldGroup));
				PageTemplate[] pageTemplates = null;
				// OCR page templates are loaded once for the whole run, and only when a capture
				// template was chosen; otherwise a null value skips the OCR step later.
				if(info.CaptureTemplateId != Guid.Empty) {
					CaptureTemplate lookupTemplate = new CaptureTemplate(this.DB);
					pageTemplates = lookupTemplate.GetCaptureTemplate(info.CaptureTemplateId).PageTemplates;
				}

				// lineNumber counts DOCUMENT elements from 1, so error messages point to the
				// record's position in the file.
				foreach(FORTISBLUE_IMPORTDOCUMENT fieldDataInXML in fieldDataFromXML.DOCUMENT) {
					fieldGroupData=null;
					lineNumber++;
					name  = fieldDataInXML.name;
					description = fieldDataInXML.description;
					documentFiles = fieldDataInXML.FILE;
					// The first file of the record supplies the name when the name is blank or a
					// token such as [BaseFilename].
					name = getDocumentNameDynamic(name, documentFiles[0]);

					fieldData = new Object[fields.Length];
					for(int i=0; i<fields.Length;i++) {
						// Each type field is looked up by name in the record, so the element order
						// in the XML does not matter.
						fieldData[i] = getFieldDataFromXML(fieldDataInXML.FIELDDATA, fields[i].Name);
					}

					fieldGroupData = new FieldGroupData[fieldGroups.Length];
					for(int fgCount=0; fgCount<fieldGroups.Length;fgCount++) {
						fieldGroupData[fgCount] = new FieldGroupData();
						fieldGroupData[fgCount].Name = fieldGroups[fgCount].Name;
						fieldGroupData[fgCount].FieldData=getFieldGroupDataFromXML(fieldDataInXML.FIELDGROUPDATA, fieldGroups[fgCount]);
					}


					//if the input files are relative to the data files XML
					string dataFileFolder = Path.GetDirectoryName(info.DataFile);
					// A path that does not exist as written and is not rooted is treated as
					// relative to the data file's folder. For example, "scans\a.tif" next to
					// "D:\in\data.xml" becomes "D:\in\scans\a.tif".
					for(int i=0; i < documentFiles.Length; i++) {
						if(!File.Exists(documentFiles[i]) && !Path.IsPathRooted(documentFiles[i]))
						{
							documentFiles[i] = dataFileFolder + @"\" + documentFiles[i];
						}
					}

					try {
						// Creates the document with its pages; any exception it raises already
						// carries the record number.
						Guid id = importDocumentsAndData(name, description, fieldData, fieldGroupData, documentFiles, info.UseDataForSystemEnteredFields, info.TypeID, lineNumber, pageTemplates, info.DecryptPassword);
						// Only files of records that imported successfully are collected, so a
						// failed record's source files are never handed to cleanup for deletion.
						extractedFiles.AddRange(documentFiles);
						importCount++;
                        idList.Add(id);
						documentsProcessedSinceGC++;
						// The counter is reset after a forced collection, so the collection runs
						// on every 2001st successful import.
						if(documentsProcessedSinceGC > 2000) {
							documentsProcessedSinceGC = 0;
							GC.Collect();
						}
					}
					catch(Exception ex) {
						// Catching per record lets the rest of the file import; errorOccurred
						// decides the outcome in the finally block.
						logImportThreadException(((ImportDDSettings)settings).threadGuid, ex);
						errorOccurred = true;
					}
				}
			}
			catch(FileNotFoundException ex) {
				// A missing data file is rethrown as OALSafeException with only the message text.
				logImportThreadException(((ImportDDSettings)settings).threadGuid, ex);
				throw new OALSafeException(ex.Message);
			}
			catch(Exception ex) {
				logImportThreadException(((ImportDDSettings)settings).threadGuid, ex);
				throw;
			}
			finally {
                // When any record failed, cleanupIDD is told so and no source files are deleted.
                // The exception thrown here ends the method, so the completion log call and the
                // return below run only when every record succeeded.
                if(errorOccurred) {
                    cleanupIDD(info, null, true);
                    throw new DataImportException(string.Format(rsMgr.GetText("MultiDocDataImportSummaryError"), importCount), importCount);
                }
				else {
					// Source files are passed for deletion only when the settings ask for it; null
					// tells cleanupIDD to keep them.
					cleanupIDD(info, info.DeleteDocumentFiles ? extractedFiles.ToArray() : null, false);
				}
                logImportThreadCompletion(((ImportDDSettings)settings).threadGuid, idList.ToArray());
			}
            return idList.Count;
		}

		/// <summary>
		/// Imports one document per non-blank line of a CSV data file, with the same per-record
		/// error handling and cleanup as iddXML. The expected line layout is: name, description,
		/// one value per type field, field group values, and a final column listing the document
		/// files separated by '|'.
		/// </summary>
		private int iddCSV(object settings)
		{
            List<Guid> idList = new List<Guid>();  //for logging ids of created records

            bool errorOccurred = false;			
			int importCount = 0;  
			int documentsProcessedSinceGC = 0;	//Garbage Colector control
			
			int lineNumber = 0;
			string name;
			string description;
			object[] fieldData;
			int fieldDataCount;
			FieldGroupData[] fieldGroupData;
			string documents;
			string[] documentFiles;
            ImportDataAndDocsInfo info = ((ImportDDSettings)settings).importDDInfo;

			List<string> extractedFiles = new List<string>();

			try {
				PageTemplate[] pageTemplates = null;
				if(info.CaptureTemplateId != Guid.Empty) {
					CaptureTemplate lookupTemplate = new CaptureTemplate(this.DB);
					pageTemplates = lookupTemplate.GetCaptureTemplate(info.CaptureTemplateId).PageTemplates;
				}

				// The true argument lets a byte order mark override the system default encoding.
				using(StreamReader file = new StreamReader(info.DataFile, Encoding.Default,true)) {
					string data;

					while((data = file.ReadLine())!=null) {
						++lineNumber;
						// Blank lines are skipped after lineNumber is incremented, so reported
						// line numbers still match the physical lines of the file.
						if(data.Trim().Length == 0) {
							continue;
						}

						// splitLine takes everything after the last comma as the document list, so
						// the file column must come last on every line.
						string[] splitData = splitLine(data, ',', '"', out documents);
						getNameAndDescription(splitData, out name, out description);
						// Index 0 is the name and index 1 is the description, so field values
						// start at 2.
						int fieldDataStartIndex = 2;
						fieldDataCount = getFieldData(splitData, fieldDataStartIndex, out fieldData);
						// Field group values start right after the fields the line actually
						// supplied. For example, a 6-value line and a type with 5 fields gives 4
						// field values (indexes 2 to 5) and no group data.
						fieldDataStartIndex += fieldDataCount;
						getFieldGroupData(splitData, fieldDataStartIndex, out fieldGroupData);
						getDocments(documents, out documentFiles);
						// A line with no files passes an empty path, so a blank name resolves to
						// an empty name.
						name = getDocumentNameDynamic(name, documentFiles.Length > 0 ? documentFiles[0] : "");

						//if the input files are relative to the data files CSV
						string dataFileFolder = Path.GetDirectoryName(info.DataFile);
						for(int i=0; i < documentFiles.Length; i++) {
							if(!File.Exists(documentFiles[i]) && !Path.IsPathRooted(documentFiles[i]))
							{
								documentFiles[i] = dataFileFolder + @"\" + documentFiles[i];
							}
						}

						try {
							Guid id = importDocumentsAndData(name, description, fieldData, fieldGroupData, documentFiles, info.UseDataForSystemEnteredFields, info.TypeID, lineNumber, pageTemplates, info.DecryptPassword);
							extractedFiles.AddRange(documentFiles);
							importCount++;
                            idList.Add(id);

							documentsProcessedSinceGC++;
							if(documentsProcessedSinceGC > 2000) {
								documentsProcessedSinceGC = 0;
								GC.Collect();
							}
						}
						catch(Exception ex) {
							logImportThreadException(((ImportDDSettings)settings).threadGuid, ex);
							errorOccurred = true;
						}
					}
				}
			}
			catch(FileNotFoundException ex) {
				logImportThreadException(((ImportDDSettings)settings).threadGuid, ex);
				throw new OALSafeException(ex.Message);
			}
			catch(Exception ex) {
				logImportThreadException(((ImportDDSettings)settings).threadGuid, ex);
				throw;
			}
			finally {
				if(errorOccurred) {
                    cleanupIDD(info, null, true); 
                    // The summary message reports how many records were imported before the
                    // failures stopped the run from being clean.
                    throw new OALSafeException(string.Format(rsMgr.GetText("MultiDocDataImportSummaryError"), importCount));
				}
				else {
					cleanupIDD(info, info.DeleteDocumentFiles ? extractedFiles.ToArray() : null, false);
				}
                logImportThreadCompletion(((ImportDDSettings)settings).threadGuid, idList.ToArray());
			}
            return idList.Count;
		}

 

		/// <summary>
		/// Create a document along with indexing data field data. This method is used only during the Import Documents with Data migration
		/// tool. If there is an exception thrown, it wraps the exception with the affected line number.
		/// </summary>
		private Guid importDocumentsAndData(string name, string description, object[] fieldData, 
																	FieldGroupData[] fieldGroupData, string[] documentFiles, bool overrideSEData, 
			Guid typeID, int lineNumber, PageTemplate[] pageTemplates, string decryptPassword)
		{
			// info stays null until the files are copied, which tells the catch and finally blocks
			// whether there are page files or temp folders to remove.
			FileImportInfo[] info = null;
			var decryptedFiles = new List<string>();
			try {

				string filename = setupNameAndReturnPathForIndexing(name);

				string folderPath = getFolderPathAndSetStorageID();

				var filesToProcess = new List<string>();
				for(int documentCount=0; documentCount < documentFiles.Length; documentCount++) {
					var decryptedFilePath = documentFiles[documentCount];

					// The extension is taken from the lowercased path, so ".FBENC" matches too.
					// Without a password, encrypted files are passed on as they are.
					if(!string.IsNullOrEmpty(decryptPassword) && Path.GetExtension(decryptedFilePath.ToLower()) == ".fbenc") {
						string newFileNamePath = string.Empty;
						if(AesEncryption.DecryptFile_Aes(decryptedFilePath, out newFileNamePath, decryptPassword, true)) {
							decryptedFilePath = newFileNamePath;
							// Decrypted copies are recorded so the finally block can delete them
							// whether or not the import succeeds.
							decryptedFiles.Add(newFileNamePath);
						}
						else {
							// A wrong password stops this record before anything is copied or
							// written to the database.
							throw new OALSafeException(string.Format("Filename: {0} failed to decrypt, check password.", decryptedFilePath));
						}
					}

					filesToProcess.Add(decryptedFilePath);
				}

				//this will convert all mag files...
				info = copyFilesLocalConvertMagsGetPageCount(null, filesToProcess.ToArray(), folderPath, false, typeID);

				// The document row, its pages and the system-entered field updates commit
				// together; leaving the scope without Complete rolls them back.
				using (var ts = new TransactionScope(scopeOption, options))
				{
					// The document is created first because the pages added below attach to it.
					Guid id = indexNewDocument(description, filename, fieldData, fieldGroupData, overrideSEData, GetFilePaths());

					foreach (FileImportInfo currentImportInfo in info)
					{
						foreach (PageFileInfo currentFileInfo in currentImportInfo.pageFileInfoArray)
						{
							// Every page of every converted file is added in the order returned by
							// the copy step.
							addFilePages(currentFileInfo, currentImportInfo.originalFilename, StorageType.FILESYSTEM, null,
								currentImportInfo.captureSource, true);
						}
					}

					//now that the pages are added, we update the system entered fields according to the settings
					int retVal = UpdateSystemEnteredFields(FortisTYPE, this.versionID, false, true, true, null);
					int[] retVals = UpdateSystemEnteredFieldGroupFields(FortisTYPE, this.ObjectIDColumn, this.versionID, false, true, true);

					// A -1 result from the field update or from any field group update is logged
					// without aborting the import; the group results are checked only when the
					// field update did not fail.
					if (retVal == -1)
					{
						LogManager.LogError(rsMgr.GetText("UpdateSystemEnteredFieldsError"));
					}
					else
					{
						//we still need to make sure there is one defined SE field
						foreach (int retVal1 in retVals)
						{
							if (retVal1 == -1)
							{
								LogManager.LogError(rsMgr.GetText("UpdateSystemEnteredFieldsError"));
							}
						}
					}

					updatePageCount(false);
					// OCR with the capture template runs on a freshly loaded copy of the document,
					// and an OCR failure is only logged so it cannot roll back the import.
					if (pageTemplates != null)
					{
						try
						{
							Document tempDoc = DocumentFactory.GetFactory().GetDocument(DB, id);
							tempDoc.Update(tempDoc.DocumentCaptureTemplateOCRRun(pageTemplates, true, null), true, true);
						}
						catch (Exception iEx)
						{
							LogManager.LogError(iEx);
						}
					}
					ts.Complete();
					return id;
				}
			}
			catch(Exception ex) {
				// Page files already copied for this record are deleted so a rolled-back record
				// leaves no orphaned files; failures while deleting are swallowed.
				try {
					if(info != null) {
						foreach(FileImportInfo fileInfo in info)
						{
							foreach (PageFileInfo pageFileInfo in fileInfo.pageFileInfoArray)
							{
								File.Delete(pageFileInfo.docPath);
							}
						}
					}	
				}
				catch { }
				finally {
					// The throw sits in finally, so it runs even when deleting the page files
					// fails. It wraps the original exception with the record number.
					throw new OALSafeException(string.Format(rsMgr.GetText("MultiDocDataImportError"), lineNumber), ex);
				}
			}
			finally
			{
				// Runs on success and on failure: removes the temp folders the copy step created
				// and the decrypted copies. A failure here throws from finally, which replaces
				// both the returned id and any exception already in flight.
				try
				{
					if (info != null)
					{
						foreach (var i in info)
						{
							if ((i.tempStorageLocation != null) && (i.tempStorageLocation != "") && Directory.Exists(i.tempStorageLocation))
							{
								Directory.Delete(i.tempStorageLocation, true);
							}
						}
					}
					foreach (var d in decryptedFiles)
					{
						tryDelete(d);
					}
				}
				catch (Exception ex)
				{
					//Throw something so we log it but don't bother processing the rest of the import
					throw new OALSafeException(string.Format(rsMgr.GetText("ImportDataCleanupFailure"), lineNumber), ex);
				}
			}
		}

		/// <summary>
		/// Loads the type through this object's TypeID and returns its Fulltext flag.
		/// </summary>
		private bool isFullTextDocType(Guid typeID)
		{
			FortisType fTyp = TypeFactory.GetFactory().GetType(this.DB, this.TypeID);
			return fTyp.Fulltext;
		}
		/// <summary>
		/// Separate the data from the document
		/// </summary>
		private void getNameAndDescription(string[] splitData, out string name, out string description)
		{
			// Missing columns give empty strings rather than errors, so a line with only a name
			// still imports.
			name = (splitData.Length > 0)? splitData[0] : "";
			description = (splitData.Length > 1)? splitData[1] : "";
		}/// <summary>
		/// Separate the data from the document
		/// </summary>
		private int getFieldData(string[] splitData, int fieldDataStartIndex, out object[] fieldData)
		{
			// Assigns column values to the type's fields by position and returns how many were
			// actually present; fields beyond the end of the line get "".
			int dataFieldsSpecified = 0;
			ArrayList allFields = fortisType.AllFields;
			fieldData = new object[allFields.Count];
			for(int i=0; i < allFields.Count; i++)
			{
				if(splitData.Length > fieldDataStartIndex+i)
				{
					fieldData[i] = splitData[fieldDataStartIndex+i];
					dataFieldsSpecified++;
				} else {
					fieldData[i] = "";
				}
			}
			return dataFieldsSpecified;
		}

		/// <summary>
		/// Separate the data from the document
		/// </summary>
		private void getFieldGroupData(string[] splitData, int fieldDataStartIndex, out FieldGroupData[] fieldGroupData)
		{
			// Splits the remaining columns into rows for each field group in type order. The row
			// signal that splitLine inserts for '|' separates rows of one group. When the columns
			// run out early, the method returns and leaves the later groups with only their name
			// set.
			if(splitData.Length <= fieldDataStartIndex) {
				fieldGroupData=null;
			}
			else{
				ArrayList allFieldGroups = fortisType.AllFieldGroups;
				fieldGroupData = new FieldGroupData[allFieldGroups.Count];

				int currentIndex = fieldDataStartIndex;

				for(int fieldGroupCount=0; fieldGroupCount < allFieldGroups.Count; fieldGroupCount++)
				{
					FieldGroup fieldGroup = ((FieldGroup)allFieldGroups[fieldGroupCount]);
					fieldGroupData[fieldGroupCount] = new FieldGroupData();
					fieldGroupData[fieldGroupCount].Name = fieldGroup.Name;

					//first, removing the trailing 'new row signals' so we can determine how many
					//rows will we have
					int beginingOfData = currentIndex;
					// First pass counts rows without storing anything. Example: a 2-field group
					// with columns a, b, SIGNAL, c, d, e gives two rows and stops at e, which then
					// belongs to the next group.
					int rowCount=1;
					// A group whose scanned values are all empty keeps a null FieldData. Its
					// columns stay consumed, because currentIndex is not reset before the
					// continue.
					bool atLeastOneNonNull = false;
					while(true)
					{
						for(int count=0; count < fieldGroup.Fields.Length; count++) {
							if(splitData.Length <= currentIndex) {
								break;
							}
							if(splitData[currentIndex].Equals(fieldGroupRowSignal)) {
								break;
							}
							if(splitData[currentIndex]!=null && splitData[currentIndex]!="")
								atLeastOneNonNull=true;
							currentIndex++;
						}
						if(splitData.Length <= currentIndex) {
							break;
						}
						// Reading stops at the first column that is not a row signal after a row's
						// values, which is where the next group begins.
						if(!splitData[currentIndex].Equals(fieldGroupRowSignal))
							break;
						else
						{
							currentIndex++;
							rowCount++;
						}
					}

					//we don't import empty fieldgroupdata
					if(!atLeastOneNonNull)
						continue;

					//retreating to the beggining and populating objects
					currentIndex = beginingOfData;
					// Second pass re-reads the same span and stores one object array per counted
					// row.
					fieldGroupData[fieldGroupCount].FieldData = new object[rowCount][];

					for(int rowNbr=0; rowNbr < rowCount; rowNbr++) 
					{
						((object[][])fieldGroupData[fieldGroupCount].FieldData)[rowNbr] = new object[fieldGroup.Fields.Length];
						for(int nameCount=0; nameCount < fieldGroup.Fields.Length; nameCount++) 
						{
							if(splitData.Length > currentIndex) {
								// A row shorter than the group leaves its remaining entries null;
								// the signal is consumed below.
								if(splitData[currentIndex].Equals(fieldGroupRowSignal))
									break;
								((object[][])fieldGroupData[fieldGroupCount].FieldData)[rowNbr][nameCount] = splitData[currentIndex];
								currentIndex++;
							}
							else {
								//there's no more data
								return;
							}
						}
						if(splitData.Length > currentIndex && splitData[currentIndex].Equals(fieldGroupRowSignal))
							currentIndex++;
					}

					// When the columns are used up, the remaining groups are left with only their
					// name.
					if(splitData.Length <= currentIndex) {
						//there's no more data
						return;
					}
				}
			}
		}

		/// <summary>
		/// Separate the data from the document
		/// </summary>
		private void getDocments(string documentList, out string[] documentFiles)
		{
			// An empty list gives no files; otherwise '|' separates the paths, which are not
			// trimmed or checked here.
			if(documentList=="") {
				documentFiles = new string[0];
			} else {
				documentFiles = documentList.Split('|');
			}
		}

		/// <summary>
		/// Splits a line into an array of values. 
		/// </summary>
		/// <param name="input">the input string</param>
		/// <param name="colDelimiter">the delimiter of columns</param>
		/// <param name="textQualifier">the character(s) that will qualify the values</param>
		/// <param name="documents">the extracted items (support for malformed input)</param>
		/// <returns>the value list</returns>
		private string[] splitLine(string input, char colDelimiter, char textQualifier, out string documents)
		{
			// Splits a CSV line on the delimiter, honoring quoted values and doubled quotes, and
			// turns each unquoted '|' into the field group row signal. For example,
			// Inv1,Desc,A,"B,C",x|y,"f1.tif|f2.tif" gives documents f1.tif|f2.tif and values Inv1,
			// Desc, A, B,C, x, signal, y.
			if (input != null)
			{
				ArrayList valueList = new ArrayList();

				bool openQualifer = false;
				bool skipNextQualifier = false;
				StringBuilder sb = new StringBuilder();

				// The text after the last delimiter is split off first as the document list, so
				// its '|' separators are not turned into row signals. A line without any delimiter
				// has no documents and is parsed whole.
				int idx = input.LastIndexOf(colDelimiter);
				char[] inputChars;
				if (idx == -1)
				{
					documents = "";
					inputChars = input.ToCharArray();
				}
				else
				{
					// One surrounding qualifier is stripped from each end of the document list.
					documents = input.Substring(idx + 1);
					if (documents.Length > 0)
					{
						//Remove start end the end qualifier characters.
						if (documents[0] == textQualifier)
						{
							documents = documents.Substring(1);
						}
						if ((documents.Length > 0) && (documents[documents.Length - 1] == textQualifier))
						{
							documents = documents.Substring(0, documents.Length - 1);
						}
					}

					inputChars = input.Substring(0, idx).ToCharArray();
				}
				//first pass will post fixed output
				for (int c = 0; c < inputChars.Length; c++)
				{
					if (inputChars[c] == textQualifier)
					{
						if (openQualifer)
						{
							// Inside a quoted value, a doubled qualifier stands for one literal
							// qualifier; a single one closes the value.
							if (skipNextQualifier)
							{
								sb.Append(inputChars[c]);
								skipNextQualifier = false;
							}
							else
							{
								//Look one ahead to see if this is the end qualifier...if its not we'll skip the next one 
								//and remain in the open qualifying mode. 
								if ((c + 1 >= inputChars.Length) || (inputChars[c + 1] == textQualifier))
								{
									// A qualifier at the very end also lands here; qualifier mode
									// stays open, but the loop ends and the value is still added
									// below.
									skipNextQualifier = true;
								}
								else
								{
									openQualifer = false;
								}
							}
						}
						else
						{
							openQualifer = true;
						}
					}
					else if (inputChars[c] == colDelimiter)
					{
						// Delimiters inside quotes are kept as text; outside quotes they end the
						// value, which is trimmed.
						if (openQualifer)
						{
							sb.Append(inputChars[c]);
						}
						else
						{
							valueList.Add(sb.ToString().Trim());
							sb.Length = 0;
						}
					}
                    else if (inputChars[c] == '|')
                    {
                        // An unquoted '|' ends any pending value and adds the row signal, so "x|y"
                        // becomes x, signal, y. A '|' that directly follows a delimiter adds no
                        // empty value.
                        if (openQualifer)
                        {
                            sb.Append(inputChars[c]);
                        }
                        else
                        {
                            if (sb.Length > 0)
                            {
                                valueList.Add(sb.ToString().Trim());
                                sb.Length = 0;
                            }
                            valueList.Add(fieldGroupRowSignal);
                        }
                    }
					else
					{
						sb.Append(inputChars[c]);
					}
				}
				// The last value is always added, even when empty, so a line ending in a delimiter
				// yields a trailing "".
				valueList.Add(sb.ToString().Trim());

				return (string[])valueList.ToArray(typeof(string));
			}

			// A null line gives a null array and an empty document list.
			documents = "";
			return null;
		}

		#endregion /* ImportDataAndDocs thread methods */

		/// <summary>
		/// Import documents with some information for the indexing data.
		/// </summary>
		/// <param name="importInfo">The containing important information</param>
		/// <param name="fileInfo">The file paths of the documents to upload</param>
		/// <returns>returns a list of all successfully imported documents</returns>
		public Guid[] Import(ImportInfo importInfo, string[] fileInfo)
		{
			// Empty paths are refused before anything is decrypted or copied.
			if(importInfo==null || fileInfo==null || fileInfo.Length==0) {
				throw new OALException(rsMgr.GetText("InvalidParameters"));
			}

			//verfy each file
			for(int i=0; i < fileInfo.Length; i++) {
				if(fileInfo[i]=="") {
					throw new OALSafeException(rsMgr.GetText("ImportFileNotValid"));
				}
			}

            // Every .fbenc file is attempted before failing, so the exception lists all files that
            // could not be decrypted; decrypted paths replace the originals in the caller's array.
            if(!string.IsNullOrEmpty(importInfo.DecryptPassword)) {
                bool fail = false;
                List<string> failFiles = new List<string>();

                for(int j = 0; j < fileInfo.Length; j++) {
                    string newFileNamePath = string.Empty;
                    if(System.IO.Path.GetExtension(fileInfo[j]).ToLower() == ".fbenc") {
                        if(AesEncryption.DecryptFile_Aes(fileInfo[j], out newFileNamePath, importInfo.DecryptPassword, false)) {
                            fileInfo[j] = newFileNamePath;
                        }
                        else {
                            failFiles.Add(Path.GetFileName(fileInfo[j]));
                            fileInfo[j] = String.Empty;
                            fail = true;
                        }
                    }
                }

                if(fail) {
                    string failFileList = string.Join(", ", failFiles.ToArray());
                    throw new OALSafeException(string.Format("Error Decrypting '{0}' ", failFileList));
                }
            }


			bool filesInDatabase = false;
			FileImportInfo[]  info;
			// Only the first path decides the mode. Rooted, mapped or UNC paths are read from disk
			// by path; any other form goes through page.GetFileBitsInfo and is marked as coming
			// from the database.
			if(isUNC_Or_MappedPath(fileInfo[0])) 
			{
				filesInDatabase=false;
				info = new FileImportInfo[fileInfo.Length];
				for(int i=0; i < fileInfo.Length; i++) {
					if(!isUNC_Or_MappedPath(fileInfo[0]))	//Check first one to see if mappled or UNC
						throw new OALException(rsMgr.GetText("InvalidParameters"));

					info[i] = new FileImportInfo();
					info[i].fullPathname = fileInfo[i];
					info[i].originalFilename = Path.GetFileName(fileInfo[i]);
					// Every file imported by path is tagged with the same capture source and the
					// import's type.
					info[i].captureSource=CaptureSource.DragAndDropDataCapture;  //catch all for IDD
					info[i].typeID = importInfo.TypeID;  
				}
			}
			else 
			{
				filesInDatabase=true;
				info = page.GetFileBitsInfo(fileInfo);
			}

			setupCaptureBaseItems(importInfo);
			int numDocs;
			// The document count from importDocumentsThread is discarded; callers get the created
			// ids.
			return importDocumentsThread(importInfo, info, getFolderPathAndSetStorageID(), filesInDatabase, out numDocs);
		}

		/// <summary>
		/// Expands each .msg file that parses as an email into its extracted messages followed by
		/// its attachments, inserted right after it. Both go into the message file's folder.
		/// Inserted entries are visited later in the same loop, so nested messages are expanded
		/// too; a file that cannot be parsed is kept as it is.
		/// </summary>
		public FileImportInfo[] extractAttachments(FileImportInfo[] fileInfo, List<string> extractedFiles = null) {
			List<FileImportInfo> _fileInfo = new List<FileImportInfo>(fileInfo);

			for(int i=0; i < _fileInfo.Count; i++) {
				if(_fileInfo[i].fullPathname.ToLower().EndsWith(".msg")) {
					FileMetaData info;
					try {
						info = new FileMetaData(_fileInfo[i].fullPathname, null);
					}
					catch {
						info = null;
					}

					if(info != null && info.IsEmail) {
						List<String> newFilePaths;
						newFilePaths = info.ExtractAttachments(Path.GetDirectoryName(_fileInfo[i].fullPathname));
						// Inserting in reverse at i+1 keeps the extracted files in their returned
						// order.
						for(int j=newFilePaths.Count-1; j > -1; j--) {
							_fileInfo.Insert(i+1, new FileImportInfo(){fullPathname = newFilePaths[j], originalFilename = Path.GetFileName(newFilePaths[j]), captureSource = CaptureSource.DragAndDropDataCapture, typeID = _fileInfo[i].typeID});
						}

						List<String> emailFilePaths = info.ExtractMessages(Path.GetDirectoryName(_fileInfo[i].fullPathname));
						for(int j=emailFilePaths.Count-1; j > -1; j--) {
							_fileInfo.Insert(i+1, new FileImportInfo(){fullPathname = emailFilePaths[j], originalFilename = Path.GetFileName(emailFilePaths[j]), captureSource = CaptureSource.DragAndDropDataCapture, typeID = _fileInfo[i].typeID});
						}
					}
				}
			}

			_fileInfo.TrimExcess();
			return _fileInfo.ToArray();
		}

		/// <summary>
		/// Path-only variant of the same expansion, with the same ordering and nested handling.
		/// </summary>
		public string[] extractAttachments(string[] fileInfo, List<string> extractedFiles = null) {
			List<string> filePaths = new List<string>(fileInfo);

			for(int i=0; i < filePaths.Count; i++) {
				if(filePaths[i].ToLower().EndsWith(".msg")) {
					FileMetaData info;
					try {
						info = new FileMetaData(filePaths[i], null);
					}
					catch {
						info = null;
					}

					if(info != null && info.IsEmail) {
						List<String> newFilePaths;
						newFilePaths = info.ExtractAttachments(Path.GetDirectoryName(filePaths[i]));
						for(int j=newFilePaths.Count-1; j > -1; j--) {
							filePaths.Insert(i+1, newFilePaths[j]);
						}

						List<String> emailFilePaths = info.ExtractMessages(Path.GetDirectoryName(filePaths[i]));
						for(int j=emailFilePaths.Count-1; j > -1; j--) {
							filePaths.Insert(i+1, emailFilePaths[j]);
						}
					}
				}
			}

			filePaths.TrimExcess();
			return filePaths.ToArray();
		}

		/// <summary>
		/// Expands only the file at targetFileIndex. Attachments go to the temp folder and messages
		/// to the message's own folder, and every created path is added to extractedFiles when one
		/// is given. An index of -1 or a non-.msg file returns the input array unchanged.
		/// </summary>
		public string[] extractAttachments(string[] fileInfo, int targetFileIndex, List<string> extractedFiles = null) {
			if(targetFileIndex > -1 && fileInfo[targetFileIndex].ToLower().EndsWith(".msg")) {
				List<string> filePaths = new List<string>(fileInfo);

				if(targetFileIndex > -1) {
					FileMetaData info;

					try {
						info = new FileMetaData(filePaths[targetFileIndex], null);
					}
					catch {
						info = null;
					}

					if(info != null && info.IsEmail) {
						List<String> newFilePaths;
						newFilePaths = info.ExtractAttachments(Path.GetTempPath());
						for(int i=newFilePaths.Count-1; i > -1; i--) {
							filePaths.Insert(targetFileIndex+1, newFilePaths[i]);
							if(extractedFiles != null)
								extractedFiles.Add(newFilePaths[i]);
						}

						List<String> emailFilePaths = info.ExtractMessages(Path.GetDirectoryName(filePaths[targetFileIndex]));
						for(int i=emailFilePaths.Count-1; i > -1; i--) {
							filePaths.Insert(targetFileIndex+1, emailFilePaths[i]);
							if(extractedFiles != null)
								extractedFiles.Add(emailFilePaths[i]);
						}
					}
				}

				filePaths.TrimExcess();
				return filePaths.ToArray();
			}
			else
				return fileInfo;
		}

		/// <summary>
		/// Same targeting as the single-file extractAttachments, but inserts the images embedded in
		/// the email, written to the temp folder.
		/// </summary>
		public string[] extractEmbeddedImages(string[] fileInfo, int targetFileIndex, List<string> extractedFiles = null) {
			if(targetFileIndex > -1 && fileInfo[targetFileIndex].ToLower().EndsWith(".msg")) {
				List<string> filePaths = new List<string>(fileInfo);

				if(targetFileIndex > -1) {
					FileMetaData info;

					try {
						info = new FileMetaData(filePaths[targetFileIndex], null);
					}
					catch {
						info = null;
					}

					if(info != null && info.IsEmail) {
						List<String> newFilePaths;
						newFilePaths = info.ExtractImages(Path.GetTempPath());
						for(int i=newFilePaths.Count-1; i > -1; i--) {
							filePaths.Insert(targetFileIndex+1, newFilePaths[i]);
							if(extractedFiles != null)
								extractedFiles.Add(newFilePaths[i]);
						}
					}
				}

				filePaths.TrimExcess();
				return filePaths.ToArray();
			}
			else
				return fileInfo;
		}

		/// <summary>
		/// Checks if file path is a UNC or mapped path, or rooted at this machine's separator.
		/// </summary>
		private bool isUNC_Or_MappedPath(string path)
		{
			// Examples: "\\srv\share\a.tif" and "C:\a.tif" return true, while "scans\a.tif"
			// returns false.
			return (path.StartsWith(@"\\"))||(path.Length > 1 && path[1] == ':')||path.StartsWith(Path.DirectorySeparatorChar.ToString()); //check if its a mappled file at root level
		}

		/// <summary>
		/// Import thread method.
		/// </summary>
		private Guid[] importDocumentsThread(ImportInfo importInfo, FileImportInfo[] fileImportInfoArray, string folderPath, bool localFiles, out int numDocuments)
		{
			// Packs the arguments into ImportSettings with a new guid and calls importDocuments
			// directly, reporting the count of returned ids through numDocuments.
			Guid threadGuid = System.Guid.NewGuid();

			Guid[] documents;
			ImportSettings settings = new ImportSettings();
			settings.threadGuid = threadGuid;
			settings.importInfo = importInfo;
			settings.fileImportInfoArray = fileImportInfoArray;
			settings.folderPath = folderPath;
			settings.localFiles = localFiles;
			documents = importDocuments(settings);
			numDocuments = documents.Length;
			return documents;
		}

        /// <summary>
        /// Log information regarding the start of an import thread.
        /// </summary>
        /// <param name="threadGuid">guid that is associated with the thread</param>
        /// <param name="theadData">the data of the thread</param>
        private void logImportThreadStart(Guid threadGuid, ImportThreadData theadData)
		{
		}

        /// <summary>
        /// Log exception that occured during an import thread.
        /// </summary>
        /// <param name="ex">the exception</param>
        private void logImportThreadException(Guid threadGuid, Exception ex)
        {
            // Only the exception is logged; the thread guid is not part of the entry.
            LogManager.LogError(ex);
        }
        /// <summary>
        /// Log information regarding a completed import thread. IDs of records we're able to create
        /// are logged. 
        /// </summary>
        /// <param name="threadGuid">guid that is associated with the thread</param>
        /// <param name="ids">the ids of records that were successfully created</param>
        private void logImportThreadCompletion(Guid threadGuid, Guid[] ids)
		{
		}

		/// <summary>
		/// Looks up the extension's Content Type in the registry's classes root and falls back to
		/// "application/unknown" when the key or value is absent.
		/// </summary>
		private String getMimeType(string fileName)
		{
			//	Get registered MIME type	
			string mime = "application/unknown";

			string ext = Path.GetExtension(fileName).ToLower();
			RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(ext);

			if(regKey != null && regKey.GetValue("Content Type") != null)
			{
				mime = regKey.GetValue("Content Type").ToString();
			}

			return mime;
		}

		/// <summary>
		/// Returns the name of the document, whether its a static value or should be derived
		/// using special token such as [BaseFilename]
		/// </summary>
		private string getDocumentNameDynamic(string name, string fullFilePath)
		{
			// Tokens match case-insensitively. [BASEFILENAME] gives the file name without
			// extension, [EMPTY] gives "", and a blank name gives the file name with extension.
			// Any other name is kept as it is.
			try {
				if(name==null) name="";

				switch(name.ToUpper()) {
					case "[BASEFILENAME]" :
						name = System.IO.Path.GetFileNameWithoutExtension(fullFilePath);
						break;
					case "[EMPTY]" :
						name = "";
						break;
					case "" : 
						// For temporary copies the name is cut before the first '~'; for example,
						// "scan~tmp12.pdf" becomes "scan".
						if (System.IO.Path.GetFileName(fullFilePath).Contains("~tmp")) {
							name = System.IO.Path.GetFileName(fullFilePath).Substring(0, System.IO.Path.GetFileName(fullFilePath).IndexOf("~"));
						} else
							name = System.IO.Path.GetFileName(fullFilePath);
						break; 
				}
			}
			//This should not throw an expcetion but if it does we don't want an import to fail just because the name
			//had an issue.  Log and continue.
			catch(Exception ex) {
				LogManager.LogError(ex);
			}
			// Runs even after a logged exception, so the returned name never carries characters
			// that are invalid in URLs.
			name = DORLERIA.Fortis.StringUtils.StripInvalidUrlCharacters(name);
			return name;
		}

		/// <summary>
		/// Given a list of passed in file, it determines the files that should be added
		/// This method should not save anything to the database or physical system
		/// </summary>
		/// <param name="fileList"></param>
		/// <param name="info"></param>
		/// <returns>List of len>=1 with the original file names for import</returns>
		private List<List<FileImportInfo>> ProcessFileSeparation(FileImportInfo[] fileList, ImportInfo info)
		{
			// Groups the files into documents according to the separation mode; each inner list
			// becomes one document. It produces lists only and writes nothing.
			var files = new List<List<FileImportInfo>>();

			switch (info.ImportPageSeperation)
			{
				case ImportPageSeperation.PageCount:						
					files = ProcessPageCountSeparation(fileList, info.PageCount, info.ConvertToImage, info.DeleteBlankPage);
					break;

				case ImportPageSeperation.BlankPage:
					files = ProcessBlankPageSeparation(fileList, info.ConvertToImage);
					break;

				case ImportPageSeperation.Barcode:
					files = ProcessBarCodeSeparation(fileList, info.BarcodeSeperationSettings, info.ConvertToImage, info.DeleteBlankPage);
					break;

				case ImportPageSeperation.None:
					files = ProcessSingleFiles(fileList, info.DeleteBlankPage, info.ConvertToImage);
					break;

				case ImportPageSeperation.File:
				// ImportPageSeperation.File and any unlisted mode both use ProcessMultipleFiles.
				default:
					files = ProcessMultipleFiles(fileList, info.DeleteBlankPage, info.ConvertToImage);
					break;
			}

			//Fix the original file names...if a file is seperated we need to provide it with all the original file name and a sequence for placing into the database
			//This was extracted from the actual import as seperation does not occur if convert to image is false
			if (info.ConvertToImage)
			{
				string origFileName = "";
				for (int i = 0; i < files.Count; i++)
				{
					for (int j = 0; j < files[i].Count; j++)
					{
						// The page number is zero-padded to the digit count of the group size. For
						// example, in a 12-file group whose paths end in ".tif", the third entry's
						// originalFilename "X" becomes "X_03.tif"; a single-file group gets just
						// the extension appended.
						string padPageNumbers = "D" + (files[i].Count.ToString().Length).ToString();
						if (files[i].Count > 1)
						{
							origFileName = files[i][j].originalFilename + "_" + (j + 1).ToString(padPageNumbers) + Path.GetExtension(files[i][j].fullPathname);
						}
						else
						{
							origFileName = files[i][j].originalFilename + Path.GetExtension(files[i][j].fullPathname);
						}
						files[i][j].originalFilename = origFileName;
					}
				}
			}

			return files;
		}
	}
}
