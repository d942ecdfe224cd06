using System;
using System.Collections.Generic;
using System.Data;
using DORLERIA.FortisBlue.Server.DataContracts;
using System.Collections;
using System.IO;
using DORLERIA.Fortis.Server.ResourceMgr;
using ExcelLibrary.SpreadSheet;
using DORLERIA.FortisBlue.Util;
using System.Xml.Serialization;
using ObjectAccessLayer;


namespace DORLERIA.Fortis.OAL.Internal
{
   /// <summary>
   /// Represents a Query object.
   ///	</summary>
   public partial class Query : ObjectBase
   {
      private QueryDS typedDS = null;

      private System.Guid parentFolderID;
      private bool markedAsDeleted;
      private System.DateTime dateDeleted;
      private bool isValid;
      /// <summary>
      /// When false, the Excel sheet omits the Database Name column.
      /// </summary>
      private bool isFederated = false;
      private bool stopOnError;

      #region Constructors
      private Query(Database db, QueryDS queryDS)
         : base(db, queryDS)
      {
         typedDS = queryDS;
         // The base class uses these columns to read the row's timestamp and ID from the typed
         // dataset.
         this.TimestampColumn = typedDS.FTBQuery.TimestampColumn;
         this.ObjectIDColumn = typedDS.FTBQuery.QueryIDColumn;
         this.ObjectType = DORLERIAObjectType.Query;
      }

      internal Query(Database db)
         : this(db, new QueryDS())
      {
      }
      #endregion Constructors

      /// <summary>
      /// is the query prompted
      /// </summary>
      bool isPrompted()
      {
         // An empty criteria table gives false.
         foreach (QueryDS.FTBQueryCriteriaFieldsRow row in this.typedDS.FTBQueryCriteriaFields.Rows)
         {
            if (row.HasPrompt)
               return true;
         }
         return false;
      }

      /// <summary>
      /// if the query has provided a criteria prompt, use that otherwise get the criteria
      /// </summary>
      /// <param name="Field">the criteria Field</param>
      /// <param name="promptFields">the query prompt fields</param>
      /// <param name="queryType">the QueryType of the criteria</param>
      string getPromptValue
         (
         CriteriaField Field,
         QueryPromptFields[] promptFields,
         FortisType queryType
         )
      {
         //return the criteria if there are no prompts
         if (Field.Prompt == null || promptFields == null)
            return Field.Criteria;

         string fixedPromptValue = null;
         string fieldMatchedPromptValue = null;
         // Prompt text is compared trimmed and upper-cased, so " date " and "DATE" match.
         string prompt = Field.Prompt.Trim().ToUpper();
         foreach (QueryPromptFields promptField in promptFields)
         {
            //prompts can't be null
            if (promptField == null || promptField.PromptString == null)
               continue;

            //check the current criteria prompts against the input prompt
            string currPrompt = promptField.PromptString.Trim().ToUpper();
            if (currPrompt == prompt)
            {
               //if the prompt input returned a value, and it does not have a field,
               // it is a fixed value prompt
               if (promptField.Field == null)
               {
                  // Fixed-value prompts apply only when no field-bound prompt matched, and the
                  // last one found wins.
                  fixedPromptValue = promptField.PromptResult;
               }
               else
               {
                  //if this is for the specific field, quit loop and return this value for the criteria
                  if (Field.FieldID == promptField.Field.ID)
                  {
                     // An exact field ID match returns at once. It beats any compatible or fixed
                     // prompt, wherever it sits in the array.
                     return promptField.PromptResult;
                  }

                  //otherwise keep the prompt result where the field matches the criteria
                  Field currField;
                  if (Field.IsFieldGroupField)
                     currField = queryType.FindFieldGroupField(Field.FieldID);
                  else
                     currField = queryType.FindField(Field.FieldID);

                  // Here a compatible field means the same output format mask and picklist. Data
                  // type is not compared, unlike in isNewPrompt.
                  if (currField != null &&
                     currField.OutputFormatMask == promptField.Field.FormatMask &&
                     currField.PicklistID == promptField.Field.PicklistID)
                  {
                     // Later matches overwrite earlier ones, so the last compatible prompt in the
                     // array wins. It is used only when no exact field match exists.
                     fieldMatchedPromptValue = promptField.PromptResult;
                  }
               }
            }
         }

         if (fieldMatchedPromptValue != null)
            return fieldMatchedPromptValue;

         if (fixedPromptValue != null)
            return fixedPromptValue;

         return Field.Criteria;
      }      

      /// <summary>
      /// looks up the database and type ids for a given result type in the query
      /// </summary>
      bool getRequiredIDs(Guid resultTypeID, out Guid databaseid, out Guid typeid)
      {
         string filter = FormatSelectColumnname(typedDS.FTBQueryResultType.QueryResultTypeIDColumn.ColumnName) +
            "=" + FormatLiteral(resultTypeID);

         QueryDS.FTBQueryResultTypeRow[] rows =
            (QueryDS.FTBQueryResultTypeRow[])typedDS.FTBQueryResultType.Select(filter);
         // Exactly one matching row is required. Zero or several matches both count as not found.
         if (rows.Length == 1)
         {
            databaseid = rows[0].DataBaseID;
            typeid = rows[0].TypeID;
            return true;
         }

         databaseid = typeid = Guid.Empty;
         return false;
      }

