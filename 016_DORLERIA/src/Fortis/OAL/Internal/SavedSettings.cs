/*
 * Stores and retrieves saved capture settings as rows of the FTBSetting table in the system
 * database, with each settings object kept as a serialized byte array. A caller creates the object
 * with an ID; for an existing row it calls EstablishObject to load the columns into the private
 * fields and base properties before GetSavedSetting or the update path of SetSavedSetting uses
 * them, while DeleteSavedSetting needs only the ID. With an empty ID, SetSavedSetting inserts a
 * new row instead. Writes reuse one typed dataset table as a one-row buffer that is cleared and
 * refilled each time, and they run inside a TransactionScope that is completed only when no
 * exception is thrown. Making a setting Default first demotes the existing Default of the same
 * capture source to Standard.
 */
using System;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;
using CaptureSource = DORLERIA.FortisBlue.Server.DataContracts.CaptureSource;

namespace DORLERIA.Fortis.OAL.Internal
{

	/// <summary>
	/// Data-access object for one saved setting: ObjectID selects the row, and the fields below
	/// hold the columns that have no matching base property.
	/// </summary>
	public class SavedSettings : ObjectBase
	{
		/// <summary>
		/// Typed dataset whose FTBSetting table serves as a one-row scratch buffer for inserts and
		/// updates and whose columns name the targets of queries; every write clears its rows
		/// first.
		/// </summary>
		private SavedSettingsDS _objTypedDS;
		/// <summary>
		/// These four fields are set only by EstablishObject, and UpdateSavedSetting rebuilds the
		/// current row from them, so they must be loaded before an update.
		/// </summary>
		private System.Guid _createdBy;
		private int _settingType;
		private int _settingSubType;
		private byte[] _settingObject;
		
		/// <summary>
		/// Nothing is read here; EstablishObject does the loading, and Guid.Empty as the ID makes
		/// SetSavedSetting insert rather than update.
		/// </summary>
		internal SavedSettings(Database db, System.Guid id) : this(db, new SavedSettingsDS())
		{
			ObjectID = id;
		}

        private SavedSettings(Database db, SavedSettingsDS SavedSettingsDS) :
            base(db, SavedSettingsDS)
        {
            // Points the base at the system database and names the FTBSetting columns that hold
            // the row version and the key.
            UseSystemDatabase = true;
            this._objTypedDS = SavedSettingsDS;
            TimestampColumn = _objTypedDS.FTBSetting.TimestampColumn;
            ObjectIDColumn = _objTypedDS.FTBSetting.IDColumn;
        }

        #region Public Methods

        internal void EstablishObject()
        {
            try
            {	
                // Reads the row whose ID equals ObjectID; the positional reads below rely on the
                // order 0 ID, 1 creator, 2 description, 3 type, 4 subtype, 5 serialized object, 6
                // created, 7 modified, 8 row version, 9 name.
                object[][] objSettings = this.GetRows(this._objTypedDS.FTBSetting, null, this._objTypedDS.FTBSetting.IDColumn, 
                    FormatLiteral(ObjectID));
                // An empty first row counts as not found; this exception, like any cast failure
                // below, is caught by the handler and wrapped in the ADM:500 exception with the
                // original as inner exception.
                if (objSettings[0].Length == 0)
                {
                    throw new OALException(rsMgr.GetText("SavedSettingsNotFound")); 
                }
                ObjectID = (Guid) objSettings[0][0];
                this._createdBy = (Guid) objSettings[0][1];
                ObjectDescription = (string) objSettings[0][2];
                // Convert.ToInt32 accepts whichever integer type the provider returns for the type
                // columns, where unboxing with an (int) cast would need that exact boxed type.
                this._settingType = System.Convert.ToInt32(objSettings[0][3]);
                this._settingSubType = System.Convert.ToInt32(objSettings[0][4]);
                this._settingObject = (byte[])objSettings[0][5];
                ObjectDateCreated = (DateTime) objSettings[0][6];
            
                ObjectDateModified = (DateTime) objSettings[0][7];
                // The row version arrives as a byte array and is converted to Rowver;
                // UpdateSavedSetting later compares it with the caller's copy.
                ObjectTimestamp = (Rowver)(byte[]) objSettings[0][8];
                ObjectName = (string)objSettings[0][9];
            }
            catch (System.Exception ex)
            {
                throw new OALException(rsMgr.GetText("ADM:500"), ex);
            }            	
        }


