/*
 * Loads, lists, saves and deletes external data source records in the FTBExternalDataSource table
 * of the system database, and reports where a data source or a global variable is used.
 * EstablishObject fills the public fields from one row by ObjectID. GetSelectEDSFieldData packs
 * those fields into an ExternalDataSourceField. SetEDS takes one back, inserting when ObjectID is
 * empty and updating otherwise, inside a TransactionScope. The Request text is passed through a
 * lazily created ResolveVariable: GetVariablesNames on reads, and GetVariableGuid on saves and
 * usage searches. Web method parameters are stored as a BinaryFormatter blob, and the load, list,
 * save and delete methods wrap any failure in an OALException carrying a localized message.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Reflection;
using Microsoft.Win32;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DORLERIA.Fortis.Server.ResourceMgr;
using System.Transactions;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;
using Type = System.Type;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Class implements the ExternalDataSource object functions.
    /// </summary>
    public class ExternalDataSource : ObjectBase
    {
        #region Constant(s)
        /// <summary>
        /// Marker searched for in Request text. GetExternalDataSource and SetEDS run variable
        /// resolution on a request only when it contains this marker, while EstablishObject and
        /// GetGvUsageInEDS resolve every request.
        /// </summary>
        private const string _PREINSERT = "@[(";
        #endregion
        #region Attribute(s)
        /// <summary>
        /// Typed dataset shared by every method here; AddNewEDS and UpdateEDS clear it and add one
        /// row before writing, and GetEDSUsage reads its FTBGlobalVariable table.
        /// </summary>
        private ExternalDataSourceDS _objTypedDS;
        /// <summary>
        /// The public fields mirror the columns of one FTBExternalDataSource row. EstablishObject
        /// and AddNewEDS set them, and GetSelectEDSFieldData and UpdateEDS read them, so they hold
        /// the last loaded or inserted state, not the values passed to the last update.
        /// </summary>
        public int _intEDSConnectionType;
        /// <summary>
        /// -1 when the column is DBNull, as set by EstablishObject.
        /// </summary>
        public int _intDatasourceType;
        public string _strDatasourceProvider;
        public string _strDatasourceLocation;
        public int _intAuthenticationType;
        public string _strSourceName;
        public string _strRefreshRate;
        /// <summary>
        /// Holds the request after GetVariablesNames in EstablishObject, or the value given to
        /// AddNewEDS after SetEDS converted it.
        /// </summary>
        public string _strRequest;
        public string _strResponseSchema;
        /// <summary>
        /// -1 when the column is DBNull.
        /// </summary>
        public int _intIsEnabled;
        public string _strXslTemplate;
        public int _intIsIP;
        public int _intIsStatic;
        /// <summary>
        /// Deserialized from the binary column, or null when the column is DBNull; AddNewEDS does
        /// not assign it.
        /// </summary>
        public ExternalDataSourceWebMethodParameters[] _arrWebMethodParameters;

        /// <summary>
        /// Created on first need from ResolveVariableFactory for this.DB, then reused by every
        /// later call on this instance.
        /// </summary>
        private ResolveVariable objResolveVariable;
        #endregion
        #region Constructor(s)
        /// <summary>
        /// Only the ID is set; the fields keep their defaults until EstablishObject reads the row,
        /// and an empty Guid makes SetEDS insert a new record.
        /// </summary>
        internal ExternalDataSource(Database objDatabase, System.Guid guidID)
            : this(objDatabase, new ExternalDataSourceDS())
        {
            this.ObjectID = guidID;
        }

        /// <summary>
        /// Hands the typed dataset to ObjectBase, tells it which columns hold the timestamp and the
        /// object ID, and marks the object as using the system database.
        /// </summary>
        private ExternalDataSource(Database objDatabase, ExternalDataSourceDS ExternalDataSourceDS)
            : base(objDatabase, ExternalDataSourceDS)
        {
            base.UseSystemDatabase = true;
            this._objTypedDS = ExternalDataSourceDS;
            base.TimestampColumn = _objTypedDS.FTBExternalDataSource.TimestampColumn;
            base.ObjectIDColumn = _objTypedDS.FTBExternalDataSource.IDColumn;
        }


        #endregion
        #region Method(s)

        /// <summary>
        /// Method that returns the object.
        /// </summary>
        internal void EstablishObject()
        {
            // Any failure below, including the not found case, is rethrown as an OALException with
            // the EstObjExtDtSrc text and the original as inner exception.
            try
            {
                // Reads the row whose ID column equals this.ObjectID. The positions used below are
                // 0 ID, 1 name, 2 to 15 the data source fields, 16 timestamp, 17 description, 18
                // and 19 the created and modified dates, and 20 owner.
                object[] objValues = base.GetRow(_objTypedDS.FTBExternalDataSource,
                                                 null,
                                                 _objTypedDS.FTBExternalDataSource.IDColumn,
                                                 base.FormatLiteral(this.ObjectID));

                // An empty array means no row matched the ID.
                if (objValues.Length == 0)
                {
                    throw new OALException(ResourceMgr.GetInstance().GetText("ExtDtSrcObjNotFound"));

                }


                this.ObjectID = (System.Guid)objValues[0];
                this.ObjectName = (string)objValues[1];
                // The timestamp column arrives as bytes and is converted to Rowver, which
                // UpdateEDS later compares with the row.
                this.ObjectTimestamp = (Rowver)((byte[])objValues[16]);
                this.ObjectType = DORLERIAObjectType.ExternalDataSource;
                this.ObjectDescription = (string)objValues[17];
                this.ObjectDateCreated = (DateTime)objValues[18];
                this.ObjectDateModified = (DateTime)objValues[19];
                this.OwnerID = (System.Guid)objValues[20];

                this._intEDSConnectionType = (int)objValues[2];
                // Nullable columns map DBNull to -1 for ints and null for strings; a DBNull in a
                // column that is cast directly fails the cast and ends in the catch below.
                this._intDatasourceType = (objValues[3] == DBNull.Value) ? -1 : (int)objValues[3];
                this._strDatasourceProvider = (objValues[4] == DBNull.Value) ? null : (string)objValues[4];
                this._strDatasourceLocation = (string)objValues[5];
                this._intAuthenticationType = objValues[6] == null ? -1 : (int)objValues[6];
                this._strSourceName = (objValues[7] == DBNull.Value) ? null : (string)objValues[7];
                this._strRefreshRate = (objValues[8] == DBNull.Value) ? null : (string)objValues[8];
                this._strRequest = (string)objValues[9];

                //Retrieving the eds data
                if (objResolveVariable == null)
                {
                    this.objResolveVariable = DORLERIA.Fortis.OAL.Internal.ResolveVariableFactory.GetFactory().GetResolveVariable(this.DB);
                }
                // The stored request is replaced by the GetVariablesNames result for every loaded
                // object, whether or not it contains the marker.
                this._strRequest = objResolveVariable.GetVariablesNames(_strRequest);

                this._strResponseSchema = (objValues[10] == DBNull.Value) ? null : (string)objValues[10];
                this._intIsEnabled = (objValues[11] == DBNull.Value) ? -1 : (int)objValues[11];
                this._strXslTemplate = (objValues[12] == DBNull.Value) ? null : (string)objValues[12];
                this._intIsIP = (int)objValues[13];
                this._intIsStatic = (int)objValues[14];
                // Column 15 holds the blob written by Serialize; a blob that cannot be read throws
                // inside DeserializeToWebMethodParam and is wrapped here.
                this._arrWebMethodParameters = (objValues[15] == DBNull.Value) ? null : DeserializeToWebMethodParam((byte[])objValues[15]);
            }
            catch (Exception objEx)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("EstObjExtDtSrc"), objEx);
            }
        }


        /// <summary>
        /// Method will return all the external dateasource records.
        /// </summary>
        /// <returns>ExternalDataSourceField[]</returns>
        public ExternalDataSourceField[] GetExternalDataSource()
        {
            object[][] rgrvValues;
            ExternalDataSourceField[] objExternalDataSourceFields;
            int i;
            ExternalDataSourceField[] returnobjExternalDataSourceFields;
            try
            {
                // Fetches all rows ordered by DataSourceName followed by the Description of
                // SortingFormat.Insensitive. If that member had no DescriptionAttribute,
                // GetDescription returns null and the order text is just the column name.
                rgrvValues = base.GetRows(_objTypedDS.FTBExternalDataSource, null,
                    _objTypedDS.FTBExternalDataSource.IDColumn,
                    null, _objTypedDS.FTBExternalDataSource.DataSourceNameColumn.ColumnName + GetDescription(SortingFormat.Insensitive));

                if (objResolveVariable == null)
                {
                    this.objResolveVariable = DORLERIA.Fortis.OAL.Internal.ResolveVariableFactory.GetFactory().GetResolveVariable(this.DB);
                }

                // Column 9 is the request; only rows containing the marker are converted, and the
                // others pass through as stored.
                for (int rowIndex = 0; rowIndex < rgrvValues.Length; rowIndex++)
                {
                    //Retrieving the eds data
                    if ((rgrvValues[rowIndex][9].ToString()).IndexOf(_PREINSERT) > -1)
                    {
                        rgrvValues[rowIndex][9] = objResolveVariable.GetVariablesNames(rgrvValues[rowIndex][9].ToString());
                    }
                }


                // One ExternalDataSourceField per row, in query order; an empty table gives an
                // empty array, not null.
                objExternalDataSourceFields = new ExternalDataSourceField[rgrvValues.Length];
                for (i = 0; i < rgrvValues.Length; i++)
                {
                    // Column mapping matches EstablishObject, except that the ID and owner are
                    // parsed from their string form and a DBNull timestamp becomes null. Dates
                    // become ToLongDateString text, so the time of day is dropped.
                    objExternalDataSourceFields[i] = new ExternalDataSourceField(
                        new Guid(rgrvValues[i][0].ToString()),
                        (string)rgrvValues[i][1],
                        (int)rgrvValues[i][2],
                        (rgrvValues[i][3] == DBNull.Value) ? -1 : (int)rgrvValues[i][3],
                        (rgrvValues[i][4] == DBNull.Value) ? null : (string)rgrvValues[i][4],
                        (string)rgrvValues[i][5],
                        (int)rgrvValues[i][6],
                        (rgrvValues[i][7] == DBNull.Value) ? null : (string)rgrvValues[i][7],
                        (rgrvValues[i][8] == DBNull.Value) ? null : (string)rgrvValues[i][8],
                        (string)rgrvValues[i][9],
                        (rgrvValues[i][10] == DBNull.Value) ? null : (string)rgrvValues[i][10],
                        (rgrvValues[i][11] == DBNull.Value) ? -1 : (int)rgrvValues[i][11],
                        (rgrvValues[i][12] == DBNull.Value) ? null : (string)rgrvValues[i][12],
                        (int)rgrvValues[i][13],
                        (int)rgrvValues[i][14],
                        (rgrvValues[i][15] == DBNull.Value) ? null : DeserializeToWebMethodParam((byte[])rgrvValues[i][15]),
                        (rgrvValues[i][16] == DBNull.Value) ? null : (Rowver)((byte[])rgrvValues[i][16]),
                        (string)rgrvValues[i][17],
                        ((DateTime)rgrvValues[i][18]).ToLongDateString(),
                        ((DateTime)rgrvValues[i][19]).ToLongDateString(),
                        new System.Guid(rgrvValues[i][20].ToString()));
                }

                returnobjExternalDataSourceFields = objExternalDataSourceFields;
            }
            catch (Exception objEx)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("GetExtDtSrc"), objEx);
            }

            return returnobjExternalDataSourceFields;
        }

        /// <summary>
        /// Method returns all the database column data.
        /// </summary>
        public ExternalDataSourceField GetSelectEDSFieldData()
        {
            ResourceMgr rsMgr = ResourceMgr.GetInstance();

            try
            {
                // An unset ObjectID is rejected. The OALException thrown here is caught below and
                // wrapped again, so callers see GetSelectedEDSError with this one as the inner
                // exception.
                if (ObjectID == System.Guid.Empty)
                {
                    throw new OALException(rsMgr.GetText("GetSelectedEDSNotFound"));
                }

                String _sRequest = _strRequest;

                // Built from the in-memory fields, so EstablishObject or AddNewEDS must have run
                // first. Dates are emitted as long date strings that AddNewEDS and UpdateEDS later
                // read back with DateTime.Parse.
                ExternalDataSourceField objExternalDataSourceField = new ExternalDataSourceField(
                    this.ObjectID,           
                    this.ObjectName,          
                    this._intEDSConnectionType,
                    this._intDatasourceType,  
                    this._strDatasourceProvider,
                    this._strDatasourceLocation,
                    this._intAuthenticationType,
                    this._strSourceName,       
                    this._strRefreshRate,      
                    _sRequest,
                    this._strResponseSchema,    
                    this._intIsEnabled,        
                    this._strXslTemplate,       
                    this._intIsIP,            
                    this._intIsStatic,         
                    this._arrWebMethodParameters,   
                    this.ObjectTimestamp,
                    this.ObjectDescription,
                    this.ObjectDateCreated.ToLongDateString(),
                    this.ObjectDateModified.ToLongDateString(),
                    this.OwnerID);


                return objExternalDataSourceField;
            }
            catch (Exception objEx)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("GetSelectedEDSError"), objEx);
            }
        }

        /// <summary>
        /// Method made to facilitate the saving of the value.
        /// </summary>
        public System.Guid SetEDS(ExternalDataSourceField objEdsField)
        {
            try
            {
                // Only requests containing the marker go through GetVariableGuid. The converted
                // text is written back into the caller's objEdsField, which AddNewEDS or UpdateEDS
                // then uses; a null Request throws here and is wrapped with the SetEDS text.
                if (objEdsField.Request.IndexOf(_PREINSERT) > -1)
                {
                    if (objResolveVariable == null)
                    {
                        this.objResolveVariable = DORLERIA.Fortis.OAL.Internal.ResolveVariableFactory.GetFactory().GetResolveVariable(this.DB);
                    }

                    objEdsField.Request = objResolveVariable.GetVariableGuid(objEdsField.Request);
                }

                System.Guid objValue;
                // scopeOption and options come from the base class. If the insert or update
                // throws, Complete is skipped and disposing the scope rolls the work back.
                using (TransactionScope transaction = new TransactionScope(scopeOption, options))
                {
                    // An empty ObjectID means an object that has never been loaded or saved; any
                    // other ID takes the update path.
                    if (ObjectID == System.Guid.Empty)
                    {
                        objValue = AddNewEDS(objEdsField);
                    }
                    else
                    {
                        objValue = UpdateEDS(objEdsField);
                    }

                    transaction.Complete();
                }

                return objValue;
            }
            catch (Exception objEx)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("SetEDS"), objEx);
            }
        }

        /// <summary>
        /// Metho facilate the insertion of a new value.
        /// </summary>
        private System.Guid AddNewEDS(ExternalDataSourceField objEdsField)
        {
            try
            {

                // A fresh Guid becomes this object's identity, so later SetEDS calls on the same
                // instance take the update path.
                this.ObjectID = System.Guid.NewGuid();
                this.ObjectTimestamp = new Rowver();
                this.ObjectName = objEdsField.DataSourceName;
                this.ObjectDescription = objEdsField.Description;
                // The date strings are parsed with the current culture; text that does not parse
                // throws FormatException, which is wrapped with AddNewLstExtDtSrc.
                this.ObjectDateCreated = System.DateTime.Parse(objEdsField.DateCreated);
                this.ObjectDateModified = System.DateTime.Parse(objEdsField.DateModified);
                this.OwnerID = objEdsField.OwnerID;
                this._intEDSConnectionType = objEdsField.EDSConnectionType;
                this._intDatasourceType = objEdsField.DataSourceType;
                this._strDatasourceProvider = objEdsField.DataSourceProvider;
                this._strDatasourceLocation = objEdsField.DataSourceLocation;
                this._intAuthenticationType = objEdsField.AuthenticationType;
                this._strSourceName = objEdsField.SourceName;
                this._strRefreshRate = objEdsField.RefreshRate;
                this._strRequest = objEdsField.Request;
                this._strResponseSchema = objEdsField.ResponseSchema;
                this._intIsEnabled = objEdsField.IsEnabled;
                this._strXslTemplate = objEdsField.XSLTemplate;
                this._intIsIP = objEdsField.IsIP;
                this._intIsStatic = objEdsField.IsStatic;
               
                // Clears every table in the typed dataset so the insert below sends only this one
                // row.
                _objTypedDS.Clear();

                // WebMethodParameters are serialized straight from the input, leaving
                // _arrWebMethodParameters unchanged.
                _objTypedDS.FTBExternalDataSource.AddFTBExternalDataSourceRow(
                    this.ObjectID, this.ObjectName, this._intEDSConnectionType, this._intDatasourceType,
                    this._strDatasourceProvider, this._strDatasourceLocation, this._intAuthenticationType, this._strSourceName,
                    this._strRefreshRate, this._strRequest, this._strResponseSchema, this._intIsEnabled,
                    this._strXslTemplate, this._intIsIP, this._intIsStatic,
                   (objEdsField.WebMethodParameters == null) ? null : Serialize(objEdsField.WebMethodParameters),
                     (Byte[])(this.ObjectTimestamp), this.ObjectDescription, this.ObjectDateCreated, this.ObjectDateModified,
                     this.OwnerID);

                // Counts come back per table in the order passed; anything other than exactly one
                // inserted row is treated as a failure.
                int[] rginRowsAffected = InsertDataTableRecords(new DataTable[] { _objTypedDS.FTBExternalDataSource });

                if (rginRowsAffected[0] != 1)
                {
                    throw new OALException(ResourceMgr.GetInstance().GetText("ExtDtSrcRecIns"));
                }

                return this.ObjectID;
            }
            catch (Exception objEx)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("AddNewLstExtDtSrc"), objEx);
            }
        }


        /// <summary>
        /// Method to update the information.
        /// </summary>
        private System.Guid UpdateEDS(ExternalDataSourceField objEdsField)
        {
            try
            {
                // Only this table is cleared. A row is then rebuilt from the fields as last
                // loaded, so the comparison below uses that in-memory state instead of re-reading
                // the database.
                _objTypedDS.FTBExternalDataSource.Clear();

                // Null source name, refresh rate, response schema and XSL template become empty
                // strings in this baseline row.
                _objTypedDS.FTBExternalDataSource.AddFTBExternalDataSourceRow(
                    this.ObjectID, this.ObjectName, this._intEDSConnectionType, this._intDatasourceType,
                    this._strDatasourceProvider, this._strDatasourceLocation, this._intAuthenticationType, _strSourceName == null
                                                                                                           ? string.Empty : this._strSourceName,
                    _strRefreshRate == null ? string.Empty : this._strRefreshRate,
                     this._strRequest, _strResponseSchema == null ? string.Empty : this._strResponseSchema, this._intIsEnabled,
                    _strXslTemplate == null ? string.Empty : this._strXslTemplate, this._intIsIP, this._intIsStatic,
                   _arrWebMethodParameters == null ? null : Serialize(_arrWebMethodParameters),
                   (Byte[])(this.ObjectTimestamp), this.ObjectDescription, this.ObjectDateCreated, this.ObjectDateModified,
                   this.OwnerID);

                // AcceptChanges marks the rebuilt row as unchanged, so the assignments below
                // become its modifications relative to these original values.
                _objTypedDS.FTBExternalDataSource.AcceptChanges();


                // Each column is compared with the incoming value and set only when it differs.
                // The nullable strings (provider, source name, schema, XSL template, and a null
                // description) are assigned outright.
                if (this._objTypedDS.FTBExternalDataSource[0].ID != objEdsField.ID)
                {
                    this._objTypedDS.FTBExternalDataSource[0].ID = objEdsField.ID;
                }
                if (this._objTypedDS.FTBExternalDataSource[0].DataSourceName != objEdsField.DataSourceName)
                {
                    this._objTypedDS.FTBExternalDataSource[0].DataSourceName = objEdsField.DataSourceName;
                }

                if (this._objTypedDS.FTBExternalDataSource[0].Type != objEdsField.EDSConnectionType)
                {
                    this._objTypedDS.FTBExternalDataSource[0].Type = objEdsField.EDSConnectionType;
                }
                if (this._objTypedDS.FTBExternalDataSource[0].DataSourceType != objEdsField.DataSourceType)
                {
                    this._objTypedDS.FTBExternalDataSource[0].DataSourceType = objEdsField.DataSourceType;
                }
                if (objEdsField.DataSourceProvider != null)
                {
                    this._objTypedDS.FTBExternalDataSource[0].DataSourceProvider = objEdsField.DataSourceProvider;
                }
                else
                {
                    this._objTypedDS.FTBExternalDataSource[0].DataSourceProvider = null;
                }



                if (this._objTypedDS.FTBExternalDataSource[0].DataSourceLocation != objEdsField.DataSourceLocation)
                {
                    this._objTypedDS.FTBExternalDataSource[0].DataSourceLocation = objEdsField.DataSourceLocation;
                }

                if (this._objTypedDS.FTBExternalDataSource[0].AutheticationType != objEdsField.AuthenticationType)
                {
                    this._objTypedDS.FTBExternalDataSource[0].AutheticationType = objEdsField.AuthenticationType;
                }
                if (objEdsField.SourceName != null)
                {
                    this._objTypedDS.FTBExternalDataSource[0].SourceName = objEdsField.SourceName;
                }
                else
                {
                    this._objTypedDS.FTBExternalDataSource[0].SourceName = null;
                }


                if (this._objTypedDS.FTBExternalDataSource[0].RefreshRate != objEdsField.RefreshRate)
                {
                    this._objTypedDS.FTBExternalDataSource[0].RefreshRate = objEdsField.RefreshRate;
                }
                if (this._objTypedDS.FTBExternalDataSource[0].Request != objEdsField.Request)
                {
                    this._objTypedDS.FTBExternalDataSource[0].Request = objEdsField.Request;
                }
                if (objEdsField.ResponseSchema != null)
                {
                    this._objTypedDS.FTBExternalDataSource[0].ResponseSchema = objEdsField.ResponseSchema;
                }
                else
                {
                    this._objTypedDS.FTBExternalDataSource[0].ResponseSchema = null;
                }
                if (this._objTypedDS.FTBExternalDataSource[0].IsEnabled != objEdsField.IsEnabled)
                {
                    this._objTypedDS.FTBExternalDataSource[0].IsEnabled = objEdsField.IsEnabled;
                }
                if (objEdsField.XSLTemplate != null)
                {
                    this._objTypedDS.FTBExternalDataSource[0].XSLTTEmplate = objEdsField.XSLTemplate;
                }
                else
                {
                    this._objTypedDS.FTBExternalDataSource[0].XSLTTEmplate = null;
                }

                if (this._objTypedDS.FTBExternalDataSource[0].IsIP != objEdsField.IsIP)
                {
                    this._objTypedDS.FTBExternalDataSource[0].IsIP = objEdsField.IsIP;
                }
                if (this._objTypedDS.FTBExternalDataSource[0].IsStatic != objEdsField.IsStatic)
                {
                    this._objTypedDS.FTBExternalDataSource[0].IsStatic = objEdsField.IsStatic;
                }
                // A null WebMethodParameters on input leaves the serialized parameters from the
                // last load in place.
                if (objEdsField.WebMethodParameters != null)
                {
                    this._objTypedDS.FTBExternalDataSource[0].WebMethodParameters = Serialize(objEdsField.WebMethodParameters);
                }
                if (((Rowver)this._objTypedDS.FTBExternalDataSource[0].Timestamp) != this.ObjectTimestamp)
                {
                    this._objTypedDS.FTBExternalDataSource[0].Timestamp = Serialize(this.ObjectTimestamp);
                }


                if (objEdsField.Description != null)
                {

                    if (this._objTypedDS.FTBExternalDataSource[0].Description != objEdsField.Description)
                    {
                        this._objTypedDS.FTBExternalDataSource[0].Description = objEdsField.Description;
                    }
                }
                else
                {
                    this._objTypedDS.FTBExternalDataSource[0].Description = null;
                }

                // Incoming dates are parsed with the current culture, once to compare and once to
                // assign.
                if (this._objTypedDS.FTBExternalDataSource[0].DateCreated != DateTime.Parse(objEdsField.DateCreated))
                {
                    this._objTypedDS.FTBExternalDataSource[0].DateCreated = DateTime.Parse(objEdsField.DateCreated);
                }
                if (this._objTypedDS.FTBExternalDataSource[0].DateModified != DateTime.Parse(objEdsField.DateModified))
                {
                    this._objTypedDS.FTBExternalDataSource[0].DateModified = DateTime.Parse(objEdsField.DateModified);
                }
                if (this._objTypedDS.FTBExternalDataSource[0].OwnerID != objEdsField.OwnerID)
                {
                    this._objTypedDS.FTBExternalDataSource[0].OwnerID = objEdsField.OwnerID;
                }

                DataTable[] rgdtTablesWithUpdates = new DataTable[] { _objTypedDS.FTBExternalDataSource };

                // The ID column is passed as the key column. Only ObjectID is returned, and the
                // in-memory fields keep their old values after the update.
                UpdateDataTableRecords(rgdtTablesWithUpdates, new DataColumn[] { _objTypedDS.FTBExternalDataSource.IDColumn });

                return this.ObjectID;
            }
            catch (Exception objEx)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("UpdExtDtSrc"), objEx);
            }
        }

        /// <summary>
        /// Method to delete a object.
        /// </summary>
        public void DeleteExternalDataSource()
        {
            try
            {
                // The empty-ID check sits inside the scope, so it throws before any delete and the
                // scope is disposed without Complete.
                using (TransactionScope transaction = new TransactionScope(scopeOption, options))
                {
                    if (this.ObjectID == System.Guid.Empty)
                    {
                        throw new OALException(ResourceMgr.GetInstance().GetText("ExtDtSrcFldNotFound"));
                    }

                    String[] rgsTables;
                    String[] rgsColumns;
                    String[] rgsIdentifiers;

                    rgsTables = new String[] { _objTypedDS.FTBExternalDataSource.TableName };
                    rgsColumns = new String[] { _objTypedDS.FTBExternalDataSource.IDColumn.ColumnName };
                    // FormatLiteral turns the Guid into the literal text matched against the ID
                    // column.
                    rgsIdentifiers = new String[] { base.FormatLiteral(this.ObjectID) };

                    int[] rginRowsAffected = DeleteDataTableRecords(rgsTables, rgsColumns, rgsIdentifiers);

                    // Exactly one deleted row counts as success. Zero or several rows throw, and
                    // since Complete is skipped, the delete is rolled back.
                    if (rginRowsAffected[0] != 1)
                    {
                        throw new OALException(ResourceMgr.GetInstance().GetText("ExtDtSrcRecFldDel"));
                    }

                    transaction.Complete();
                }
            }
            catch (Exception objEx)
            {
                throw new OALException(ResourceMgr.GetInstance().GetText("DelExtDtSrc"), objEx);
            }
        }

        /// <summary>
        /// Locate all instances of the GLOBALVARIABLE in the database for this EDS.
        /// </summary>
        public Usage[] GetEDSUsage(Guid guidExternalDataSourceID)
        {
            // Picklist usages come from a Picklist created for this DB with an empty Guid. Nothing
            // in this method is wrapped, so exceptions reach the caller as thrown.
            Picklist objPicklist = PickListFactory.GetFactory().GetPickList(DB, Guid.Empty);
            Usage[] userdatabasesOptionUsage = objPicklist.GetExternalDataSourceUsage(guidExternalDataSourceID);


            // Reads ID and Name of every global variable whose SourceId equals the given data
            // source ID; the parameter is used, not this.ObjectID.
            object[][] rgrv = GetRows(_objTypedDS.FTBGlobalVariable, new DataColumn[] { _objTypedDS.FTBGlobalVariable.IDColumn, _objTypedDS.FTBGlobalVariable.NameColumn }, _objTypedDS.FTBGlobalVariable.SourceIdColumn, FormatLiteral(guidExternalDataSourceID));


            // The result holds the picklist usages first, then one entry per global variable. For
            // example, 2 picklist usages and 3 variables give 5 entries: slots 0 and 1 are copied,
            // and slots 2 to 4 are filled from rgrv[0] to rgrv[2].
            Usage[] rsUsage = new Usage[userdatabasesOptionUsage.Length + rgrv.GetLength(0)];

            userdatabasesOptionUsage.CopyTo(rsUsage, 0);

            // rv minus the picklist count maps each result slot back to its row in rgrv.
            for (int rv = userdatabasesOptionUsage.Length; rv < rgrv.GetLength(0) + userdatabasesOptionUsage.Length; rv++)
            {
                rsUsage[rv] = new Usage();
                rsUsage[rv].ObjectID = (Guid)(rgrv[rv - userdatabasesOptionUsage.Length]).GetValue(0);
                rsUsage[rv].ObjectName = (String)(rgrv[rv - userdatabasesOptionUsage.Length]).GetValue(1);
                // Global variable entries get a fixed path of the AdminRootNode text, a backslash
                // and the GlobalVariableObject text.
                rsUsage[rv].ObjectPath = ResourceMgr.GetInstance().GetText("AdminRootNode") + @"\" + ResourceMgr.GetInstance().GetText("GlobalVariableObject");
                rsUsage[rv].ObjectType = ResourceMgr.GetInstance().GetText("GlobalVariableObject");
            }
            return rsUsage;
        }

        #region Serialization

        // Extension #7213 and #7212 - Serialize and deserialize WebMethodParameters array
        /// <summary>
        /// Serializes the objects to binary.
        /// </summary>
        public byte[] Serialize(Object obj)
        {
            // Writes the whole object graph with BinaryFormatter into memory and returns the
            // bytes; used for web method parameters and, in UpdateEDS, for the timestamp.
            MemoryStream memoryStream = new MemoryStream();
            string strMessage = null;
            DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr objReMgr = null;
            try
            {
                BinaryFormatter formatterValue = new BinaryFormatter();
                formatterValue.Serialize(memoryStream, obj);
            }
            catch (Exception objEx)
            {
                // A failure is rethrown as a plain Exception with the localized ErrorSerializing
                // text and the original as inner exception.
                objReMgr = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();
                strMessage = objReMgr.GetText("ErrorSerializing");
                throw new System.Exception(strMessage, objEx);
            }
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Deserializes binary objects.
        /// </summary>
        public ExternalDataSourceWebMethodParameters[] DeserializeToWebMethodParam(object serializedStream)
        {
            ExternalDataSourceWebMethodParameters[] objOutput = new ExternalDataSourceWebMethodParameters[] { };
            string strMessage = string.Empty;
            DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr objReMgr = null;
            try
            {
                // The argument must be a byte array holding a serialized
                // ExternalDataSourceWebMethodParameters array; any other input or stored type
                // fails a cast and is rethrown with ErrorDeserializing.
                MemoryStream memoryStreamValue = new MemoryStream((byte[])serializedStream);
                BinaryFormatter formatterValue = new BinaryFormatter();
                objOutput = (ExternalDataSourceWebMethodParameters[])formatterValue.Deserialize(memoryStreamValue);
            }
            catch (Exception objEx)
            {
                objReMgr = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();
                strMessage = objReMgr.GetText("ErrorDeserializing");
                throw new Exception(strMessage, objEx);
            }
            return objOutput;
        }

        /// <summary>
        /// Deserializes binary objects.
        /// </summary>
        public string[][] Deserialize(byte[] serializedStream)
        {
            string[][] objOutput = new string[][] { };
            string strMessage = string.Empty;
            DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr objReMgr = null;
            try
            {
                // Expects bytes holding a serialized jagged string array; a different stored type
                // fails the cast and is rethrown with ErrorDeserializing.
                MemoryStream memoryStreamValue = new MemoryStream(serializedStream);
                BinaryFormatter formatterValue = new BinaryFormatter();
                objOutput = (string[][])formatterValue.Deserialize(memoryStreamValue);
            }
            catch (Exception objEx)
            {
                objReMgr = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();
                strMessage = objReMgr.GetText("ErrorDeserializing");
                throw new Exception(strMessage, objEx);
            }
            return objOutput;
        }
        #endregion

        /// <summary>
        /// Returns the DescriptionAttribute text of the given enum member, or null when the member
        /// is not found or has no such attribute; GetExternalDataSource uses it to build the sort
        /// suffix.
        /// </summary>
        private string GetDescription(Enum enumeration)
        {
            Type type = enumeration.GetType();
            // GetMember looks up the name from ToString. A value that is not a single defined
            // member, such as a combined flags value or an undefined number, finds no member, so
            // the method returns null.
            MemberInfo[] memInfo = type.GetMember(enumeration.ToString());
            if (null != memInfo && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (null != attrs && attrs.Length > 0)
                {
                    return ((DescriptionAttribute)attrs[0]).Description;
                }
                return null;
            }
            return null;
        }

        #region CheckUsage

        /// <summary>
        /// This method will construct an array of EDS that uses the given GVID, if it is used, 
        /// and return it to the archive matrix caller.
        /// </summary>
        /// <param name="guidGVID"></param>
        /// <returns>array of usage</returns>
        public Usage[] GetGvUsageInEDS(Guid guidGVID)
        {
            // Returns null, not an empty array, when no data source refers to the variable.
            Usage[] edsUsage = null;
            ArrayList lstEDS = new ArrayList();
            Usage gvUsage = null;

            ExternalDataSourceField[] objEDSField = null;


            // Reuses the full listing, so every data source is loaded and requests holding the
            // marker have already gone through GetVariablesNames.
            objEDSField = GetExternalDataSource();

            foreach (ExternalDataSourceField edsTemp in objEDSField)
            {
                //Retrieving the eds data
                if (objResolveVariable == null)
                {
                    this.objResolveVariable = DORLERIA.Fortis.OAL.Internal.ResolveVariableFactory.GetFactory().GetResolveVariable(this.DB);
                }

                // Every request is passed through GetVariableGuid and then searched for
                // guidGVID.ToString(), the lowercase hyphenated form; the match is a plain
                // substring search.
                edsTemp.Request = objResolveVariable.GetVariableGuid(edsTemp.Request);

                if (edsTemp.Request.IndexOf(guidGVID.ToString()) > -1)
                {
                    AddEDSToArray(gvUsage, lstEDS, edsTemp);
                }
            }


            // Entries are rebuilt from the list, keeping only ID and name. Path and type are set
            // from the EDSObject text, replacing the TypeFieldObject values AddEDSToArray
            // assigned.
            if (lstEDS.Count > 0)
            {
                edsUsage = new Usage[lstEDS.Count];
                for (int Usageloop = 0; Usageloop < lstEDS.Count; Usageloop++)
                {
                    edsUsage[Usageloop] = new Usage();
                    edsUsage[Usageloop].ObjectID = ((Usage)(lstEDS[Usageloop])).ObjectID;
                    edsUsage[Usageloop].ObjectName = ((Usage)(lstEDS[Usageloop])).ObjectName;
                    edsUsage[Usageloop].ObjectPath = ObjectBase.rsMgr.GetText("AdminRootNode") + @"\" + ObjectBase.rsMgr.GetText("EDSObject");
                    edsUsage[Usageloop].ObjectType = ObjectBase.rsMgr.GetText("EDSObject");
                }
            }

            return edsUsage;
        }

        /// <summary>
        /// Adds the EDS fields to edsusage array.
        /// </summary>
        /// <param name="gvUsage"></param>
        /// <param name="edsList"></param>
        /// <param name="edsTemp"></param>
        private void AddEDSToArray(Usage gvUsage, ArrayList edsList, ExternalDataSourceField edsTemp)
        {
            // The gvUsage parameter is replaced by a new Usage, so the caller's variable is not
            // changed; only the list receives the entry.
            gvUsage = new Usage();
            gvUsage.ObjectID = edsTemp.ID;
            gvUsage.ObjectName = edsTemp.DataSourceName;
            gvUsage.ObjectPath = ResourceMgr.GetInstance().GetText("AdminRootNode") + @"\" + ResourceMgr.GetInstance().GetText("TypeFieldObject");
            gvUsage.ObjectType = ResourceMgr.GetInstance().GetText("TypeFieldObject");
            edsList.Add(gvUsage);
        }
        #endregion
        #endregion


    }
}