      /// <summary>
      /// returns true if prompt in this prompt field is not in the other existing prompts
      /// </summary>
      bool isNewPrompt
         (
         QueryPromptFields newPromptField,
         ArrayList promptFieldArray
         )
      {
         //a fulltext search will never be a new prompt
         if (newPromptField.FullText)
            return false;

         // Two prompts are duplicates only when the text (trimmed, upper-cased), format mask,
         // picklist and data type all agree. The first occurrence in row order is kept.
         string newPrompt = newPromptField.PromptString.Trim().ToUpper();
         for (int i = 0; i < promptFieldArray.Count; i++ )
         {
            QueryPromptFields promptField = (QueryPromptFields)promptFieldArray[i];
            if (newPrompt == promptField.PromptString.Trim().ToUpper() &&
               (newPromptField.Field == null || promptField.Field == null ?
               newPromptField.Field == promptField.Field :
               newPromptField.Field.FormatMask == promptField.Field.FormatMask &&
               newPromptField.Field.PicklistID == promptField.Field.PicklistID &&
               newPromptField.Field.DataType == promptField.Field.DataType))
            {
               return false;
            }
         }

         return true;
      }

      #region IQuery Members

      #region Methods
      /// <summary>
      /// Gets the distinct prompts of the query's criteria fields.
      /// </summary>
      /// <returns>
      /// The query name, ID and prompt fields.
      /// </returns>
      public QueryPrompts GetQueryPrompts()
      {
         // The permission check happens before any database or type lookup.
         if (!HasPermission(ACL.Permission.View))
         {
            throw new OALSafeException(rsMgr.GetText("NoViewPerm"));
         }

         Database promptDB = null;
         ArrayList promptFieldList = new ArrayList();
         QueryPrompts queryPrompts = new QueryPrompts();

         foreach (QueryDS.FTBQueryCriteriaFieldsRow row
            in this.typedDS.FTBQueryCriteriaFields.Rows)
         {
            //if there is a prompt, output it
            if (row.HasPrompt)
            {
               QueryPromptFields promptFields = new QueryPromptFields();
               promptFields.PromptString = row.Prompt;

               Guid dbid, typeid;
               if (getRequiredIDs(row.QueryResultTypeID, out dbid, out typeid))
               {
                  Database db;
                  // Only the query's own database and the last foreign one are kept. Rows
                  // alternating between foreign databases A, B, A fetch a database three times.
                  if (dbid == DB.ID)
                     db = DB;
                  else if (promptDB != null && promptDB.ID == dbid)
                     db = promptDB;
                  else
                     db = promptDB = DatabaseFactory.GetFactory().GetDatabase(dbid, DB.User);

                  FortisType type = TypeFactory.GetFactory().GetType(db, typeid);
                  if (row.IsFieldGroupField)
                     promptFields.Field = SetFieldInfo(type.FindFieldGroupField(row.FieldID));
                  else
                     promptFields.Field = SetFieldInfo(type.FindField(row.FieldID));

               }
               else
               {
                  promptFields.Field = null;
               }
               promptFields.FullText = false;
               // typeid is Guid.Empty when the result type lookup failed.
               promptFields.TypeID = typeid;

               //now that we have a query row, check for duplicate prompt
               if (isNewPrompt(promptFields, promptFieldList))
               {
                  promptFieldList.Add(promptFields);
               }
            }
         }

         queryPrompts.Name = this.Name;
         queryPrompts.ID = this.ID;
         queryPrompts.PromptFields = new QueryPromptFields[promptFieldList.Count];
         for (int i = 0; i < promptFieldList.Count; i++)
         {
            queryPrompts.PromptFields[i] = (QueryPromptFields)promptFieldList[i];
         }

         return queryPrompts;
      } //GetQueryPrompts()