        /// <summary>
        /// Lists every saved setting of one capture source by filtering FTBSetting on the subtype
        /// column, reading columns in the same order as EstablishObject.
        /// </summary>
        public SavedSettingsField[] GetSavedSettingsList(CaptureSource settingSubType)
        {
            try
            {
                object[][] objSettings = this.GetRows(this._objTypedDS.FTBSetting, null, this._objTypedDS.FTBSetting.SettingSubTypeColumn, FormatLiteral(((int) settingSubType)));

                SavedSettingsField[] objSavedSetting = new SavedSettingsField[objSettings.Length];
                SettingScheduled objScheduledOnOff = SettingScheduled.Unscheduled;
                for (int count = 0; count < objSettings.Length; count++)
                {
                    // A setting counts as Scheduled when at least one FTBSchedule row references
                    // its ID, which costs one count query per setting.
                    if(GetCount(this._objTypedDS.FTBSchedule, this._objTypedDS.FTBSchedule.SettingIdColumn, FormatLiteral((Guid)objSettings[count][0])) > 0)
                        objScheduledOnOff = SettingScheduled.Scheduled;
                    else
                        objScheduledOnOff = SettingScheduled.Unscheduled;
                    // Any exception while casting or deserializing a single row ends the whole
                    // call with ADM:501 instead of skipping that row.
                    objSavedSetting[count] = new SavedSettingsField((Guid)objSettings[count][0], (Guid)objSettings[count][1],
                        (string)objSettings[count][2], (SettingType)System.Convert.ToInt32(objSettings[count][3]),
                        (CaptureSource)System.Convert.ToInt32(objSettings[count][4]), objScheduledOnOff,(object)Utils.Deserialize((byte[])objSettings[count][5]),
                        (DateTime)objSettings[count][6], (DateTime)objSettings[count][7], (Rowver)(byte[])objSettings[count][8],
                        (string)objSettings[count][9]);
                }
                return objSavedSetting;
            }
            catch (System.Exception ex)
            {
                throw new OALException("ADM:501", ex);
            }
        }

        /// <summary>
        /// Lists saved settings of all sources through the fsp_GetSavedSetting procedure, called
        /// with no parameters; its result uses a different column order from the table query.
        /// </summary>
        public SavedSettingsField[] GetSavedSettingsList()
        {
            try
            {
                System.Data.IDataParameter[] objParams = GetParameterArray(0);

                object[][] objSettings = GetRows("fsp_GetSavedSetting", objParams);

                SavedSettingsField[] objSavedSetting = new SavedSettingsField[objSettings.Length];
                SettingScheduled objScheduledOnOff = SettingScheduled.Unscheduled;
                for (int count = 0; count < objSettings.Length; count++)
                {
                    // A non-null column 8 marks a scheduled setting and replaces the per-row count
                    // query of the other overload; here created, modified and row version sit at
                    // 5, 6 and 7, the name at 9 and the serialized object at 10.
                    objScheduledOnOff = objSettings[count][8] != System.DBNull.Value ? SettingScheduled.Scheduled : SettingScheduled.Unscheduled;
                    objSavedSetting[count] = new SavedSettingsField((Guid)objSettings[count][0], (Guid)objSettings[count][1],
                        (string)objSettings[count][2], (SettingType)System.Convert.ToInt32(objSettings[count][3]),
                        (CaptureSource)System.Convert.ToInt32(objSettings[count][4]), objScheduledOnOff, (object)Utils.Deserialize((byte[])objSettings[count][10]),
                        (DateTime)objSettings[count][5], (DateTime)objSettings[count][6], (Rowver)(byte[])objSettings[count][7],
                        (string)objSettings[count][9]);
                }

                return objSavedSetting;
            }
            catch (System.Exception ex)
            {
                throw new OALException("ADM:501", ex);
            }
        }

