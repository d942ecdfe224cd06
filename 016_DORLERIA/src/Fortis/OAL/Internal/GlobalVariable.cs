/*
 * Reads, lists, saves, deletes and resolves global-variable records kept in one system-database
 * table, using the typed dataset's FTBGlobalVariable table and the row helpers inherited from
 * ObjectBase. An instance is built around an ID, EstablishObject reads that row into private
 * fields, and GetSelectGVFieldData later copies those fields into a GlobalVariableField. The
 * listing methods map each row straight into the same shape instead. Integer codes in the
 * source-type, variable-type and data-type columns become enum description strings on read and
 * turn back into integers on write, with empty string or -1 when nothing matches. SetGV and
 * DeleteGlobalVariable work inside a TransactionScope and check usage through IsGVInUse.
 * ExecuteUserDefinedGlobalVariable produces a runtime value by script resolution, by an external
 * data source call, or from the stored literal.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OracleClient;
using DORLERIA.Fortis.Server.ResourceMgr;
using System.Collections.Generic;
using System.Collections;
using System.Transactions;
using System.Xml;

using DORLERIA.Fortis.OAL.Internal;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;
namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Wraps one global-variable row, or the whole table for the listing calls. Name, description,
    /// timestamp, dates and owner sit in ObjectBase properties; the other columns sit in the
    /// private fields below.
    /// </summary>
    public class GlobalVariable : ObjectBase
    {

        private const string PREINSERT = "[[][(]";
        private const string EQUALS = "=";
        /// <summary>
        /// Typed dataset given to the base constructor; its FTBGlobalVariable table supplies column
        /// metadata for every query and is the staging table for inserts and updates.
        /// </summary>
        private GlobalVariableDS _objTypedDS;


        /// <summary>
        /// Description string of the source-type code (column 2), or empty when the code matches no
        /// GVObjectType member.
        /// </summary>
        private string _strType; 
        /// <summary>
        /// Description string of the variable-type code (column 4).
        /// </summary>
        private string _strGlobalVarType; 
        /// <summary>
        /// Description string of the data-type code (column 5); null when that column is DBNull.
        /// </summary>
        private string _strDataType;
        private Guid _guidInputFormatID;
        private Guid _guidOutputFormatID;
        /// <summary>
        /// Literal value for variables whose source type is GlobalVariable;
        /// ExecuteUserDefinedGlobalVariable returns it after checks.
        /// </summary>
        private string _strSourceValue;
        /// <summary>
        /// Identifier handed to the external data source service when the source type is
        /// ExternalDataSource; Guid.Empty when the column is DBNull.
        /// </summary>
        private Guid _guidSourceId; 
        /// <summary>
        /// Scale, precision and size use -1 to mean the column was DBNull.
        /// </summary>
        private int _intScale;
        private int _intPrecision; 
        private int _intSize; 
        private Guid _guidDatabaseID;
        /// <summary>
        /// Script index text searched for other variables' GUIDs by the usage checks and passed to
        /// ExecuteScript; empty string, never null, after EstablishObject.
        /// </summary>
        private string _strIndexScript;


        /// <summary>
        /// Only sets the ID. The fields stay at their defaults until EstablishObject runs, so
        /// EstablishObject must come before GetSelectGVFieldData.
        /// </summary>
        internal GlobalVariable(Database objDB, Guid guidGVId)
            : this(objDB, new GlobalVariableDS())  
        {
            this.ObjectID = guidGVId;
        }

        /// <summary>
        /// Reads and writes go to the system database, and the base class is told which columns
        /// hold the row version and the identifier.
        /// </summary>
        private GlobalVariable(Database objDB, GlobalVariableDS objGVDS)
            : base(objDB, objGVDS)
        {
            UseSystemDatabase = true;
            _objTypedDS = (GlobalVariableDS)objGVDS;
            TimestampColumn = _objTypedDS.FTBGlobalVariable.TimestampColumn;
            ObjectIDColumn = _objTypedDS.FTBGlobalVariable.IDColumn;

        }



        /// <summary>
        /// Null before EstablishObject runs and when the column is DBNull.
        /// </summary>
        public string SourceValue
        {
            get
            {
                return _strSourceValue;
            }
        }


        /// <summary>
        /// Loads this object's row by matching the ID column against the formatted ObjectID
        /// literal. A missing row raises OALException, and every exception goes to
        /// LogManager.LogErrorWithReThrow with code ADM:901.
        /// </summary>
        internal void EstablishObject()   
        {
            try
            {

                // Row positions used here and in every other reader: 0 ID, 1 name, 2 source type,
                // 3 description, 4 variable type, 5 data type, 6 input format, 7 output format, 8
                // source value, 9 source ID, 10 scale, 11 precision, 12 size, 13 database ID, 14
                // timestamp, 15 created, 16 modified, 17 owner, 18 script index.
                object[] objRow = GetRow(_objTypedDS.FTBGlobalVariable, null, _objTypedDS.FTBGlobalVariable.IDColumn, FormatLiteral(this.ObjectID));

                if (objRow == null || objRow.Length == 0)
                {
                    throw new OALException(ObjectBase.rsMgr.GetText("SelectedGvNotFoundMessage"));
                }
                // The ID is re-parsed from the row's text, so the stored value must be a GUID
                // string or Guid's constructor throws.
                this.ObjectID = new System.Guid(Convert.ToString(objRow[0]));
                this.ObjectName = Convert.ToString(objRow[1]);
                this.ObjectType = DORLERIAObjectType.GlobalVariable;
                // The timestamp column arrives as a byte array and is converted to Rowver; a
                // DBNull here would fail the cast.
                this.ObjectTimestamp = (Rowver)(byte[])objRow[14];
                this.ObjectDescription = (objRow[3] == DBNull.Value) ? null : Convert.ToString(objRow[3]);
                this.ObjectDateCreated = (DateTime)objRow[15];
                this.ObjectDateModified = (DateTime)objRow[16];
                this.OwnerID = new Guid(Convert.ToString(objRow[17]));

                // Unmatched codes become an empty string rather than an error, so an unknown code
                // still loads.
                _strType = GetSourceType(Convert.ToInt32(objRow[2]));
                _strGlobalVarType = GetGVType(Convert.ToInt32(objRow[4]));
                _strDataType = (objRow[5] == DBNull.Value) ? null : GetGVDataType(Convert.ToInt32(objRow[5]));
                _guidInputFormatID = new System.Guid(Convert.ToString(objRow[6]));
                _guidOutputFormatID = new System.Guid(Convert.ToString(objRow[7]));
                _strSourceValue = (objRow[8] == DBNull.Value) ? null : Convert.ToString(objRow[8]);
                _guidSourceId = (objRow[9] == DBNull.Value) ? System.Guid.Empty : new System.Guid(Convert.ToString(objRow[9]));
                // A DBNull scale, precision or size becomes -1; AddNewGV and UpdateGV write these
                // numbers back as given.
                _intScale = (objRow[10] == DBNull.Value) ? -1 : Convert.ToInt32(objRow[10]);
                _intPrecision = (objRow[11] == DBNull.Value) ? -1 : Convert.ToInt32(objRow[11]);
                _intSize = (objRow[12] == DBNull.Value) ? -1 : Convert.ToInt32(objRow[12]);
                _guidDatabaseID = (objRow[13] == DBNull.Value) ? System.Guid.Empty : new System.Guid(Convert.ToString(objRow[13]));
                // Uses empty string for DBNull so that later IndexOf calls on the script index
                // have a non-null string.
                _strIndexScript = (objRow[18] == DBNull.Value) ? string.Empty : objRow[18].ToString();

            }
            catch (Exception exp)
            {
                LogManager.LogErrorWithReThrow(exp, "ADM:901");
            }
        }

        /// <summary>
        /// With false, returns only System and User variables sorted by name. With true, returns
        /// every row GetAllGlobalVariable yields. Gives an empty array when the filtered query
        /// returns null, and logs failures under ADM:908.
        /// </summary>
        public GlobalVariableField[] GetGlobalVariable(bool instanceVariablesIncluded)
        {
            object[][] objRows;
            List<GlobalVariableField> globalVariableList = new List<GlobalVariableField>();

            try
            {

                if (!instanceVariablesIncluded)
                {

                    // One comparison operator per condition; both conditions test for equality.
                    string[] objVals = new string[] { EQUALS, EQUALS };
                    // Logical operators sit between conditions, so two conditions need exactly one
                    // entry; OR lets a row match either value.
                    string[] objlogicals = new string[] { Logical.Or.ToString() };

                    GlobalVariableDS.FTBGlobalVariableDataTable ds = _objTypedDS.FTBGlobalVariable;

                    // The same column appears twice because each condition tests the variable-type
                    // column against a different value.
                    DataColumn[] objCols = new DataColumn[2] { _objTypedDS.FTBGlobalVariable.GlobalVarTypeColumn,
                                                               _objTypedDS.FTBGlobalVariable.GlobalVarTypeColumn };

                    // Values are the integer enum codes as text, in the same order as the columns.
                    // Instance variables have another code, so they are left out.
                    string[] strvalues = { ((int)GlobalVariableType.System).ToString(), ((int)GlobalVariableType.User).ToString() };
                    // The sort argument is the name column's name followed by the description of
                    // SortingFormat.Ascending.
                    objRows = GetRows(ds, null, objCols, strvalues, objlogicals, objVals, _objTypedDS.FTBGlobalVariable.NameColumn.ColumnName + Utils.GetDescription((SortingFormat)SortingFormat.Ascending));


                    if (objRows != null)
                    {
                        for (int i = 0; i < objRows.Length; i++)
                        {
                            GlobalVariableField objGlobalVariableField = new GlobalVariableField();
                            objGlobalVariableField.ID = new Guid(objRows[i][0].ToString());
                            objGlobalVariableField.Name = (string)objRows[i][1];
                            objGlobalVariableField.ObjectType = (int)DORLERIAObjectType.GlobalVariable;
                            // These direct unboxing casts need the provider to return Int32 for
                            // the code and numeric columns; GetAllGlobalVariable uses
                            // Convert.ToInt32 for the same columns.
                            objGlobalVariableField.Type = GetSourceType((Int32)objRows[i][2]);
                            objGlobalVariableField.Description = (objRows[i][3] == DBNull.Value) ? null : (string)objRows[i][3];
                            objGlobalVariableField.GlobalVarType = GetGVType((Int32)objRows[i][4]);
                            objGlobalVariableField.DataType = (objRows[i][5] == DBNull.Value) ? null : GetGVDataType((Int32)objRows[i][5]);
                            objGlobalVariableField.InputFormatID = new Guid(objRows[i][6].ToString());
                            objGlobalVariableField.OutputFormatID = new Guid(objRows[i][7].ToString());
                            objGlobalVariableField.SourceValue = (objRows[i][8] == DBNull.Value) ? null : (string)objRows[i][8];
                            objGlobalVariableField.SourceId = (objRows[i][9] == DBNull.Value) ? System.Guid.Empty : new System.Guid(objRows[i][9].ToString());
                            objGlobalVariableField.Scale = (objRows[i][10] == DBNull.Value) ? -1 : (int)objRows[i][10];
                            objGlobalVariableField.Precision = (objRows[i][11] == DBNull.Value) ? -1 : (int)objRows[i][11];
                            objGlobalVariableField.Size = (objRows[i][12] == DBNull.Value) ? -1 : (int)objRows[i][12];
                            objGlobalVariableField.DatabaseID = (objRows[i][13] == DBNull.Value) ? System.Guid.Empty : new System.Guid(objRows[i][13].ToString());
                            objGlobalVariableField.Timestamp = (Rowver)(byte[])objRows[i][14];
                            // Dates become culture-dependent text: the long date string, a space,
                            // then the long time string.
                            objGlobalVariableField.DateCreated = ((DateTime)objRows[i][15]).ToLongDateString() + " " + ((DateTime)objRows[i][15]).ToLongTimeString();
                            objGlobalVariableField.DateModified = ((DateTime)objRows[i][16]).ToLongDateString() + " " + ((DateTime)objRows[i][16]).ToLongTimeString();
                            objGlobalVariableField.OwnerID = new Guid(objRows[i][17].ToString());
                            // DBNull.ToString() yields an empty string, so ScriptIndexString is
                            // never null here.
                            objGlobalVariableField.ScriptIndexString = objRows[i][18].ToString();

                            globalVariableList.Add(objGlobalVariableField);
                        }
                    }
                }

                else
                {
                    globalVariableList.AddRange(GetAllGlobalVariable());
                }

            }
            catch (Exception exp)
            {
                LogManager.LogErrorWithReThrow(exp, "ADM:908");
            }

            return globalVariableList.ToArray();
        }

        /// <summary>
        /// Queries with the ID column and a null match value, sorted by name, and maps each
        /// returned row the way GetGlobalVariable does. IsGVInUse and GetGVUsageinPathExpression
        /// take this result as the set of variables to scan.
        /// </summary>
        private GlobalVariableField[] GetAllGlobalVariable()
        {
            object[][] objRows;

            objRows = GetRows(_objTypedDS.FTBGlobalVariable, null, _objTypedDS.FTBGlobalVariable.IDColumn, null, _objTypedDS.FTBGlobalVariable.NameColumn.ColumnName + Utils.GetDescription((SortingFormat)SortingFormat.Ascending));

            // objRows is used without a null check, so this relies on GetRows returning an array,
            // possibly empty.
            GlobalVariableField[] strRows = new GlobalVariableField[objRows.Length];

            for (int i = 0; i < objRows.Length; i++)
            {
                strRows[i] = new GlobalVariableField();
                strRows[i].ID = new Guid(objRows[i][0].ToString());
                strRows[i].Name = Convert.ToString(objRows[i][1]);
                strRows[i].ObjectType = (int)DORLERIAObjectType.GlobalVariable;
                strRows[i].Type = GetSourceType(Convert.ToInt32(objRows[i][2]));
                strRows[i].Description = (objRows[i][3] == DBNull.Value) ? null : Convert.ToString(objRows[i][3]);
                strRows[i].GlobalVarType = GetGVType(Convert.ToInt32(objRows[i][4]));
                strRows[i].DataType = (objRows[i][5] == DBNull.Value) ? null : GetGVDataType(Convert.ToInt32(objRows[i][5]));
                strRows[i].InputFormatID = new System.Guid(objRows[i][6].ToString());
                strRows[i].OutputFormatID = new Guid(objRows[i][7].ToString());
                strRows[i].SourceValue = (objRows[i][8] == DBNull.Value) ? null : Convert.ToString(objRows[i][8]);
                strRows[i].SourceId = (objRows[i][9] == DBNull.Value) ? System.Guid.Empty : new System.Guid(objRows[i][9].ToString());
                strRows[i].Scale = (objRows[i][10] == DBNull.Value) ? -1 : Convert.ToInt32(objRows[i][10]);
                strRows[i].Precision = (objRows[i][11] == DBNull.Value) ? -1 : Convert.ToInt32(objRows[i][11]);
                strRows[i].Size = (objRows[i][12] == DBNull.Value) ? -1 : Convert.ToInt32(objRows[i][12]);
                strRows[i].DatabaseID = (objRows[i][13] == DBNull.Value) ? System.Guid.Empty : new System.Guid(objRows[i][13].ToString());
                strRows[i].Timestamp = (Rowver)(byte[])objRows[i][14];
                strRows[i].DateCreated = ((DateTime)objRows[i][15]).ToLongDateString() + " " + ((DateTime)objRows[i][15]).ToLongTimeString();
                strRows[i].DateModified = ((DateTime)objRows[i][16]).ToLongDateString() + " " + ((DateTime)objRows[i][16]).ToLongTimeString();
                strRows[i].OwnerID = new System.Guid(objRows[i][17].ToString());
                strRows[i].ScriptIndexString = objRows[i][18].ToString();
            }

            return strRows;
        }


        /// <summary>
        /// Returns a snapshot built from the fields EstablishObject filled. An empty ObjectID is
        /// rejected with the not-found message, and errors are logged under ADM:902.
        /// </summary>
        public GlobalVariableField GetSelectGVFieldData()
        {
            GlobalVariableField objGVField = null;
            try
            {
                if (this.ObjectID == System.Guid.Empty)
                {
                    throw new OALException(ObjectBase.rsMgr.GetText("SelectedGvNotFoundMessage"));

                }

                objGVField = GetGlobalVariableField();
                
            }
            catch (Exception exp)
            {
                LogManager.LogErrorWithReThrow(exp, "ADM:902");

            }

            return objGVField;

        }


        /// <summary>
        /// Turns a stored source-type code into its enum description. Example: the integer of
        /// GVObjectType.Script gives Utils.GetDescription(GVObjectType.Script). Any other number
        /// gives an empty string.
        /// </summary>
        private static string GetSourceType(int intEnumValue)
        {
            string strType = string.Empty;
            if (intEnumValue == Convert.ToInt32(GVObjectType.GlobalVariable))
                strType = Utils.GetDescription(GVObjectType.GlobalVariable);
            else if (intEnumValue == Convert.ToInt32(GVObjectType.Environment))
                strType = Utils.GetDescription(GVObjectType.Environment);
            else if (intEnumValue == Convert.ToInt32(GVObjectType.ExternalDataSource))
                strType = Utils.GetDescription(GVObjectType.ExternalDataSource);
            else if (intEnumValue == Convert.ToInt32(GVObjectType.Script))
                strType = Utils.GetDescription(GVObjectType.Script);

            return strType;
        }


        /// <summary>
        /// Same mapping for User, System and Instance codes; an unmatched code gives an empty
        /// string.
        /// </summary>
        private static string GetGVType(int intEnumValue)
        {
            string strGVType = string.Empty;

            if (intEnumValue == Convert.ToInt32(GlobalVariableType.User))
                strGVType = Utils.GetDescription(GlobalVariableType.User);
            else if (intEnumValue == Convert.ToInt32(GlobalVariableType.System))
                strGVType = Utils.GetDescription(GlobalVariableType.System);
            else if (intEnumValue == Convert.ToInt32(GlobalVariableType.Instance))
                strGVType = Utils.GetDescription(GlobalVariableType.Instance);

            return strGVType;
        }


        /// <summary>
        /// Same mapping over the ten GlobalVariableDataType members; an unmatched code gives an
        /// empty string.
        /// </summary>
        private static string GetGVDataType(int intEnumValue)
        {
            string strGVDataType = string.Empty;

            if (intEnumValue == Convert.ToInt32(GlobalVariableDataType.Boolean))
                strGVDataType = Utils.GetDescription(GlobalVariableDataType.Boolean);
            else if (intEnumValue == Convert.ToInt32(GlobalVariableDataType.Currency))
                strGVDataType = Utils.GetDescription(GlobalVariableDataType.Currency);
            else if (intEnumValue == Convert.ToInt32(GlobalVariableDataType.Date))
                strGVDataType = Utils.GetDescription(GlobalVariableDataType.Date);
            else if (intEnumValue == Convert.ToInt32(GlobalVariableDataType.Datetime))
                strGVDataType = Utils.GetDescription(GlobalVariableDataType.Datetime);
            else if (intEnumValue == Convert.ToInt32(GlobalVariableDataType.Decimal))
                strGVDataType = Utils.GetDescription(GlobalVariableDataType.Decimal);
            else if (intEnumValue == Convert.ToInt32(GlobalVariableDataType.Integer))
                strGVDataType = Utils.GetDescription(GlobalVariableDataType.Integer);
            else if (intEnumValue == Convert.ToInt32(GlobalVariableDataType.MemoType))
                strGVDataType = Utils.GetDescription(GlobalVariableDataType.MemoType);
            else if (intEnumValue == Convert.ToInt32(GlobalVariableDataType.RealNumber))
                strGVDataType = Utils.GetDescription(GlobalVariableDataType.RealNumber);
            else if (intEnumValue == Convert.ToInt32(GlobalVariableDataType.String))
                strGVDataType = Utils.GetDescription(GlobalVariableDataType.String);
            else if (intEnumValue == Convert.ToInt32(GlobalVariableDataType.Time))
                strGVDataType = Utils.GetDescription(GlobalVariableDataType.Time);

            return strGVDataType;
        }


        /// <summary>
        /// Inverse of GetSourceType, comparing case-insensitively with each description; returns -1
        /// when nothing matches, so a read and a later write keep known codes.
        /// </summary>
        private static int GetTypeInt(string strType)
        {
            int intType = -1;

            if (string.Compare(strType, Utils.GetDescription(GVObjectType.GlobalVariable), true) == 0)
                intType = Convert.ToInt32(GVObjectType.GlobalVariable);
            else if (string.Compare(strType, Utils.GetDescription(GVObjectType.Environment), true) == 0)
                intType = Convert.ToInt32(GVObjectType.Environment);
            else if (string.Compare(strType, Utils.GetDescription(GVObjectType.ExternalDataSource), true) == 0)
                intType = Convert.ToInt32(GVObjectType.ExternalDataSource);
            else if (string.Compare(strType, Utils.GetDescription(GVObjectType.Script), true) == 0)
                intType = Convert.ToInt32(GVObjectType.Script);

            return intType;
        }


        /// <summary>
        /// Inverse of GetGVType; unmatched or null input gives -1.
        /// </summary>
        private static int GetGVTypeInt(string strGVType)
        {
            int intGVType = -1;
            if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableType.User), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableType.User);
            else if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableType.System), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableType.System);
            else if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableType.Instance), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableType.Instance);

            return intGVType;
        }


        /// <summary>
        /// Inverse of GetGVDataType. string.Compare treats null as unequal to any description, so a
        /// null DataType, as loaded from a DBNull column, is written back as -1.
        /// </summary>
        private static int GetGVDataTypeInt(string strGVType)
        {
            int intGVType = -1;
            if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableDataType.Boolean), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableDataType.Boolean);
            else if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableDataType.Currency), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableDataType.Currency);
            else if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableDataType.Date), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableDataType.Date);
            else if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableDataType.Datetime), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableDataType.Datetime);
            else if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableDataType.Decimal), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableDataType.Decimal);
            else if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableDataType.Integer), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableDataType.Integer);
            else if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableDataType.MemoType), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableDataType.MemoType);
            else if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableDataType.RealNumber), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableDataType.RealNumber);
            else if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableDataType.String), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableDataType.String);
            else if (string.Compare(strGVType, Utils.GetDescription(GlobalVariableDataType.Time), true) == 0)
                intGVType = Convert.ToInt32(GlobalVariableDataType.Time);

            return intGVType;
        }




        /// <summary>
        /// Deletes this variable's row. A variable still referenced elsewhere is not deleted: the
        /// method logs ADM:903 and returns GlobalVariableInUse instead of throwing. Returns OK once
        /// the delete succeeds.
        /// </summary>
        public FortisReturnStatus DeleteGlobalVariable()
        {
            
            // Records which check failed so the catch block can pick the log code: 1 for no row, 2
            // for several rows, 0 for anything else.
            int intErrNo = 0;
            try
            {

                if (this.ObjectID == System.Guid.Empty)
                {
                    throw new OALException(ObjectBase.rsMgr.GetText("SelectedGvNotFoundMessage"));

                }

                // Checks usage through the base ID property before opening a transaction.
                if(IsGVInUse(this.ID))
                {
                    LogManager.LogInformation(ObjectBase.rsMgr.GetText("ADM:903"));
                    return FortisReturnStatus.GlobalVariableInUse;
                }


                // scopeOption and options are inherited settings. The scope is disposed in the
                // finally block, and disposing without Complete rolls the delete back.
                TransactionScope txtScope = new TransactionScope(scopeOption, options);
                 int[] intRowsAffected;
                 try
                 {
                     string[] objTableNames = new string[] { _objTypedDS.FTBGlobalVariable.TableName };
                     string[] objColNames = new string[] { _objTypedDS.FTBGlobalVariable.IDColumn.ColumnName };
                     // Deletes by ID; the result has one count per table name, so index 0 is this
                     // table.
                     intRowsAffected = DeleteDataTableRecords(objTableNames, objColNames, new string[] { FormatLiteral(this.ObjectID) });

                     // Zero rows means the variable had already gone. More than one means the ID
                     // was not unique. Both throw before Complete, so nothing is committed.
                     if (intRowsAffected[0] == 0)
                     {
                         intErrNo = 1;
                         throw new OALException(ObjectBase.rsMgr.GetText("SelectedGvNotFoundMessage"));
                     }

                     else if (intRowsAffected[0] > 1)
                     {
                         intErrNo = 2;
                         throw new OALException(ObjectBase.rsMgr.GetText("MutipleGvMessage"));
                     }
                    
                     // Reached only when exactly one row was removed.
                     txtScope.Complete();

                 }
                 finally
                 {
                     txtScope.Dispose();
                 }
                    
            }
            catch (Exception exp)
            {
                // Maps the failure to ADM:904 for a missing row, ADM:909 for multiple rows and
                // ADM:910 otherwise.
                if (intErrNo == 1)
                    LogManager.LogErrorWithReThrow(exp, "ADM:904");
                else if (intErrNo == 2)
                    LogManager.LogErrorWithReThrow(exp, "ADM:909");
                else
                    LogManager.LogErrorWithReThrow(exp, "ADM:910");
            }

            return FortisReturnStatus.OK;
        }


        /// <summary>
        /// Gathers every place a variable is referenced: folders in each user database, the data
        /// dictionary, types, saved settings, external data sources, and other variables' script
        /// index text. IsGVInUse checks the same sources in the same order but stops at the first
        /// hit.
        /// </summary>
        public Usage[] GetGVUsage(Guid guidGVID)
        {
            List<Usage> objUsageList = new List<Usage>();
            Guid[] arrDBGuids = this.DB.GetUserDatabaseIDs();
            ArrayList objUsageAL = new ArrayList();
            Database objDatabase;
            Folder objFolder;
            foreach (Guid dbGuid in arrDBGuids)
            {
                // Each user database is opened for the current user, and its folder at Guid.Empty
                // is asked for folders that use the variable.
                objDatabase = DatabaseFactory.GetFactory().GetDatabase(dbGuid, this.DB.User);
                objFolder = FolderFactory.GetFactory().GetFolder(objDatabase, Guid.Empty);
                objUsageAL = objFolder.GetFolderByGV(guidGVID);
                if (objUsageAL != null)
                {
                    for (int intULCtr = 0; intULCtr < objUsageAL.Count; intULCtr++)
                    {
                        // Null entries from the folder result are skipped.
                        if (objUsageAL[intULCtr] != null)
                            objUsageList.Add((Usage)objUsageAL[intULCtr]);
                    }
                }
            }

            DataDictionary objDataDictionary = DataDictionaryFactory.GetFactory().GetDataDictionary(this.DB, Guid.Empty);

            objUsageList.AddRange(objDataDictionary.GetGVUsage(guidGVID));


            RWFortisType objFortisType = new RWFortisType(this.DB);

            // The type list is copied to an Array; the cast to Usage[] below succeeds only when
            // its elements are Usage objects.
            Array arrUsage = objFortisType.GetTypesByGVID(guidGVID).ToArray();

            if (arrUsage != null && arrUsage.Length > 0)
            {
                objUsageList.AddRange((Usage[])arrUsage);
            }

            SavedSettings objSavedSettings = SavedSettingsFactory.GetFactory().GetSavedSetting(this.DB, System.Guid.Empty);

            Usage[] objUsageArray = objSavedSettings.GetGvUsageInSavedSetting(guidGVID);

            if (objUsageArray != null)
                objUsageList.AddRange(objUsageArray);

            ExternalDataSource objExternalDataSource = ExternalDataSourceFactory.GetFactory().GetExternalDataSource(this.DB, System.Guid.Empty);

            Usage[] objExtDataSourceUsage = objExternalDataSource.GetGvUsageInEDS(guidGVID);
            if (objExtDataSourceUsage != null)
                objUsageList.AddRange(objExtDataSourceUsage);

            // The array from GetGVUsageinPathExpression is sized to the variable count and has
            // null slots after the matches, so only non-null entries are copied.
            Usage[] objGVFieldList = GetGVUsageinPathExpression(guidGVID);
            for (int intCtr = 0; intCtr < objGVFieldList.Length; intCtr++)
            {
                if (objGVFieldList[intCtr] != null)
                    objUsageList.Add(objGVFieldList[intCtr]);
            }
            return objUsageList.ToArray();
        }

        /// <summary>
        /// Returns true at the first source that references the variable, and false only after
        /// every check finds nothing. Each database and factory call is made in turn, so the cost
        /// grows with the number of user databases.
        /// </summary>
        public bool IsGVInUse(Guid guidGVID)
        {
            bool isInUse=false;
            Guid[] arrDBGuids = this.DB.GetUserDatabaseIDs();
            Folder objFolder = null;


            foreach (Guid dbGuid in arrDBGuids)
            {
                Database objDatabase = DatabaseFactory.GetFactory().GetDatabase(dbGuid, this.DB.User);
                objFolder = FolderFactory.GetFactory().GetFolder(objDatabase, Guid.Empty);

                // Count is read directly on the folder result.
                if (objFolder.GetFolderByGV(guidGVID).Count > 0)
                    return true;
            }

            DataDictionary objDataDictionary = DataDictionaryFactory.GetFactory().GetDataDictionary(this.DB, Guid.Empty);
            if (objDataDictionary.GetGVUsage(guidGVID).Length > 0)
                return true;


            RWFortisType objFortisType = new RWFortisType(this.DB);

            if (objFortisType.GetTypesByGVID(guidGVID).Count > 0)
                return true;

            SavedSettings objSavedSettings = SavedSettingsFactory.GetFactory().GetSavedSetting(this.DB, System.Guid.Empty);

            Usage[] objUsageArray = objSavedSettings.GetGvUsageInSavedSetting(guidGVID);

            if (objUsageArray != null && objUsageArray.Length>0)
                return true;

            ExternalDataSource objExternalDataSource = ExternalDataSourceFactory.GetFactory().GetExternalDataSource(this.DB, System.Guid.Empty);

            Usage[] objExtDataSourceUsage = objExternalDataSource.GetGvUsageInEDS(guidGVID);
            if (objExtDataSourceUsage != null && objExtDataSourceUsage.Length > 0)
                return true;

            // The last check scans every variable's script index text, case-insensitively, for the
            // GUID's standard hyphenated text. Example: script text containing the GUID in upper
            // case still matches.
            GlobalVariableField[] gvList = (GlobalVariableField[])this.GetGlobalVariable(true);
            foreach (GlobalVariableField glf in gvList)
            {
                if (glf.ScriptIndexString.ToUpper().IndexOf(guidGVID.ToString().ToUpper()) > -1)
                {
                    return true;
                }
            }

            return isInUse;
        }

        /// <summary>
        /// Reports variables whose script index text contains the given GUID. The match is
        /// case-sensitive against Guid.ToString(), which is lower-case hex. Matches fill the array
        /// from the front and the other slots stay null. Example: with 5 variables and 2 matches,
        /// slots 0 and 1 hold Usage objects and slots 2 to 4 are null.
        /// </summary>
        public Usage[] GetGVUsageinPathExpression(Guid guidGV)
        {
            GlobalVariableField[] objGVFieldList = GetAllGlobalVariable();

            Usage[] gvFieldUsageList = new Usage[objGVFieldList.Length];
            int i = 0;        
            for (int intCtr = 0; intCtr < objGVFieldList.Length; intCtr++)            
            {
                if (objGVFieldList[intCtr].ScriptIndexString != null && objGVFieldList[intCtr].ScriptIndexString.IndexOf(guidGV.ToString()) > -1)
                {
                    gvFieldUsageList[i] = new Usage();
                    gvFieldUsageList[i].ObjectID = objGVFieldList[intCtr].ID;
                    gvFieldUsageList[i].ObjectName = objGVFieldList[intCtr].Name;
                    // Path is the admin root node text, a backslash, then the global-variable
                    // object text, all from ResourceMgr.
                    gvFieldUsageList[i].ObjectPath = ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + ResourceMgr.GetInstance().GetText("GlobalVariableObject");
                    gvFieldUsageList[i].ObjectType = ResourceMgr.GetInstance().GetText("GlobalVariableObject");
                    i++;
                }
            }        
            
            return gvFieldUsageList;
        }

        /// <summary>
        /// Saves the given field inside one transaction: a duplicate-name check, then an insert
        /// when this object has no ID yet or an update otherwise. Returns the resulting ID;
        /// failures are logged under ADM:911.
        /// </summary>
        public Guid SetGV(GlobalVariableField objGVCommon)
        {
            Guid returnGuid=Guid.Empty;
                try
                {


                    using (TransactionScope txtScope = new TransactionScope(scopeOption, options))
                    {
                        // Returns only the ID column of rows whose name equals the new name, and
                        // compares them against the field's ID.
                        if (IsDuplicate(_objTypedDS.FTBGlobalVariable, new DataColumn[] { _objTypedDS.FTBGlobalVariable.IDColumn }, _objTypedDS.FTBGlobalVariable.NameColumn, FormatLiteral(objGVCommon.Name), objGVCommon.ID))
                        {
                            throw new OALException(ObjectBase.rsMgr.GetText("DuplicateGvMessage"));

                        }


                        // Whether this is an insert or an update depends on this object's
                        // ObjectID, not on objGVCommon.ID.
                        if (this.ObjectID == System.Guid.Empty)
                        {
                            returnGuid= AddNewGV(objGVCommon);
                        }


                        else
                        {
                             returnGuid=UpdateGV(objGVCommon);
                        }


                        // Without Complete, disposing the using block rolls back the insert or
                        // update.
                        txtScope.Complete();
                    }

                    
                }
                catch (Exception exp)
                {
                    LogManager.LogErrorWithReThrow(exp, "ADM:911");
                }
            

            return returnGuid;
        }

    
        // call for add with newly created guid     
        private Guid AddNewGV(GlobalVariableField objGVCommon)
        {
            // A new GUID is assigned to this instance, so afterwards it stands for the inserted
            // row and GetSelectGVFieldData reports it.
            this.ObjectID = System.Guid.NewGuid();
            this.ObjectTimestamp = new Rowver();
            this.ObjectName = objGVCommon.Name;
            this.ObjectDescription = objGVCommon.Description;
            // Created and modified times use UTC, unlike the local-culture text formatting on
            // read.
            this.ObjectDateCreated = System.DateTime.UtcNow; ;
            this.ObjectDateModified = System.DateTime.UtcNow;
            this.OwnerID = objGVCommon.OwnerID;


            // Clearing first leaves exactly one row in the staging table, so the insert count
            // should be 1.
            _objTypedDS.FTBGlobalVariable.Clear();
            // Arguments follow the column order listed in EstablishObject. Description strings are
            // turned back into codes, and unmatched ones are stored as -1.
            _objTypedDS.FTBGlobalVariable.AddFTBGlobalVariableRow(
                    this.ObjectID,
                    this.ObjectName,
                    GetTypeInt(objGVCommon.Type),
                    objGVCommon.Description,
                    GetGVTypeInt(objGVCommon.GlobalVarType),
                    GetGVDataTypeInt(objGVCommon.DataType),
                    objGVCommon.InputFormatID,
                    objGVCommon.OutputFormatID,
                    objGVCommon.SourceValue,
                    objGVCommon.SourceId,
                    objGVCommon.Scale,
                    objGVCommon.Precision,
                    objGVCommon.Size,
                    objGVCommon.DatabaseID,
                    (byte[])this.ObjectTimestamp,
                    this.ObjectDateCreated,
                    this.ObjectDateModified,
                    this.OwnerID,
                    objGVCommon.ScriptIndexString
                );
            // Insert the global variable now!
            int[] objRowsAffected = InsertDataTableRecords(new DataTable[] { _objTypedDS.FTBGlobalVariable });

            // Any count other than one throws; inside SetGV's scope this stops Complete, so the
            // insert is rolled back.
            if (objRowsAffected[0] != 1)
            {
                throw new OALException(ObjectBase.rsMgr.GetText("MutipleGvAddedMessage"));
            }

            return this.ObjectID;
        }

        //call for add existing guid and edit
        private Guid UpdateGV(GlobalVariableField objGVCommon)
        {
            // Editing is refused while the variable is referenced anywhere IsGVInUse looks; the
            // message is formatted with the variable's name.
            if(IsGVInUse(objGVCommon.ID))
            {
                throw new OALException(string.Format(ObjectBase.rsMgr.GetText("GvUsedMessage"), objGVCommon.Name));
            }
           
            
                // The staging row is rebuilt from the caller's field but keeps this object's
                // timestamp and dates, which EstablishObject loaded, serialised into the row.
                _objTypedDS.FTBGlobalVariable.Clear();
                _objTypedDS.FTBGlobalVariable.AddFTBGlobalVariableRow(
                        objGVCommon.ID,
                        objGVCommon.Name,
                        GetTypeInt(objGVCommon.Type),
                        objGVCommon.Description,
                        GetGVTypeInt(objGVCommon.GlobalVarType),
                        GetGVDataTypeInt(objGVCommon.DataType),
                        objGVCommon.InputFormatID,
                        objGVCommon.OutputFormatID,
                        objGVCommon.SourceValue,
                        objGVCommon.SourceId,
                        objGVCommon.Scale,
                        objGVCommon.Precision,
                        objGVCommon.Size,
                        objGVCommon.DatabaseID,
                        Utils.Serialize(this.ObjectTimestamp),
                        this.ObjectDateCreated,
                        this.ObjectDateModified,
                        objGVCommon.OwnerID,
                        objGVCommon.ScriptIndexString
                    );


                // AcceptChanges marks the new row Unchanged, so the DateModified assignment below
                // leaves it Modified rather than Added, and the row is sent as an update rather
                // than an insert.
                _objTypedDS.FTBGlobalVariable.AcceptChanges();


                // Only the modification time is refreshed; the creation time stays as loaded.
                _objTypedDS.FTBGlobalVariable[0].DateModified = System.DateTime.UtcNow;
                UpdateDataTableRecords(new DataTable[] { _objTypedDS.FTBGlobalVariable });

                // This will update the GV

                return this.ObjectID;
        }

        /// <summary>
        /// Looks up rows whose name equals matchValue. A new object with no such rows returns
        /// false. When this object's ID equals id and exactly one row matches, it returns true if
        /// that row belongs to a different ID. More than one row throws MultipleGvPresentMessage.
        /// Every other path returns false. Example: renaming variable A to a name held only by B
        /// gives one row with B's ID, so the result is true.
        /// </summary>
        private bool IsDuplicate(DataTable table, DataColumn[] colArray, DataColumn matchColumn, string matchValue, Guid id)
        {
            object[][] objRows = GetRows(table, colArray, matchColumn, matchValue);

            if (this.ObjectID == System.Guid.Empty && objRows!=null && objRows.Length == 0)
            {
                return false;
            }
            else if (this.ObjectID == id && objRows.Length == 1)
            {
               if (new Guid(objRows[0][0].ToString()) != id)
                    return true;
              }
                else if (objRows.Length > 1)
                {
                    throw new OALException(ObjectBase.rsMgr.GetText("MultipleGvPresentMessage"));
                }
            
            
            return false;
        }

        /// <summary>
        /// Produces a value by source type: Script resolves the script index, ExternalDataSource
        /// calls the data source service, GlobalVariable returns the stored literal after
        /// validation, and Environment or any unmatched type returns an empty string.
        /// </summary>
        internal string ExecuteUserDefinedGlobalVariable(object caller, GlobalVariableField globalVariableField, int recursionCount)
        {
            string resolvedUserGVValue = string.Empty;

            // The guard fires when the count equals 2, raising the external data source message
            // before any work is done.
            if (recursionCount == 2)
                throw new OALException(ObjectBase.rsMgr.GetText("EdsGvMessage"));

            if (string.Compare(globalVariableField.Type, Utils.GetDescription(GVObjectType.Script), true) == 0)
            {
                // recursionCount is passed on unchanged to the script resolver.
                resolvedUserGVValue = this.ExecuteScript(caller, globalVariableField.ScriptIndexString, recursionCount);
            }
            else if (string.Compare(globalVariableField.Type, Utils.GetDescription(GVObjectType.ExternalDataSource), true) == 0)
            {
                RemoteServiceManager objSvcMgr = RemoteServiceManager.GetInstance();

                System.Type objType = typeof(IEDSService);
                Guid testGuid = Guid.Empty;
                // The service is looked up by interface type, with Guid.Empty's text as the key.
                IEDSService objEDSService = objSvcMgr.GetService(objType, testGuid.ToString()) as IEDSService;

                // Only the source ID is supplied; every other argument is null or zero.
                string eDs = objEDSService.ExecuteEDS(null, null, null, 0, globalVariableField.SourceId, 0);

                DataSet eDsDS = new DataSet();

                 // The service result is XML. DTD processing is prohibited and no resolver is set
                 // before it is loaded into a DataSet.
                 StringReader reader = new StringReader(eDs);
                 XmlReaderSettings readerSettings = new XmlReaderSettings();
                 readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                 readerSettings.XmlResolver = null;
                 using (XmlReader xmlReader = XmlReader.Create(reader, readerSettings))
                 {
                     eDsDS.ReadXml(xmlReader);
                 }

                // Only the first cell of the first table is used, trimmed. With no table or no
                // rows the value stays an empty string.
                if (eDsDS != null && eDsDS.Tables.Count > 0 && eDsDS.Tables[0].Rows.Count > 0)
                {
                    resolvedUserGVValue = eDsDS.Tables[0].Rows[0][0].ToString().Trim();
                }
            }
            else if (string.Compare(globalVariableField.Type, Utils.GetDescription(GVObjectType.Environment), true) != 0)
            {
                if (string.Compare(globalVariableField.Type, Utils.GetDescription(GVObjectType.GlobalVariable), true) == 0)
                {
                    resolvedUserGVValue = globalVariableField.SourceValue;

                    // Checks that the literal fits the data type and size; a size of -1 from a
                    // DBNull column is passed as the text "-1".
                    if (!Utils.CheckCompatibility(resolvedUserGVValue, globalVariableField.DataType,
                        globalVariableField.Size.ToString()))
                        throw new OALException(
                            string.Format(ObjectBase.rsMgr.GetText("GvSaveMessage"),
                                          resolvedUserGVValue, globalVariableField.DataType));
                    // Compares with literal type names case-insensitively, so scale and precision
                    // are enforced only when the stored description equals one of these strings.
                    if (string.Compare(globalVariableField.DataType, "Real Number", true) == 0 ||
                        string.Compare(globalVariableField.DataType, "Decimal", true) == 0 ||
                        string.Compare(globalVariableField.DataType, "Currency", true) == 0)
                    {
                        // The helper may rewrite the value through ref, for example adjusting it
                        // to the given scale and precision.
                        Utils.CheckScalePrecisionForGV(ref resolvedUserGVValue, globalVariableField.Scale,
                                                       globalVariableField.Precision);

                        // The helper reports overflow by setting the value to the text "error",
                        // which is turned into an OverflowMessage exception.
                        if (resolvedUserGVValue == "error")
                        {
                            throw new OALException(ObjectBase.rsMgr.GetText("OverflowMessage"));
                        }

                    }
                }
            }
            return resolvedUserGVValue;
        }

        /// <summary>
        /// Builds the return shape from base properties and the cached fields. Dates use the same
        /// long date plus long time format as the listing methods, so single and listed results
        /// match.
        /// </summary>
        private GlobalVariableField GetGlobalVariableField()
        {
            GlobalVariableField objGVCommon = new GlobalVariableField();
            objGVCommon.ID = this.ObjectID;
            objGVCommon.Name = this.ObjectName;
            objGVCommon.ObjectType = (int)this.ObjectType;
            objGVCommon.Type = _strType;
            objGVCommon.Description = this.ObjectDescription;
            objGVCommon.GlobalVarType = _strGlobalVarType;
            objGVCommon.DataType = _strDataType;
            objGVCommon.InputFormatID = _guidInputFormatID;
            objGVCommon.OutputFormatID = _guidOutputFormatID;
            objGVCommon.SourceValue = _strSourceValue;
            objGVCommon.SourceId = _guidSourceId;
            objGVCommon.Scale = _intScale;
            objGVCommon.Precision = _intPrecision;
            objGVCommon.Size = _intSize;
            objGVCommon.DatabaseID = _guidDatabaseID;
            objGVCommon.Timestamp = (Rowver)this.ObjectTimestamp;
            objGVCommon.DateCreated = this.ObjectDateCreated.ToLongDateString()+" "+this.ObjectDateCreated.ToLongTimeString();
            objGVCommon.DateModified = this.ObjectDateModified.ToLongDateString()+" "+this.ObjectDateModified.ToLongTimeString();
            objGVCommon.OwnerID = this.OwnerID;
            objGVCommon.ScriptIndexString = _strIndexScript;

            return objGVCommon;

        }

        /// <summary>
        /// Commas in the script index are replaced with backslashes before resolution. Example:
        /// "a,b,c" becomes "a\b\c".
        /// </summary>
        private string ExecuteScript(object objCaller,string strScriptIndex,int recursionCount)
        {
            
            strScriptIndex = strScriptIndex.Replace(",", "\\");

            ResolveVariable objResolveVar = new ResolveVariable(this.DB);
            return objResolveVar.ResolveQueryString(objCaller, strScriptIndex, recursionCount);
        }




        /// <summary>
        /// Lists variables whose input format column equals the given mask ID; the output format
        /// column is not checked. Returns an empty array when none match.
        /// </summary>
        internal Usage[] GVUsageInFormatMask(Guid formatMaskID)
        {
            DataColumn[] objColumns = new DataColumn[] { _objTypedDS.FTBGlobalVariable.IDColumn, _objTypedDS.FTBGlobalVariable.NameColumn, _objTypedDS.FTBGlobalVariable.InputFormatIDColumn };
            DataColumn valueColumn = _objTypedDS.FTBGlobalVariable.InputFormatIDColumn;

            object[][] gvFormats = GetRows(_objTypedDS.FTBGlobalVariable, objColumns, valueColumn, FormatLiteral(formatMaskID));
            List<Usage> usageArray = new List<Usage>();

            if (gvFormats != null && gvFormats.Length > 0)
            {
                Usage usage = null;
                // Path and type text are built once and shared by every Usage in the result.
                string usagePath = ObjectBase.rsMgr.GetText("AdminRootNode") + "\\" + ObjectBase.rsMgr.GetText("GlobalVariableObject");
                string usageType = ObjectBase.rsMgr.GetText("GlobalVariableObject");

                for (int intCtr = 0; intCtr < gvFormats.Length; intCtr++)
                {
                    usage = new Usage();
                    usage.ObjectID = new Guid(gvFormats[intCtr][0].ToString());
                    usage.ObjectName = gvFormats[intCtr][1].ToString();
                    usage.ObjectPath = usagePath;
                    usage.ObjectType = usageType;
                    usageArray.Add(usage);
                }
            }

            return usageArray.ToArray();
        }
        /// <summary>
        /// Runs the same query as GVUsageInFormatMask but only reports whether any row matched.
        /// </summary>
        internal bool IsGVUsingFormatMask(Guid formatMaskID)
        {
            DataColumn[] objColumns = new DataColumn[] { _objTypedDS.FTBGlobalVariable.IDColumn, _objTypedDS.FTBGlobalVariable.NameColumn, _objTypedDS.FTBGlobalVariable.InputFormatIDColumn };
            DataColumn valueColumn = _objTypedDS.FTBGlobalVariable.InputFormatIDColumn;

            object[][] gvFormats = GetRows(_objTypedDS.FTBGlobalVariable, objColumns, valueColumn,  FormatLiteral(formatMaskID));

            if (gvFormats != null && gvFormats.Length > 0)
            {
                return true;
            }

            return false;
        }


    }
}