      /// <summary>
      /// Gets the viewable queries in the given container.
      /// </summary>
      /// <param name="containerID">the container to restrict the queries to.</param>
      /// <returns>
      /// The ID, name, description and dates of all queries the user has access to in the container.
      /// </returns>
      public virtual DORLERIA.FortisBlue.Server.DataContracts.Query[] GetContainerQueries(System.Guid containerID)
      {
         DataColumn[] requestedColumns = {typedDS.FTBQuery.QueryIDColumn,
                                              typedDS.FTBQuery.NameColumn,
                                              typedDS.FTBQuery.QueryIDColumn,
                                              typedDS.FTBQuery.DateCreatedColumn,
                                              typedDS.FTBQuery.DateModifiedColumn,
                                              typedDS.FTBQuery.DateDeletedColumn,
                                              typedDS.FTBQuery.MarkedAsDeletedColumn,
                                              typedDS.FTBQuery.DescriptionColumn,
                                              typedDS.FTBQuery.ParentFolderIDColumn};

         DataSet results = base.GetViewableRecords(typedDS.FTBQuery.TableName,
                                                    typedDS.FTBQuery.TableName,
                                                    requestedColumns,
                                                    typedDS.FTBQuery.ParentFolderIDColumn,
                                                    FormatLiteral(containerID),
                                                    typedDS.FTBQuery.MarkedAsDeletedColumn,
                                                    typedDS.FTBQuery.NameColumn.ColumnName);
         // A null result gives an empty array, so callers never get null.
         if (results != null)
         {
            //assume only one table came back in the dataset
            DataTable returnedTable = results.Tables[0];
            DORLERIA.FortisBlue.Server.DataContracts.Query[] queryArray = new DORLERIA.FortisBlue.Server.DataContracts.Query[returnedTable.Rows.Count];

            int row = 0;
            foreach (DataRow currRow in returnedTable.Rows)
            {

               queryArray[row] = new DORLERIA.FortisBlue.Server.DataContracts.Query();

               // These casts throw if the column is DBNull. Only description and deleted date
               // tolerate nulls.
               queryArray[row].DateCreated = (DateTime)currRow[typedDS.FTBQuery.DateCreatedColumn.ColumnName];
               queryArray[row].DateModified = (DateTime)currRow[typedDS.FTBQuery.DateModifiedColumn.ColumnName];
               queryArray[row].ID = (Guid)currRow[typedDS.FTBQuery.QueryIDColumn.ColumnName];
               queryArray[row].MarkedAsDeleted = (bool)currRow[typedDS.FTBQuery.MarkedAsDeletedColumn.ColumnName];
               queryArray[row].Name = (string)currRow[typedDS.FTBQuery.NameColumn.ColumnName];
               // A null description becomes an empty string. A null deleted date leaves
               // DateDeleted at its default.
               if (currRow[typedDS.FTBQuery.DescriptionColumn.ColumnName] != System.DBNull.Value)
                  queryArray[row].Description = ((string)currRow[typedDS.FTBQuery.DescriptionColumn.ColumnName]);
               else
                  queryArray[row].Description = "";
               if (currRow[typedDS.FTBQuery.DateDeletedColumn.ColumnName] != System.DBNull.Value)
               {
                  queryArray[row].DateDeleted = (System.DateTime)currRow[typedDS.FTBQuery.DateDeletedColumn.ColumnName];
               }

               Guid parentID = (Guid)currRow[typedDS.FTBQuery.ParentFolderIDColumn.ColumnName];
               // A task schedule is attached only when the parent is a process rule.
               if (IsProcessRule(parentID))
               {
                  queryArray[row].TaskSchedule = TaskScheduler.GetTaskSchedule(queryArray[row].ID);
               }

               row++;
            }
            return queryArray;
         }
         return new DORLERIA.FortisBlue.Server.DataContracts.Query[0];
      }

      public static DORLERIA.FortisBlue.Server.DataContracts.Query[] GetQueriesFromTable(DataRow[] rows)
      {
         DORLERIA.FortisBlue.Server.DataContracts.Query[] queryArray = new DORLERIA.FortisBlue.Server.DataContracts.Query[rows.Length];

         int row = 0;
         // This method is static and has no typedDS, so a new QueryDS is used only for column
         // names. The rows must carry those names.
         QueryDS queryds = new QueryDS();
         foreach (DataRow currRow in rows)
         {
            queryArray[row] = new DORLERIA.FortisBlue.Server.DataContracts.Query();

            queryArray[row].DateCreated = (DateTime)currRow[queryds.FTBQuery.DateCreatedColumn.ColumnName];
            queryArray[row].DateModified = (DateTime)currRow[queryds.FTBQuery.DateModifiedColumn.ColumnName];
            queryArray[row].ID = (Guid)currRow[queryds.FTBQuery.QueryIDColumn.ColumnName];
            queryArray[row].MarkedAsDeleted = (bool)currRow[queryds.FTBQuery.MarkedAsDeletedColumn.ColumnName];
            queryArray[row].Name = (string)currRow[queryds.FTBQuery.NameColumn.ColumnName];
            if (currRow[queryds.FTBQuery.DescriptionColumn.ColumnName] != System.DBNull.Value)
               queryArray[row].Description = ((string)currRow[queryds.FTBQuery.DescriptionColumn.ColumnName]);
            else
               queryArray[row].Description = "";
            if (currRow[queryds.FTBQuery.DateDeletedColumn.ColumnName] != System.DBNull.Value)
            {
               queryArray[row].DateDeleted = (System.DateTime)currRow[queryds.FTBQuery.DateDeletedColumn.ColumnName];
            }

            row++;
         }
         return queryArray;
      }

      public DataSet GetAllQueries()
      {
         DataColumn[] requestedColumns = {typedDS.FTBQuery.QueryIDColumn,
                                              typedDS.FTBQuery.NameColumn,
                                              typedDS.FTBQuery.ParentFolderIDColumn,
                                              typedDS.FTBQuery.DateCreatedColumn,
                                              typedDS.FTBQuery.DateModifiedColumn,
                                              typedDS.FTBQuery.DateDeletedColumn,
                                              typedDS.FTBQuery.MarkedAsDeletedColumn,
                                              typedDS.FTBQuery.DescriptionColumn};

         // Passing a null filter column and value means there is no container restriction.
         DataSet results = base.GetViewableRecords(typedDS.FTBQuery.TableName,
                                                    typedDS.FTBQuery.TableName,
                                                    requestedColumns,
                                                    null,
                                                    null,
                                                    typedDS.FTBQuery.MarkedAsDeletedColumn,
                                                    typedDS.FTBQuery.NameColumn.ColumnName);
         return results;
      }