        /// <summary>
        /// Deletes the setting named by ObjectID together with its schedules.
        /// </summary>
        public FortisReturnStatus DeleteSavedSetting()
        {
			try
			{
                using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(scopeOption, options))
                {
                    // The schedules are deleted inside the same scope as the setting row, so both
                    // belong to one transaction.
                    Schedule objSch = new Schedule(DB, Guid.Empty);
                    objSch.DeleteSchedules(ObjectID);

                    string[] objTableNameArray = { this._objTypedDS.FTBSetting.TableName };
                    string[] objColumnNameArray = { this._objTypedDS.FTBSetting.IDColumn.ColumnName };
                    string[] objColumnValueArray = { FormatLiteral(ObjectID) };
                    int[] intResultArray = this.DeleteDataTableRecords(objTableNameArray, objColumnNameArray,
                        objColumnValueArray);

                    // Anything other than exactly one deleted row returns FailRecordNotFound
                    // before Complete, so disposing the scope leaves its work uncommitted, the
                    // schedule deletion included.
                    if (intResultArray[0] != 1)
                    {
                        return FortisReturnStatus.FailRecordNotFound;
                    }
                    ts.Complete();
                    return FortisReturnStatus.Success;
                }
            }
			catch(System.Exception ex)
			{
				throw new OALException("ADM:503", ex);
			}
		}


        /// <summary>
        /// Saves objSetting and returns its ID: with ObjectID empty it inserts a new row, otherwise
        /// it updates the row loaded by EstablishObject. Both paths share one TransactionScope that
        /// is completed only when they return without throwing.
        /// </summary>
        public Guid SetSavedSetting(SavedSettingsField objSetting)
        {
            try
            {
                Guid objResultId;
                using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(scopeOption, options))
                {
                    if(ObjectID == Guid.Empty)
                    {        
                        objResultId = AddSavedSetting(objSetting);
                    }
                    else
                    {
                        objResultId = UpdateSavedSetting(objSetting);
                    }           
                    ts.Complete();
                }

                return objResultId;
            }
            catch (System.Exception ex)
            {
                // The error code depends on the capture source. For any source other than
                // Distributor, Files or Documents the original exception is rethrown.
                if(objSetting.SettingsSubType == CaptureSource.Distributor)
                {
                    throw new OALException("ADM:504", ex);
                }
                else if(objSetting.SettingsSubType == CaptureSource.Files)
                {
                    throw new OALException("ADM:505", ex);
                }
                else if(objSetting.SettingsSubType == CaptureSource.Documents)
                {
                    throw new OALException("ADM:506", ex);
                }
                else
                {
                    throw;
                }
            }

            return Guid.Empty;
		}

        /// <summary>
        /// Demotes the current Default setting of a capture source to Standard and clears
        /// SaveAsDefault in its stored settings object; when no such row exists nothing happens.
        /// </summary>
        private void removeDefaultSetting(CaptureSource settingSubType)
        {
            string[] objWhereColumnValueArray = new string[2] { FormatLiteral((int)settingSubType), FormatLiteral((int)SettingType.Default) };
            object[] objDSRow = GetRow(this._objTypedDS.FTBSetting, null, new System.Data.DataColumn[2] { this._objTypedDS.FTBSetting.SettingSubTypeColumn, this._objTypedDS.FTBSetting.SettingTypeColumn }, objWhereColumnValueArray);
            if (objDSRow != null && objDSRow.Length > 0)
            {
                object unSerializedSettingsObject = Utils.Deserialize((byte[])objDSRow[5]);

                // The payload is cast to CaptureObject, so a non-null payload of another type
                // makes this cast throw.
                if (unSerializedSettingsObject != null && ((CaptureObject)unSerializedSettingsObject).CaptureCommonOption != null)
                {
                    ((CaptureObject)unSerializedSettingsObject).CaptureCommonOption.SaveAsDefault = false;
                }

                // The row is rebuilt with the re-serialized object, a new modified time and a new
                // row version, then accepted, so the SettingType assignment that follows leaves it
                // Modified against those accepted values.
                this._objTypedDS.FTBSetting.Rows.Clear();
                this._objTypedDS.FTBSetting.AddFTBSettingRow((Guid)objDSRow[0], (Guid)objDSRow[1], (string)objDSRow[2], (int)objDSRow[3],
                    (int)objDSRow[4], Utils.Serialize(unSerializedSettingsObject), (DateTime)objDSRow[6], DateTime.UtcNow, (byte[])new Rowver(), (string)objDSRow[9]);
                this._objTypedDS.FTBSetting.AcceptChanges();
                this._objTypedDS.FTBSetting[0].SettingType = (int)SettingType.Standard;
                // Only the type, object and modification time columns are written, matched on the
                // ID column.
                System.Data.DataColumn[] objDataColumn = { this._objTypedDS.FTBSetting.SettingTypeColumn, this._objTypedDS.FTBSetting.SettingObjectColumn, this._objTypedDS.FTBSetting.DateModifiedColumn };
                System.Data.DataTable[] objTypedDataSet = { this._objTypedDS.FTBSetting }; 
                string[] objTypedDataTableName = { this._objTypedDS.FTBSetting.TableName };
                UpdateDataTableRecords(objTypedDataSet, objTypedDataTableName, objDataColumn, new System.Data.DataColumn[1] { this._objTypedDS.FTBSetting.IDColumn });
            }
        }

        /// <summary>
        /// Inserts objSetting under a newly generated ID and returns that ID, setting the base
        /// properties to the new values on the way.
        /// </summary>
        private Guid AddSavedSetting(SavedSettingsField objSetting)
        {
            // In Add mode any existing row of this subtype with the same name is a clash, e.g. a
            // second Files setting named "Nightly" is rejected.
            if (this.CheckDuplicateName(objSetting.Name, objSetting.SettingsSubType, EditMode.Add))
            {
                throw new OALException(rsMgr.GetText("ErrorDuplicateName").Replace("{0}", objSetting.Name));
            }

            ObjectID = Guid.NewGuid();
            ObjectTimestamp = new Rowver();
            ObjectDateCreated = DateTime.UtcNow;
            ObjectDateModified = DateTime.UtcNow;
            // A null description is stored as an empty string.
            if (objSetting.Description != null)
            {
                ObjectDescription = objSetting.Description;                
            }
            else
            {
                ObjectDescription = string.Empty;
            }

            // The old Default of this subtype is demoted before the insert, so the new row takes
            // its place as that source's Default.
            if (objSetting.SettingsType == SettingType.Default)
            {
                this.removeDefaultSetting(objSetting.SettingsSubType);
            }

            // Clearing first leaves the buffer holding just this row, which is what
            // InsertDataTableRecords receives.
            this._objTypedDS.FTBSetting.Rows.Clear();
            this._objTypedDS.FTBSetting.AddFTBSettingRow(ObjectID, objSetting.OwnerID, ObjectDescription, (int)objSetting.SettingsType,
                (int)objSetting.SettingsSubType, Utils.Serialize(objSetting.SettingsObject), ObjectDateCreated, ObjectDateModified, 
                (byte[])ObjectTimestamp, objSetting.Name);

            System.Data.DataTable[] pobjTable = { this._objTypedDS.FTBSetting }; 
            int[] intResultArray = InsertDataTableRecords(pobjTable);
            // The first result entry is the inserted count; anything but 1 throws, and
            // SetSavedSetting's handler then skips Complete.
            if (intResultArray[0] != 1)
            {
                throw new OALException(rsMgr.GetText("ErrorInsertSavedSettings"));
            }

            return ObjectID;
        }

        /// <summary>
        /// Updates the row loaded by EstablishObject from objSetting and returns ObjectID.
        /// </summary>
        private Guid UpdateSavedSetting(SavedSettingsField objSetting)
        {
            // The caller must pass the row version it read; if it differs from the one loaded by
            // EstablishObject, the update is refused.
            if (ObjectTimestamp != objSetting.TimeStamp)
            {
                throw new OALException(rsMgr.GetText("ErrorUpdateAnamoly"));
            }

            // Duplicate names are checked only when the name changes; CheckDuplicateName in Edit
            // mode ignores a match on this row's own ID.
            if (ObjectName != objSetting.Name)
            {
                if (this.CheckDuplicateName(objSetting.Name, objSetting.SettingsSubType, EditMode.Edit))
                {
                    throw new OALException(rsMgr.GetText("ErrorDuplicateName").Replace("{0}", objSetting.Name));
                }
                ObjectName = objSetting.Name;
            }


            ObjectTimestamp = new Rowver();
            ObjectDateModified = DateTime.UtcNow;
            // Only a change to Default from another type triggers this: the setting's schedules
            // are deleted and the source's previous Default is demoted; a setting that was already
            // Default skips both.
            if (this._settingType != (int)objSetting.SettingsType && objSetting.SettingsType == SettingType.Default)
            {
                Schedule objSch = new Schedule(DB, Guid.Empty);
                objSch.DeleteSchedules(ObjectID);
                this.removeDefaultSetting(objSetting.SettingsSubType);
            }

            // The row is rebuilt from the loaded values plus the new version, time and name and
            // then accepted, so each differing field assigned below becomes a tracked change on an
            // existing row.
            this._objTypedDS.FTBSetting.Rows.Clear();
            this._objTypedDS.FTBSetting.AddFTBSettingRow(ObjectID, this._createdBy, ObjectDescription, this._settingType,
                this._settingSubType, this._settingObject, ObjectDateCreated, ObjectDateModified, 
                (byte[])ObjectTimestamp, ObjectName);

            this._objTypedDS.FTBSetting.AcceptChanges();
            this._objTypedDS.FTBSetting[0].ID = ObjectID;
            if (this._objTypedDS.FTBSetting[0].Description != objSetting.Description)
            {
                this._objTypedDS.FTBSetting[0].Description = objSetting.Description;
            }
            if (this._objTypedDS.FTBSetting[0].SettingType != (int)objSetting.SettingsType)
            {
                this._objTypedDS.FTBSetting[0].SettingType = (int)objSetting.SettingsType;
            }
            if (this._objTypedDS.FTBSetting[0].SettingSubType != System.Convert.ToInt32(objSetting.SettingsSubType))
            {
                this._objTypedDS.FTBSetting[0].SettingSubType = System.Convert.ToInt32(objSetting.SettingsSubType);
            }
            if(this._objTypedDS.FTBSetting[0].OwnerID != objSetting.OwnerID)
            {
                this._objTypedDS.FTBSetting[0].OwnerID = objSetting.OwnerID;
            }
            if(this._objTypedDS.FTBSetting[0].SettingObject != Utils.Serialize(objSetting.SettingsObject))
            {
                this._objTypedDS.FTBSetting[0].SettingObject = Utils.Serialize(objSetting.SettingsObject);
            }
            // The time round-trips through its string form in the current culture, whose default
            // format carries whole seconds, so fractions of a second are dropped from the stored
            // value.
            if (this._objTypedDS.FTBSetting[0].DateModified != DateTime.Parse(ObjectDateModified.ToString()))
            {
                this._objTypedDS.FTBSetting[0].DateModified = DateTime.Parse(ObjectDateModified.ToString());
            }

            // All listed columns are written, matched on the ID column.
            System.Data.DataColumn[] objDataColumn = { this._objTypedDS.FTBSetting.IDColumn, 
                                                        this._objTypedDS.FTBSetting.OwnerIDColumn, 
                                                        this._objTypedDS.FTBSetting.DescriptionColumn,
                                                        this._objTypedDS.FTBSetting.SettingTypeColumn, 
                                                        this._objTypedDS.FTBSetting.SettingSubTypeColumn, 
                                                        this._objTypedDS.FTBSetting.SettingObjectColumn, 
                                                        this._objTypedDS.FTBSetting.DateModifiedColumn,
                                                        this._objTypedDS.FTBSetting.NameColumn
                                                      };
            System.Data.DataTable[] objTypedDataSet = { this._objTypedDS.FTBSetting };
            string[] objTypedDataTableName = { this._objTypedDS.FTBSetting.TableName };

            UpdateDataTableRecords(objTypedDataSet, objTypedDataTableName, objDataColumn, new System.Data.DataColumn[1] { this._objTypedDS.FTBSetting.IDColumn });

            return ObjectID;
        }

        /// <summary>
        /// Builds the value from the fields loaded by EstablishObject; unlike the list methods it
        /// makes no schedule lookup and reports Unscheduled.
        /// </summary>
        public SavedSettingsField GetSavedSetting()
        {
            try
            {
                SavedSettingsField objSavedSetting = new SavedSettingsField(ObjectID, this._createdBy, ObjectDescription, (SettingType)this._settingType,
                    (CaptureSource)_settingSubType, SettingScheduled.Unscheduled, (object)Utils.Deserialize(this._settingObject),
                    ObjectDateCreated, ObjectDateModified, ObjectTimestamp, ObjectName);
                return objSavedSetting;
            }
            catch (System.Exception ex)
            {
                throw new OALException("ADM:500", ex);
            } 
        }
        /// <summary>
        /// Finds saved settings whose captured text contains guidGVID and returns them as Usage
        /// entries, or null when none match.
        /// </summary>
        public Usage[] GetGvUsageInSavedSetting(Guid guidGVID)
        {
            Usage[] objGVUsageListArray = null;
            System.Collections.ArrayList objGVUsageList = new System.Collections.ArrayList();
            Usage objGVUsageTemp = null;
            SavedSettingsField[] objSavedSettingsListTemp = null;
            ImportDocumentSourceField objImportDocSourceTemp = null;
            ImportDataSourceField objImportDataSourceTemp = null;
            // Subtypes 1 to 4 are each queried, but only Files and Data have cases below, so
            // settings of any other subtype in that range are read and passed over.
            for (int intSettingSubType = 1; intSettingSubType < 5; intSettingSubType++)
            {
                objSavedSettingsListTemp = this.GetSavedSettingsList((CaptureSource)intSettingSubType);
                foreach (SavedSettingsField objSavedSettingsTemp in objSavedSettingsListTemp)
                {
                    switch (intSettingSubType)
                    {
                        case (int)CaptureSource.Files:
                            // The GUID is matched as a substring of its default ToString form, 36
                            // characters with hyphens, so a document name that embeds that text
                            // matches.
                            objImportDocSourceTemp = (ImportDocumentSourceField)((CaptureObject)objSavedSettingsTemp.SettingsObject).CaptureCommonData;
                            // Skips the setting when its data section is null or none of document
                            // name, description and destination AutoFolderValue contains the GUID
                            // text; the destination is cast to CaptureDestinationField.
                            if (objImportDocSourceTemp == null ||
                                ((string.IsNullOrEmpty(objImportDocSourceTemp.DocumentName) ||
                                  objImportDocSourceTemp.DocumentName.IndexOf(guidGVID.ToString()) <= -1) &&
                                 (objImportDocSourceTemp.DocumentDescription == null ||
                                  objImportDocSourceTemp.DocumentDescription.IndexOf(guidGVID.ToString()) <= -1) &&
                                 (((CaptureDestinationField)((CaptureObject)objSavedSettingsTemp.SettingsObject).CaptureCommonDestination).AutoFolderValue == null ||
                                 ((CaptureDestinationField)((CaptureObject)objSavedSettingsTemp.SettingsObject).CaptureCommonDestination).AutoFolderValue.IndexOf(guidGVID.ToString()) <= -1)))
                            {
                                break;
                            }
                            AddSavedSettingToArray(objGVUsageTemp, objGVUsageList, objSavedSettingsTemp);
                            break;
                        case (int)CaptureSource.Data:
                            // The Data branch mirrors Files with ImportDataSourceField and
                            // ImportDataDestinationField, adding the setting when any of the three
                            // texts contains the GUID.
                            objImportDataSourceTemp = (ImportDataSourceField)((CaptureObject)objSavedSettingsTemp.SettingsObject).CaptureCommonData;
                            if (objImportDataSourceTemp != null)
                            {
                                if ((!string.IsNullOrEmpty(objImportDataSourceTemp.DocumentName) &&
                                     objImportDataSourceTemp.DocumentName.IndexOf(guidGVID.ToString()) > -1) ||
                                    (objImportDataSourceTemp.DocumentDescription != null &&
                                     objImportDataSourceTemp.DocumentDescription.IndexOf(guidGVID.ToString()) > -1) ||
                                    (((ImportDataDestinationField)((CaptureObject)objSavedSettingsTemp.SettingsObject).CaptureCommonDestination).AutoFolderValue != null &&
                                     ((ImportDataDestinationField)((CaptureObject)objSavedSettingsTemp.SettingsObject).CaptureCommonDestination).AutoFolderValue.IndexOf(guidGVID.ToString()) > -1))
                                {
                                    AddSavedSettingToArray(objGVUsageTemp, objGVUsageList, objSavedSettingsTemp);
                                }
                            }
                            break;
                    }
                }
            }
            // Each collected entry is copied into a new Usage whose path and type come from the
            // SavedSettingObject resource text, so the TypeFieldObject text set in
            // AddSavedSettingToArray does not reach the caller.
            if (objGVUsageList.Count > 0)
            {
                objGVUsageListArray = new Usage[objGVUsageList.Count];
                for (int intCount = 0; intCount < objGVUsageList.Count; intCount++)
                {
                    objGVUsageListArray[intCount] = new Usage();
                    objGVUsageListArray[intCount].ObjectID = ((Usage)objGVUsageList[intCount]).ObjectID;
                    objGVUsageListArray[intCount].ObjectName = ((Usage)objGVUsageList[intCount]).ObjectName;
                    objGVUsageListArray[intCount].ObjectPath = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SavedSettingObject");
                    objGVUsageListArray[intCount].ObjectType = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SavedSettingObject");
                }
            }
            return objGVUsageListArray;
        }
        /// <summary>
        /// Appends a Usage built from the setting's ID and name; the gvUsage argument is
        /// overwritten inside, so the caller's variable is not changed.
        /// </summary>
        private void AddSavedSettingToArray(Usage gvUsage, System.Collections.ArrayList savedsettingList,
            SavedSettingsField savedSettingsTemp)
        {
            gvUsage = new Usage();
            gvUsage.ObjectID = savedSettingsTemp.ID;
            gvUsage.ObjectName = savedSettingsTemp.Name;
            gvUsage.ObjectPath = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("TypeFieldObject");
            gvUsage.ObjectType = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("TypeFieldObject");
            savedsettingList.Add(gvUsage);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Reports whether a setting of the same subtype already holds this name; a Guid.Empty
        /// result from GetID means no row matched.
        /// </summary>
        private bool CheckDuplicateName(string name, CaptureSource subType, EditMode mode)
        {		
            Guid objOAUsageID = this.GetID(this._objTypedDS.FTBSetting, this._objTypedDS.FTBSetting.IDColumn,
                new System.Data.DataColumn[] {
                   this._objTypedDS.FTBSetting.NameColumn,
                   this._objTypedDS.FTBSetting.SettingSubTypeColumn
                }, 
                new string[] {
                  FormatLiteral(name),
                  FormatLiteral((int)subType)
                });

            if (objOAUsageID.Equals(Guid.Empty))
            {
                return false;
            }

            // In Edit mode the row being edited may hold the name itself without counting as a
            // duplicate.
            if(objOAUsageID.Equals(ObjectID) && mode == EditMode.Edit)
            {
                return false;
            }

            return true;
        }
        #endregion
		
    }
}