      /// <summary>
      /// Exports a query to Excel.
      /// </summary>
      public DORLERIA.FortisBlue.Server.DataContracts.RenditionInfo ExportToExcel(DORLERIA.FortisBlue.Server.DataContracts.QueryPromptFields[] promptFields)
      {
         return ExportToExcel(promptFields, null);
      }

      public DORLERIA.FortisBlue.Server.DataContracts.RenditionInfo ExportToDocuWare(DORLERIA.FortisBlue.Server.DataContracts.QueryPromptFields[] promptFields, string userName, string fortisBlueServerURL)
      {
         return ExportToDocuWare(promptFields, userName, fortisBlueServerURL, null);
      }

      public DORLERIA.FortisBlue.Server.DataContracts.RenditionInfo ExportToExcel(DORLERIA.FortisBlue.Server.DataContracts.DocumentResults docResults)
      {
         ExcelLibrary.SpreadSheet.Workbook wb = new ExcelLibrary.SpreadSheet.Workbook();
         Worksheet ws = null;
         ws = createExcelWorkSheet(ws, docResults);
         wb.Worksheets.Add(ws);

         //convert report data to Excel
         string cachepath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_IMAGE_SERVICE,
            FortisConstants.CONFIG_KEY_IMAGE_CACHEPATH).ToString();
         // A trailing backslash is ensured because the later paths are built by plain
         // concatenation.
         if (!cachepath.EndsWith(@"\"))
            cachepath += @"\";
         if (!System.IO.Directory.Exists(cachepath))
            System.IO.Directory.CreateDirectory(cachepath);

         //Now we're going to build out a sub folder under image_cache\RenderedOutput to work with
         string subFolder = (System.Guid.NewGuid().ToString() + @"\");
         cachepath += @"RenderedOutput\";
         if (!System.IO.Directory.Exists(cachepath))
            System.IO.Directory.CreateDirectory(cachepath);
         // A fresh GUID folder per export keeps exports with the same file name from overwriting
         // each other.
         cachepath = cachepath + subFolder;
         if (!System.IO.Directory.Exists(cachepath))
            System.IO.Directory.CreateDirectory(cachepath);

         //Set up the info for our file to send back out
         string filename = "Index Data.xls";
         string renditionPath = cachepath + filename;
         wb.Save(renditionPath);

         RenditionInfo exportRendition = new RenditionInfo();
         // DocumentPath is the folder and Files holds bare names, so callers join the two.
         exportRendition.DocumentPath = cachepath;
         exportRendition.Files = new string[1];
         exportRendition.Files[0] = filename;

         return exportRendition;
      }

      /// <summary>
      /// a more efficient export to excel
      /// </summary>
      public DORLERIA.FortisBlue.Server.DataContracts.RenditionInfo ExportToExcel
         (
         DORLERIA.FortisBlue.Server.DataContracts.QueryPromptFields[] promptFields,
         DORLERIA.FortisBlue.Server.DataContracts.QueryResults simpleQueryResults
         )
      {
         DORLERIA.FortisBlue.Server.DataContracts.QueryType[] resultTypes = getResultTypes();
         Guid[] resultTypeIDs = new Guid[resultTypes.Length];

         for (int i = 0; i < resultTypes.Length; i++)
         {
            resultTypeIDs[i] = (resultTypes[i].TypeID);
         }

         ExcelLibrary.SpreadSheet.Workbook wb = new ExcelLibrary.SpreadSheet.Workbook();

         long totalFound;
         DORLERIA.FortisBlue.Server.DataContracts.QueryResults queryResults;

         // Without precomputed results the query runs with all its result types and the given
         // prompts. Otherwise the prompts are not used.
         if (simpleQueryResults == null)
         {
            queryResults = this.run(resultTypes, promptFields, null, null, 0, 0, this.GetPath(), false, out totalFound, false);
         }
         else
         {
            queryResults = simpleQueryResults;
         }
         // Each result type gets its own worksheet, in result order.
         for (int iResults = 0; iResults < queryResults.ResultTypes.Length; iResults++)
         {
            Worksheet ws = null;
            ws = createExcelWorkSheet(ws, queryResults.ResultTypes[iResults]);
            wb.Worksheets.Add(ws);
         }

         //convert report data to Excel
         string cachepath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_IMAGE_SERVICE,
            FortisConstants.CONFIG_KEY_IMAGE_CACHEPATH).ToString();
         if (!cachepath.EndsWith(@"\"))
            cachepath += @"\";
         if (!System.IO.Directory.Exists(cachepath))
            System.IO.Directory.CreateDirectory(cachepath);

         //Now we're going to build out a sub folder under image_cache\RenderedOutput to work with
         string subFolder = (System.Guid.NewGuid().ToString() + @"\");
         cachepath += @"RenderedOutput\";
         if (!System.IO.Directory.Exists(cachepath))
            System.IO.Directory.CreateDirectory(cachepath);
         cachepath = cachepath + subFolder;
         if (!System.IO.Directory.Exists(cachepath))
            System.IO.Directory.CreateDirectory(cachepath);

         //Set up the info for our file to send back out
         string filename;
         if (simpleQueryResults == null)
         {
            filename = toFileName(this.Name) + ".xls";
         }
         else
         {
            // The name comes from the first result type only. "Invoices/Q1" becomes
            // "FindExport_Invoices_Q1.xls".
            filename = "FindExport_" + toFileName(simpleQueryResults.ResultTypes[0].TypeName) + ".xls";
         }
         string renditionPath = cachepath + filename;
         wb.Save(renditionPath);

         RenditionInfo exportRendition = new RenditionInfo();
         exportRendition.DocumentPath = cachepath;
         exportRendition.Files = new string[1];
         exportRendition.Files[0] = filename;

         return exportRendition;
      }

      /// <summary>
      /// a more efficient export to ldl (DocuWare format = dwfex)
      /// </summary>
      public DORLERIA.FortisBlue.Server.DataContracts.RenditionInfo ExportToDocuWare
         (
         DORLERIA.FortisBlue.Server.DataContracts.QueryPromptFields[] promptFields,
         string userName,
         string fortisBlueServerURL,
         DORLERIA.FortisBlue.Server.DataContracts.QueryResults simpleQueryResults
         )
      {
         DORLERIA.FortisBlue.Server.DataContracts.QueryType[] resultTypes = getResultTypes();

         long totalFound;
         DORLERIA.FortisBlue.Server.DataContracts.QueryResults queryResults;

         string exportName = "";
         // if this is a regular query execution
         if (simpleQueryResults == null)
         {
            queryResults = this.run(resultTypes, promptFields, null, null, 0, 0, this.GetPath(), false, out totalFound, false);
            exportName = Name;
         }
         else
         {
            queryResults = simpleQueryResults;
            // A Find export has no query name, so the first result type's name is used. At least
            // one result type must be present.
            exportName = "Find: " + simpleQueryResults.ResultTypes[0].TypeName;
         }

         FexFile fexfile = this.getFexData(queryResults.ResultTypes, userName, fortisBlueServerURL, exportName);


         //convert report data to FEX
         string cachepath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_IMAGE_SERVICE,
            FortisConstants.CONFIG_KEY_IMAGE_CACHEPATH).ToString();
         if (!cachepath.EndsWith(@"\"))
            cachepath += @"\";
         if (!System.IO.Directory.Exists(cachepath))
            System.IO.Directory.CreateDirectory(cachepath);

         //Now we're going to build out a sub folder under image_cache\RenderedOutput to work with
         string subFolder = (System.Guid.NewGuid().ToString() + @"\");
         cachepath += @"RenderedOutput\";
         if (!System.IO.Directory.Exists(cachepath))
            System.IO.Directory.CreateDirectory(cachepath);
         cachepath = cachepath + subFolder;
         if (!System.IO.Directory.Exists(cachepath))
            System.IO.Directory.CreateDirectory(cachepath);

         //Set up the info for our file to send back out
         string filename;

         // The prefix ends in a dash and the timestamp begins with one, so the pieces are
         // separated by dashes.
         string appendName = "DocuWare Migration-";

         //Make sure the time stamp is friendly to WINDOWS OS and URL
         // (colon forbidden in URL)
         // (forward-slash replaced by dash "-" to keep "MM" differentiated from "mm")
         string timeStamp = System.String.Format("-{0:MM-dd-yyyy_hh-mm-ss-tt}", DateTime.Now);

         if (simpleQueryResults == null)
         {
            // This gives "DocuWare Migration-" + name + "-MM-dd-yyyy_hh-mm-ss-tt.dwfex~" in local
            // time. The hour is 12-hour, so tt, the culture's AM/PM designator, tells morning from
            // afternoon.
            filename = appendName + toFileName(this.Name) + timeStamp + ".dwfex~";
         }
         else
         {
            filename = appendName + toFileName(simpleQueryResults.ResultTypes[0].TypeName) + timeStamp + ".dwfex~";
         }
         string fexFilePath = cachepath + filename;

         FileStream fs = System.IO.File.Create(fexFilePath);

         // XmlSerializer writes the public fields of FexFile and its nested types. Renaming a
         // field renames its XML element.
         XmlSerializer x = new XmlSerializer(fexfile.GetType());

         x.Serialize(fs, fexfile);

         // The stream must be closed before compression reads the file, or unflushed XML could be
         // missed.
         fs.Close();


         //compress fex file
         bool shouldCompress = true;
         if (shouldCompress)
         {
            // Only the compressed file's name is returned, paired with cachepath. The compressed
            // file must therefore live in this folder.
            string zipFilePath = DORLERIA.Fortis.StringUtils.CompressFexFile(fexFilePath);
            filename = System.IO.Path.GetFileName(zipFilePath);
         }

         RenditionInfo exportRendition = new RenditionInfo();
         exportRendition.DocumentPath = cachepath;
         exportRendition.Files = new string[1];
         exportRendition.Files[0] = filename;

         return exportRendition;

      }

      private static string toFileName(string name)
      {
         if (string.IsNullOrEmpty(name))
            return name;
         char[] invalid = Path.GetInvalidFileNameChars();
         char[] chars = name.ToCharArray();
         for (int i = 0; i < chars.Length; i++)
         {
            // Each invalid character becomes '_', so the length is kept: "A/B:C" becomes "A_B_C".
            // Null or empty names are returned unchanged.
            if (Array.IndexOf(invalid, chars[i]) >= 0)
               chars[i] = '_';
         }
         return new string(chars);
      }

      private string getDatabaseName(Guid dbID)
      {
         return DatabaseFactory.GetFactory().GetDatabase(dbID, DB.User).Name;
      }

      private string getDatabaseDisplayName(Guid dbID)
      {
         return DatabaseFactory.GetFactory().GetDatabase(dbID, DB.User).DisplayName;
      }

      private DORLERIA.FortisBlue.Server.DataContracts.DocumentResults getDocumentProperties(Guid dbID, Guid docID)
      {
         Document doc = DocumentFactory.GetFactory().GetDocument(this.GetDB(dbID), docID);

         DORLERIA.FortisBlue.Server.DataContracts.DocumentResults document = doc.Get(true, false, false, 0, 0, System.Guid.Empty, "", "");

         return document;
      }

      private Worksheet createExcelWorkSheet(Worksheet ws, DORLERIA.FortisBlue.Server.DataContracts.DocumentResults QRBTRes)
      {
         bool testExportPathsFeature = false;
         try
         {
            // Any failure to read or convert the ExportPaths setting leaves the flag false and
            // selects the original layout.
            testExportPathsFeature = Convert.ToBoolean(ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "ExportPaths"));
         }
         catch { }
         if (testExportPathsFeature)
         {
            return createExcelWorkSheetWithArchive(ws, QRBTRes);
         }
         else
         {
            return createExcelWorkSheetOriginal(ws, QRBTRes);
         }
      }

      private FexFile getFexData(DORLERIA.FortisBlue.Server.DataContracts.DocumentResults[] QRBTRes, string userName, string fortisBlueServerURL, string queryName)
      {
         FexFile fexfile = new FexFile();
         List<FexDoc> fexdocs = new List<FexDoc>();
         List<FexDatabase> fexdatabases = new List<FexDatabase>();
         fexfile.InstallType = "FortisBlue";
         fexfile.ServerName = fortisBlueServerURL;
         fexfile.UserName = userName;
         fexfile.QueryName = queryName;
         for (int iResults = 0; iResults < QRBTRes.Length; iResults++)
         {
            // Documents must be non-null here, unlike the Excel sheet, which checks it.
            string typeID = QRBTRes[iResults].TypeID.ToString();
            string typeName = QRBTRes[iResults].TypeName;
            for (int i = 0; i < QRBTRes[iResults].Documents.Length; i++)
            {
               //FB-432: Do not include documents from Inbox database in FEX export
               //Any document with any path may actually be a physical file
               //we do not wish to expose to our DocuWare upload service
               //See also: GetQueryResultsFromDB() SQL overrides
               if (QRBTRes[iResults].Documents[i].DatabaseID != InboxFactory.GetInboxDatabaseID())
               {
                  string docID = QRBTRes[iResults].Documents[i].DocumentID.ToString();
                  string id = ((DORLERIA.FortisBlue.Server.DataContracts.Base)QRBTRes[iResults].Documents[i]).ID.ToString();
                  string dbIDString = QRBTRes[iResults].Documents[i].DatabaseID.ToString();
                  // The database is fetched once per document, since names are not cached here.
                  string dbDisplayName = getDatabaseDisplayName(QRBTRes[iResults].Documents[i].DatabaseID);
                  fexdocs.Add(new FexDoc(docID, id, dbIDString, dbDisplayName, typeID, typeName));
                  FexDatabase fexdb = new FexDatabase(dbIDString, dbDisplayName);
                  // List.Contains uses the overridden Equals, so each database ID and display name
                  // pair appears once.
                  if (!fexdatabases.Contains(fexdb))
                     fexdatabases.Add(fexdb);
               }
            }
         }
         fexfile.Documents = fexdocs.ToArray();
         fexfile.Databases = fexdatabases.ToArray();
         return fexfile;
      }

      /// <summary>
      /// Column layout: 0 is a 1-based row number, then the plain fields, then field group fields
      /// except PrimaryKey, then Name, Database Name (federated only) and Page Count. With 3
      /// fields, 2 group fields and federated on, Name is column 6, Database Name 7 and Page Count
      /// 8.
      /// </summary>
      private Worksheet createExcelWorkSheetOriginal(Worksheet ws, DORLERIA.FortisBlue.Server.DataContracts.DocumentResults QRBTRes)
      {
         ws = new ExcelLibrary.SpreadSheet.Worksheet(QRBTRes.TypeName);

         bool isHeaderCreated = false;
         int rowIndex = 0;   //Counter for the current row index
         int addFromTop = 0; //Counter to keep track of how many additional rows down to start from to account for Query Results
         int fieldGroupFieldTotal = 0, columnIndex = 0;
         int fieldGroupFieldTracker = 0, beginningFieldGroupData = 0;
         int myDynamicRows, myDynamicRowStart, myDynamicCol, myVal, myPageCount;
         int maxPageCount = 0;

         Dictionary<Guid, string> dbNames = new Dictionary<Guid, string>();

         //Create Header Row
         if (!isHeaderCreated)
         {
            int cellIndex = 0;
            //add the filename column
            {
               string filenameColumnHeader = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("ExportExcelColumnHeaderLocText");
               ws.Cells[0, cellIndex] = new ExcelLibrary.SpreadSheet.Cell(filenameColumnHeader);
               // Widths are in 1/256 of a character, padded by 1.2. A 4-character header gives
               // 256*4*1.2 = 1228. A header of 214 or more characters gives more than 65535,
               // outside the ushort range.
               ws.Cells.ColumnWidth[(ushort)cellIndex] = (ushort)(256 * filenameColumnHeader.Length * 1.2);
            }

            //write all of the field name headers
            for (cellIndex = 0; cellIndex < QRBTRes.Fields.Length; cellIndex++)
            {
               ws.Cells[0, cellIndex + 1] = new ExcelLibrary.SpreadSheet.Cell(QRBTRes.Fields[cellIndex].Name);
               ws.Cells.ColumnWidth[(ushort)(cellIndex + 1)] = (ushort)(256 * QRBTRes.Fields[cellIndex].Name.Length * 1.2);
            }

            // After the loop cellIndex equals Fields.Length. Incrementing it gives the first
            // column after the fields, the same column the data rows use for group fields.
            cellIndex++;
            //write all of the field and group field names
            //adding "FieldGroup:" in front of the Name for clarity - according to DORLERIA-6358 
            if (QRBTRes.FieldGroups != null)
            {
               foreach (DORLERIA.FortisBlue.Server.DataContracts.FieldGroup fieldGroup in QRBTRes.FieldGroups)
               {
                  foreach (DORLERIA.FortisBlue.Server.DataContracts.Field field in fieldGroup.Fields)
                  {
                     if (field.Name != "PrimaryKey")
                     {
                        string fieldGroupColumnHeader = "FieldGroup:" + fieldGroup.Name + "." + field.Name;
                        ws.Cells[0, cellIndex] = new ExcelLibrary.SpreadSheet.Cell(fieldGroupColumnHeader);
                        ws.Cells.ColumnWidth[(ushort)(cellIndex)] = (ushort)(256 * fieldGroupColumnHeader.Length * 1.2);

                        fieldGroupFieldTotal++;
                        cellIndex++;
                     }
                  }
               }
            }

            //Keeping track our row index
            if (QRBTRes.Fields.Length > 0)
            {
               // The Name, database and page count headers are written only when the type has at
               // least one plain field. Data rows write them regardless.
               columnIndex = QRBTRes.Fields.Length + fieldGroupFieldTotal + 1;
               //add the document name column
               ws.Cells[0, columnIndex] = new ExcelLibrary.SpreadSheet.Cell("Name");
               // 5*1024 = 5120 units, about 20 characters.
               ws.Cells.ColumnWidth[(ushort)columnIndex] = (ushort)(5 * 1024);
               columnIndex++;
               //add the database name
               if (isFederated)
               {
                  ws.Cells[0, columnIndex] = new ExcelLibrary.SpreadSheet.Cell("Database Name");
                  ws.Cells.ColumnWidth[(ushort)columnIndex] = (ushort)(5 * 1024);
                  columnIndex++;
               }
               //add the page count column
               ws.Cells[0, columnIndex] = new ExcelLibrary.SpreadSheet.Cell("Page Count");
               ws.Cells.ColumnWidth[(ushort)columnIndex] = (ushort)(256 * ("Page Count".Length) * 1.2);
            }

            //header created... don't do it again
            isHeaderCreated = true;
         }

         if (QRBTRes.Documents != null)
         {
            for (int iDocs = 0; iDocs < QRBTRes.Documents.Length; iDocs++)
            {
               // Data starts at sheet row 1 because row 0 holds the headers.
               ws.Cells[rowIndex + 1, 0] = new ExcelLibrary.SpreadSheet.Cell(iDocs + 1);

               for (int field = 0; field < QRBTRes.Documents[iDocs].FieldData.Length; field++)
               {
                  // FieldData is matched to Fields by index, so a document must not carry more
                  // values than the type has fields.
                  ws.Cells[rowIndex + 1, field + 1] = getFormatted(QRBTRes.Fields[field], QRBTRes.Documents[iDocs].FieldData[field]);
               }

               // The trailer columns are placed from this document's FieldData length. They line
               // up with the header only when that equals Fields.Length.
               columnIndex = QRBTRes.Documents[iDocs].FieldData.Length + fieldGroupFieldTotal + 1;
               //write the filename
               ws.Cells[rowIndex + 1, columnIndex] = new ExcelLibrary.SpreadSheet.Cell(QRBTRes.Documents[iDocs].Name);
               columnIndex++;
               //write the database name
               if (isFederated)
               {
                  if (!dbNames.ContainsKey(QRBTRes.Documents[iDocs].DatabaseID))
                  {
                     // Names are cached per sheet, so each distinct database is looked up once per
                     // worksheet.
                     dbNames.Add(QRBTRes.Documents[iDocs].DatabaseID, getDatabaseName(QRBTRes.Documents[iDocs].DatabaseID));
                  }
                  ws.Cells[rowIndex + 1, columnIndex] = new ExcelLibrary.SpreadSheet.Cell(dbNames[QRBTRes.Documents[iDocs].DatabaseID]);
                  columnIndex++;
               }
               //write the page count
               ws.Cells[rowIndex + 1, columnIndex] = new ExcelLibrary.SpreadSheet.Cell(QRBTRes.Documents[iDocs].PageCount);

               // This resets to the first field group column, which sits just after the plain
               // field columns.
               columnIndex = QRBTRes.Documents[iDocs].FieldData.Length + 1;
               //clear our dynamic variables so that they can be set with the current document
               fieldGroupFieldTracker = 0;
               beginningFieldGroupData = columnIndex;
               myDynamicRows = rowIndex;
               myPageCount = 0;

               //bypass if no field group data
               if (QRBTRes.FieldGroups != null)
               {
                  //iterate through each Field Group Datum (i.e. field group)
                  foreach (FieldGroupData fieldGroupDatum in QRBTRes.Documents[iDocs].FieldGroupData)
                  {
                     //First and foremost, record what our current row is
                     myDynamicRowStart = myDynamicRows;
                     //reset the column count for eventual increment for next row
                     myDynamicCol = 0;
                     myVal = beginningFieldGroupData;
                     //Iterate through each group of field group instances
                     foreach (object[] resultRow in (object[][])fieldGroupDatum.FieldData)
                     {
                        // Make sure we're tracking how many rows are in each individual field group
                        if (((object[][])fieldGroupDatum.FieldData).Length > myPageCount)
                        {
                           // myPageCount ends as the largest group instance count minus one. With
                           // groups of 3 and 1 instances it is 2, so the next document starts
                           // three rows below this one.
                           myPageCount = ((object[][])fieldGroupDatum.FieldData).Length - 1;
                        }
                        //reset column increment every row
                        myDynamicCol = 0;
                        //reset the column count for eventual increment for next row
                        for (int field = 1; field < resultRow.Length; field++)
                        {
                           // FieldGroupData is matched to FieldGroups by position, so both must
                           // list the groups in the same order. Index 0 of each instance row is
                           // never written, matching the header, which skips PrimaryKey.
                           ws.Cells[myDynamicRowStart + 1, myVal] = getFormatted(QRBTRes.FieldGroups[fieldGroupFieldTracker].Fields[field], resultRow[field]);
                           //increment the column count
                           myVal++;
                           myDynamicCol++;
                        }
                        //reset column start for next row
                        myVal = beginningFieldGroupData;
                        //increment the row start row by 1
                        myDynamicRowStart++;
                        //Modify the row counter to accommodate the rows added from the field group instances
                        rowIndex++;
                     }
                     //modify our beginning field group data column by the amount of columns we added from our field group instances
                     beginningFieldGroupData += myDynamicCol;
                     //increment the field group tracker (i.e. this is count of number of field groups we've iterated through)
                     fieldGroupFieldTracker++;
                  }
                  // Adjust the next row marker (base was established at 1 extra to account for instance 0
                  rowIndex = myDynamicRows + myPageCount;
               }
               //go to the next row
               rowIndex++;
               // This is the next free row offset. The blank fill below starts at the row after
               // it.
               maxPageCount = rowIndex;
            }
         }
         //Finally, go through the rest of the worksheet and 
         //insert blank cells for just a decent set of rows
         //to look auto portion of the worksheet            
         for (int blankRows = 1; blankRows < 500; blankRows++)
         {
            // This writes empty cells in column 0 of the 499 rows after the data, from
            // maxPageCount+1 to maxPageCount+499. With no documents that is rows 1 to 499.
            ws.Cells[maxPageCount + blankRows, 0] = new ExcelLibrary.SpreadSheet.Cell("");
         }
         return ws;
      }
      #endregion  //Methods
      #endregion  //IQuery Members

      public class FexFile
      {
         public string InstallType;
         /// <summary>
         /// getFexData overwrites ServerName and UserName, while ReportName keeps this default.
         /// </summary>
         public string ServerName = "\"";
         public string UserName = "vuser";
         public string ReportName = "Internal FortisBlue data migration external server or app identifier";
         public string QueryName = "";
         public FexDatabase[] Databases;
         public FexDoc[] Documents;
      }

      public class FexDoc
      {
         /// <summary>
         /// XmlSerializer needs a public parameterless constructor.
         /// </summary>
         public FexDoc()
         {
         }

         public FexDoc(string docid, string fbid, string dbID, string dbName, string typeID, string typeName)
         {
            this.DocID = docid;
            this.FBID = fbid;
            this.DatabaseID = dbID;
            this.DatabaseName = dbName;
            this.TypeID = typeID;
            this.TypeName = typeName;
         }

         public string DocID;
         public string FBID;
         public string DatabaseID;
         public string DatabaseName;
         public string TypeID;
         public string TypeName;
      }

      public class FexDatabase
      {
         /// <summary>
         /// XmlSerializer needs a public parameterless constructor.
         /// </summary>
         public FexDatabase()
         {
         }

         public FexDatabase(string dbID, string dbName)
         {
            this.DatabaseID = dbID;
            this.DatabaseName = dbName;
         }

         public string DatabaseID;
         public string DatabaseName;

         /// <summary>
         /// Two entries are equal when both ID and display name match. Only pass a FexDatabase,
         /// because the cast throws for other types.
         /// </summary>
         public override bool Equals(object obj)
         {
            FexDatabase fexdb = (FexDatabase)obj;
            return (fexdb.DatabaseID == DatabaseID && fexdb.DatabaseName == DatabaseName);
         }
      }
   }//end class Query
}//end namespace
