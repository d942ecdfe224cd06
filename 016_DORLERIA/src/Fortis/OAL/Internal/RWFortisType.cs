/*
 * Creates, changes and deletes type definitions by staging rows in one typed DataSet, typedDS, and
 * then writing them with the base class's Insert-, Update- and DeleteDataTableRecords helpers. Add
 * and Update wrap a TypeDefinition in an InternalType. add builds the type, field, field group,
 * attribute, related-document and lookup rows and inserts them inside one TransactionScope. update
 * loads the stored rows and matches the request against them by ddFieldID or group ID. It stages
 * the differences, alters the physical tables in each user and inbox database through
 * UpdateTypeTables, and then writes the rows and security records. Many methods point DB and
 * UseSystemDatabase at each user or inbox database in turn and restore them in finally blocks, so
 * those two members are shared, mutable state. The remaining internal methods report where a type,
 * icon, format, picklist or series is used, or bump type timestamps after related changes.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using DORLERIA.Fortis.OAL;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Server.DataContracts;
using System.Data;
using System.Transactions;
using ResourceMgr = DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.Server.DataContracts;
using System.Data.Odbc;
using System.Collections;
using System.Collections.Generic;
using Type = System.Type;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    //this class contains all of the objectaccesslayer functions that modify the FORTIS
    //object model.  Read/Write Fortis types
    public class RWFortisType : FortisType
    {
        #region member variables
        /// <summary>
        /// Working copy of every table this class writes. add and updateSystemType clear it first,
        /// so rows staged by an earlier call are never sent again. The other methods use it mainly
        /// for table and column names when they call base-class helpers.
        /// </summary>
        private TypeDS typedDS = new TypeDS();
		#endregion

        #region constructors
        /// <summary>
        /// Points the base class at the FTBType timestamp and TypeID columns, so base-class helpers
        /// that work on the object's ID and timestamp address the type row.
        /// </summary>
        internal RWFortisType( Database db ) : base( db )
        {
            this.TimestampColumn = typedDS.FTBType.TimestampColumn;
            this.ObjectIDColumn = typedDS.FTBType.TypeIDColumn;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Returns the new type's ID; validation and insert failures are thrown as exceptions.
        /// </summary>
        public Guid Add(TypeDefinition fortisType)
        {
            return add(new InternalType(fortisType));
        }
        /// <summary>
        /// Updates the type this object was loaded for, not a type looked up from the argument. The
        /// argument's timestamp must equal the stored one, or update throws.
        /// </summary>
        public Guid Update(TypeDefinition fortisType)
        {
            return update(new InternalType(fortisType));
        }

        /// <summary>
        /// Returns the number of document types in the database. If userTypesOnly is set to true, system and sample
        /// document types are excluded from the count as well as the system folder type. 
        /// </summary>
        /// <param name="userTypesOnly">Specifies whether to exclude sample doc types from the count.</param>
        /// <returns>The number of types in the database.</returns>
        private int GetDocTypeCount(bool userTypesOnly)
        {
            // The count covers every row of FTBType, whatever its attributes. With userTypesOnly,
            // each sample type and the system type are subtracted: 12 rows, of which 2 are samples
            // and 1 is the system type, give 9.
            Guid[] ids = GetIDs(typedDS.FTBType, typedDS.FTBType.TypeIDColumn);
            int count = ids.Length;
            if (userTypesOnly)
            {
                foreach(Guid id in ids)
                {
                    if(Utils.IsSampleDocType(id) || id == FortisType.SystemTypeID)
                        --count; //discount this doc type
                }
            }
            return count;
        }

        private void AddDatabaseLookup(InternalType fortisType)
        {
            // Nothing is written unless a lookup with at least one mapping is given. The lookup
            // row is keyed by this.ObjectID, so the caller must set ObjectID first. The connection
            // string is encrypted before it is staged, so only the encrypted form reaches the
            // table.
            if (fortisType.databaseLookup != null && fortisType.databaseLookup.mappings != null && fortisType.databaseLookup.mappings.Length > 0)
            {
                typedDS.FTBDatabaseLookup.AddFTBDatabaseLookupRow(this.ObjectID,
                            EncryptionHelper.Encrypt(fortisType.databaseLookup.connectionString),
                            fortisType.databaseLookup.tableName,
                            fortisType.databaseLookup.schemaName,
                            (int)fortisType.databaseLookup.options);
                // DatabaseLookupID is left out of the inserted columns, so the database supplies
                // it. It has to be read back below before any mapping row can refer to it.
                DataColumn[] dtColumns = new DataColumn[]
                {
                		    this.typedDS.FTBDatabaseLookup.TypeIDColumn,
                            this.typedDS.FTBDatabaseLookup.SchemaNameColumn,
                            this.typedDS.FTBDatabaseLookup. TableNameColumn,
                		    this.typedDS.FTBDatabaseLookup.ConnectionStringColumn,
                            this.typedDS.FTBDatabaseLookup.OptionsColumn,
                };

                InsertDataTableRecords(this.typedDS.FTBDatabaseLookup, dtColumns);
                
                // Reads the generated ID back by TypeID. This finds the right row because a type
                // has at most one lookup row, and update keeps that true by calling
                // DeleteDatabaseLookup before this method.
                int databaseLookupId = this.GetInt(this.typedDS.FTBDatabaseLookup, this.typedDS.FTBDatabaseLookup.DatabaseLookupIDColumn, this.typedDS.FTBDatabaseLookup.TypeIDColumn, this.FormatLiteral(this.ObjectID));
                // Each mapping is paired with the first top-level field of the type that has the
                // same ddFieldID; fields inside field groups are not searched. A mapping whose
                // ddid matches no field produces no mapping row.
                foreach (InternalDatabaseLookupMapping mapping in fortisType.databaseLookup.mappings)
                {

                    foreach (InternalField field in fortisType.fields)
                    {
                        if (field.ddFieldID == mapping.ddid)
                        {
                            //only add database lookup field mapping if the field's input source is set to User Provided. Otherwise, the mapping doesn't matter.
                            if(field.inputSource == "User Provided"){
                                this.typedDS.FTBDatabaseLookupFieldMapping.AddFTBDatabaseLookupFieldMappingRow(databaseLookupId,
                                mapping.ddid,
                                mapping.foreignDatabaseColumnName,
                                mapping.dataType);
                            }
                            // The break stops at the first field with that ddFieldID whether or
                            // not a row was added, so a later field with the same ddFieldID is
                            // never considered.
                            break;
                        }
                    }
                }

                DataColumn[] dtFieldMappingColumns = new DataColumn[]
                {
                		    this.typedDS.FTBDatabaseLookupFieldMapping.DatabaseLookupIDColumn,
                		    this.typedDS.FTBDatabaseLookupFieldMapping.DDIDColumn,
                		    this.typedDS.FTBDatabaseLookupFieldMapping.ForeignDatabaseColumnNameColumn,
                            this.typedDS.FTBDatabaseLookupFieldMapping.ForeignDatabaseColumnTypeColumn,
                };

                // Inserts every staged mapping row. When all mappings were skipped, there is
                // nothing to insert.
                InsertDataTableRecords(this.typedDS.FTBDatabaseLookupFieldMapping, dtFieldMappingColumns);
                
            }
        }

        private void DeleteDatabaseLookup()
        {
            // Removes the lookup for this.ID in child-first order. Mapping rows are deleted by the
            // lookup's ID before the lookup row itself is deleted by TypeID, so no mapping row is
            // left pointing at a removed lookup.
            int databaseLookupID = this.GetInt(this.typedDS.FTBDatabaseLookup, this.typedDS.FTBDatabaseLookup.DatabaseLookupIDColumn, this.typedDS.FTBDatabaseLookup.TypeIDColumn, this.FormatLiteral(this.ID));
            DeleteDataTableRecords(new string[] { this.typedDS.FTBDatabaseLookupFieldMapping.TableName }, new string[] { this.typedDS.FTBDatabaseLookupFieldMapping.DatabaseLookupIDColumn.ColumnName }, new string[] { this.FormatLiteral(databaseLookupID) });
            
            DeleteDataTableRecords(new string[] { this.typedDS.FTBDatabaseLookup.TableName }, new string[] { this.typedDS.FTBDatabaseLookup.TypeIDColumn.ColumnName }, new string[] { this.FormatLiteral(this.ID)});
        }

        private InternalType GetDatabaseLookupTypeEnum(InternalType fortisType)
        {
            // Fills in each mapping's dataType by opening an ODBC connection with the plain
            // connection string from the request and reading the source table's column schema. The
            // argument is changed in place and also returned. Any failure while opening or reading
            // becomes an OALSafeException that carries only the original message, and the
            // connection is closed in every case. Callers run this before opening their
            // TransactionScope, so an unreachable source aborts the add or update before any row
            // is written.
            if (fortisType.databaseLookup != null && fortisType.databaseLookup.mappings != null)
            {
                OdbcConnection dbConnection = new OdbcConnection();
                dbConnection.ConnectionString = fortisType.databaseLookup.connectionString;
             
                try
                {
                    dbConnection.Open();
                    // The ODBC "Columns" schema takes four restrictions in this order: catalog,
                    // schema, table and column. Only the table slot is filled, so columns are read
                    // for every table of that name the connection can see.
                    string[] restrictions = new string[4];

                    restrictions[2] = fortisType.databaseLookup.tableName;

                    DataTable columns = dbConnection.GetSchema("Columns", restrictions);

                    foreach (DataRow row in columns.Rows)
                    {
                        for (int i = 0; i < fortisType.databaseLookup.mappings.Length; i++)
                        {
                            // The name comparison is exact and case-sensitive. A mapping whose
                            // column name does not appear keeps whatever dataType it already had.
                            if (fortisType.databaseLookup.mappings[i].foreignDatabaseColumnName == row["COLUMN_NAME"].ToString() )
                            {
                                fortisType.databaseLookup.mappings[i].dataType = row["DATA_TYPE"].ToString();
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw new OALSafeException( ex.Message);
                }
                finally
                {
                    dbConnection.Close();
                }
            }
            return fortisType;
        }

        /// <summary>
        /// Validates the request, stages rows for the type, its fields, field groups, attributes
        /// and related documents, then inserts them table by table inside one transaction. Each
        /// insert's row count is checked against the number staged, and a mismatch throws, so the
        /// scope is disposed without Complete. The request's InternalField and InternalFieldGroup
        /// objects are changed in place: they receive the new IDs, which later steps such as
        /// setSecurity read back from them.
        /// </summary>
        private Guid add(InternalType fortisType)
        {
            typedDS.Clear(); 
            
            // The name is trimmed first, so a name of only spaces becomes empty and is refused.
            ObjectName = CleanName(fortisType.typeName.Trim(),  true);
            if (ObjectName.Length < 1)
                throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("NoTypeName"));
            // A Guid.Empty result means no existing type has this name. Any other ID is a clash,
            // and the add stops before anything is staged.
            if (this.GetID(typedDS.FTBType, typedDS.FTBType.TypeIDColumn, typedDS.FTBType.NameColumn, this.FormatLiteral(this.Name)) != Guid.Empty)
                throw new OALSafeException(String.Format(ObjectBase.rsMgr.GetText("DuplicateName"), Name, ObjectBase.rsMgr.GetText("TypeObject")));

            // A cap of 0 means no limit. Otherwise the add is refused once the count of user types
            // reaches the cap: with cap 10 and 10 counted types, 10 <= 10 holds and an eleventh
            // type is refused.
            int cap = global::DORLERIA.FortisBlue.LicenseManager.DocumentTypeLimit();
            if(cap != 0 && cap <= GetDocTypeCount(true))
                throw new OALSafeException(String.Format(ObjectBase.rsMgr.GetText("TypeLimitReached"), cap));

            // The ID is made before the table name because setTypeTableName may append the last
            // characters of this ID to make the name unique.
            ObjectID = Guid.NewGuid();
			ObjectTimestamp = new Rowver();
			TableName = setTypeTableName( fortisType.typeName, ObjectID);
			// The view name is vwPrefix followed by the table name with its first three characters
			// cut off, so this works only while tnPrefix is exactly three characters long.
			ViewName = FortisType.vwPrefix + TableName.Substring(3,TableName.Length-3);
			ObjectDateCreated = ObjectDateModified = global::System.DateTime.UtcNow;
            // A new type starts without an auto-create folder, series, office of record, special
            // handling, citations or file scrub setting, whatever the request holds for these.
            AutoCreateFolder = "";
            this.SeriesID = Guid.Empty;
            this.OfficeOfRecord = null;
            this.SpecialHandling = null;
            this.Citations = null;
            this.FileScrubSetting = FileScrubMode.None;
            
			
			if(fortisType.description != null)
				ObjectDescription = fortisType.description;
			else
				ObjectDescription = "";
			IconID = fortisType.iconID;

            AuditFieldID = fortisType.auditFieldID;

			// A folder type gets FolderType alone. A document type gets DocumentType or
			// FullTextDocumentType, and CreateNewVersions is always added on create;
			// isVersionedType is read only by update.
			if ( fortisType.isFolderType )
			{
				attributes = (int)Attributes.FolderType;
			}
			else
			{
				if ( fortisType.isFulltextType )
					attributes = (int)Attributes.FullTextDocumentType;	
				else
					attributes = (int)Attributes.DocumentType;
				attributes |= (int)Attributes.CreateNewVersions;
			}

			// Counts new top-level fields. It serves as each new field's 1-based position and,
			// after group fields are added to it, as the number of field rows the insert must
			// report.
			int newfieldscount = 0;

			Guid primaryFldDDID, primaryFldFieldID;
			bool isFirstFld;
			// When the primary field already has a field ID, that ID is stored as is. When it has
			// none, the ID is taken from the first new field below whose ddFieldID matches the
			// primary field's, because that ID does not exist until AddNewFieldRow makes it.
			if ( fortisType.primaryField == null )
			{
				primaryFldDDID = Guid.Empty;
				primaryFldFieldID = Guid.Empty;
			}
			else
			{
				primaryFldDDID = fortisType.primaryField.ddFieldID;
				primaryFldFieldID = fortisType.primaryField.fieldID;
			}
				
			if (primaryFldFieldID == Guid.Empty)
				isFirstFld = true;
			else
				isFirstFld = false;

			if (fortisType.fields != null)
			{
				foreach(InternalField fld in fortisType.fields)
				{
					// Only fields without an ID are staged; a field that already carries an ID is
					// neither inserted nor given a position here. Three new fields get positions
					// 1, 2 and 3 in request order.
					if (fld.fieldID == Guid.Empty)
					{
						newfieldscount++;
						fld.fieldID = AddNewFieldRow(fld,newfieldscount,Guid.Empty);
						// isFirstFld is cleared after the first match, so a second field with the
						// same ddFieldID cannot take over as primary field.
						if(isFirstFld && primaryFldDDID == fld.ddFieldID)
						{
							primaryFldFieldID = fld.fieldID;
							isFirstFld = false;
						}
					}
				}
			}

            if (fortisType.relDocs != null)
            {
                // In the request, keyFieldID holds a ddFieldID, and here it is replaced with the
                // ID of the field that has that ddFieldID. The loop does not break, so if several
                // fields share the ddFieldID the last one wins. If none has it, the value is
                // stored unchanged.
                foreach (InternalRelatedDocDefinition relDocDef in fortisType.relDocs)
                {
                    if (fortisType.fields != null)
                    {
                        foreach (InternalField fld in fortisType.fields)
                        {
                            if (fld.ddFieldID == relDocDef.keyFieldID)
                                relDocDef.keyFieldID = fld.fieldID;
                        }
                    }

                    this.typedDS.FTBRelatedDocuments.AddFTBRelatedDocumentsRow(Guid.NewGuid(),
                        relDocDef.name, relDocDef.keyFieldID, relDocDef.targetDocumentTypeID,
                        relDocDef.targetFieldID, this.ObjectID);


                }
            }

			// Staged with Guid.Empty as parent type and with the primary field ID settled above; a
			// primary field that matched no new field stays Guid.Empty.
			TypeDS.FTBTypeRow typeRow = this.typedDS.FTBType.AddFTBTypeRow(this.ObjectID,Guid.Empty,this.ObjectName,this.TableName,"",
				this.attributes,(byte[])this.ObjectTimestamp,this.DateCreated,this.DateModified,
				this.Description,this.AutoCreateFolder,primaryFldFieldID,this.IconID,this.SeriesID, this.OfficeOfRecord, this.SpecialHandling, this.Citations, this.AuditFieldID);

            // A type without a series gets database null in SeriesID instead of Guid.Empty.
            if (this.SeriesID == Guid.Empty)
            {
                typeRow[this.typedDS.FTBType.SeriesIDColumn.Ordinal] = DBNull.Value;
            }

			// Only groups whose parentTypeID is Guid.Empty are new to this type and staged. Their
			// fields are added to newfieldscount because AddNewFieldGroupRow stages them in
			// FTBField too. For example, 2 top-level fields plus one group of 3 give
			// newfieldscount 5 and fieldGroupCount 1.
			int fieldGroupCount = 0;
			if(fortisType.fieldGroups != null)
			{
				int i;
				InternalFieldGroup fg;
                FieldGroup outFieldGroup;
				int newfgfields;
				for(i = 0; i < fortisType.fieldGroups.Length; i++)
				{
					fg = fortisType.fieldGroups[i];
                    if(fg.parentTypeID == Guid.Empty)
                    {
                        newfgfields = AddNewFieldGroupRow(fg, out outFieldGroup);                    
				        newfieldscount += newfgfields;
				        fieldGroupCount++;
                    }                    
				}
			}

			// This runs before the transaction opens, so the outside database is contacted, and
			// can fail, before any row is written.
			fortisType = GetDatabaseLookupTypeEnum(fortisType);

			// Any exception thrown inside this block leaves the scope without Complete, so
			// disposing it rolls back the inserts made through it.
			using (TransactionScope scope = new TransactionScope(scopeOption,options))
			{
				DataColumn[] typeColumns = new DataColumn[]{
															   typedDS.FTBType. TypeIDColumn,
                                                               typedDS.FTBType.ParentTypeIDColumn,
															   typedDS.FTBType.NameColumn,
															   typedDS.FTBType.TableNameColumn,
															   typedDS.FTBType.ViewNameColumn,
															   typedDS.FTBType.AttributesColumn,
															   typedDS.FTBType.TimestampColumn,
															   typedDS.FTBType.DateCreatedColumn,
															   typedDS.FTBType.DateModifiedColumn,
															   typedDS.FTBType.DescriptionColumn,
															   typedDS.FTBType.PrimaryFieldIDColumn,
															   typedDS.FTBType.IconIDColumn,
                                                               typedDS.FTBType.AuditFieldIDColumn};
				// Exactly one type row must be inserted; any other count ends in the InsTypeRec
				// exception at the bottom.
				int resulttype = InsertDataTableRecords(this.typedDS.FTBType,typeColumns);
				if (resulttype == 1)
				{
                    // The lookup goes in after the type row and inside the same transaction, so a
                    // failure here also undoes the type row.
                    AddDatabaseLookup(fortisType);

                    // All staged related-document rows must be inserted; a count different from
                    // the request's relDocs length throws.
                    int relDocCount = fortisType.relDocs == null ? 0 : fortisType.relDocs.Length;
                    if (relDocCount > 0)
                    {
                        int recordCount = InsertDataTableRecords(new DataTable[] { this.typedDS.FTBRelatedDocuments })[0];
                        if (recordCount != relDocCount)
                        {
                            throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("InsRelDocRecs"));
                        }
                    }

					// Field groups are inserted before fields because each field row inside a
					// group carries the group's ID. When there are no groups, the short-circuit
					// skips the insert and the check passes.
					if (fieldGroupCount == 0 || InsertDataTableRecords(new DataTable[] { this.typedDS.FTBFieldGroup })[0] == fieldGroupCount)
					{
						if (newfieldscount > 0)
						{
							DataColumn[] fieldColumns = new DataColumn[]{
																		typedDS.FTBField.FieldIDColumn,
																		typedDS.FTBField.TypeIDColumn,
																		typedDS.FTBField.DDFieldIDColumn,
																		typedDS.FTBField.PositionColumn,
																		typedDS.FTBField.FieldGroupIDColumn,
																		typedDS.FTBField.AttributesColumn};
							resulttype = InsertDataTableRecords(this.typedDS.FTBField,fieldColumns);
						}

						// With no new fields, resulttype still holds the type insert's count and
						// is not checked. Otherwise it must equal newfieldscount, top-level and
						// group fields together.
						if (newfieldscount == 0 || resulttype == newfieldscount)
						{
							// Attribute rows exist only for fields whose attributesOverridden is
							// set, as staged by AddNewFieldRow; when there are none, this insert
							// is skipped.
							int resFldAttrcount = typedDS.FTBFieldAttribute.Rows.Count;
							if (resFldAttrcount > 0)
							{
								DataColumn[] fieldAttrColumns = new DataColumn[]{
									typedDS.FTBFieldAttribute.FieldIDColumn,
									typedDS.FTBFieldAttribute. TypeIDColumn,
									typedDS.FTBFieldAttribute.MinSizeColumn,
									typedDS.FTBFieldAttribute.MaxSizeColumn,
									typedDS.FTBFieldAttribute.MinRealColumn,
									typedDS.FTBFieldAttribute.MaxRealColumn,
									typedDS.FTBFieldAttribute.MinDateColumn,
									typedDS.FTBFieldAttribute.MaxDateColumn,
									typedDS.FTBFieldAttribute.InputFormatIDColumn,
									typedDS.FTBFieldAttribute.OutputFormatIDColumn,
									typedDS.FTBFieldAttribute.PicklistIDColumn,
                                    typedDS.FTBFieldAttribute.InputSourceColumn};

								if (InsertDataTableRecords(this.typedDS.FTBFieldAttribute,fieldAttrColumns) != resFldAttrcount)
									throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("InsFldRecs"));
							}
							// Passes null as the deleted list because a new type has no removed
							// fields whose security records need deleting.
							setSecurity(fortisType,null);

                            if (fortisType.seriesID != Guid.Empty && fortisType.fileScrubSetting != FileScrubMode.None)
                            {
                                this.SetFileScrubMode(this.ObjectID, this.FileScrubSetting, 0);
                            }

                            this.auditTypeAdd(fortisType.systemSecurityPolicy);

                            // Complete is reached only after every insert count matched.
                            scope.Complete();
							return this.ObjectID;
						}
						else
							throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("InsFldRecs"));
					}
					else
						throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("InsFldGrpRecs"));
				}
				else
					throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("InsTypeRec"));
			}
		}

        /// <summary>
        /// Resolves the ACL name of the system security policy, so the audit entry names the policy
        /// rather than giving its ID.
        /// </summary>
        private void auditTypeAdd(Guid securityPolicyID)
        {
            string secPol = this.GetACLName(securityPolicyID);
            this.AuditEvent(ObjectTypes.Type, this.Name, secPol, "", null, null, null, DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.SystemTypeTypeAdd);
        }

        /// <summary>
        /// Gives the field a new ID, writes it into the field object as well as returning it, and
        /// stages its FTBField row. The ItemArray order must follow the FTBField column order:
        /// field ID, type ID, ddFieldID, position, group ID, attributes. A top-level field gets
        /// database null for the group. An attribute row is staged only when the field overrides
        /// its attributes.
        /// </summary>
        private Guid AddNewFieldRow(InternalField field, int position, Guid fieldGroupID)
		{
			field.fieldID = Guid.NewGuid();
			int fldatt = SetAttributes(field);
			TypeDS.FTBFieldRow newrow = this.typedDS.FTBField.NewFTBFieldRow();
			if (fieldGroupID == Guid.Empty)
			{
				newrow.ItemArray = new object[]{field.fieldID,this.ObjectID,field.ddFieldID,position,
												   global::System.DBNull.Value,fldatt};
			}
			else
			{
				newrow.ItemArray = new object[]{field.fieldID,this.ObjectID,field.ddFieldID,position,
												   fieldGroupID,fldatt};	
			}
			this.typedDS.FTBField.AddFTBFieldRow(newrow);

			if(field.attributesOverridden)
				this.addFieldAttributeRow(field);

			return field.fieldID;
		}

        /// <summary>
        /// Stages a new group row with a fresh ID and a unique table name, stages a field row for
        /// each of its fields with positions 1 to n inside the group, and returns n. The out
        /// FieldGroup carries Field objects built from each field's DataDictionary entry; update
        /// later hands it to CreateFieldGroupTable to build the physical table. fieldGroup.fields
        /// must not be null. An empty array gives a group with no fields and returns 0.
        /// </summary>
        private int AddNewFieldGroupRow(InternalFieldGroup fieldGroup, out FieldGroup outFieldGroup)
		{
			fieldGroup.fieldGroupID = Guid.NewGuid();
			string tablename = setFldGrpTableName(fieldGroup.name, fieldGroup.fieldGroupID);
			TypeDS.FTBFieldGroupRow newrow = this.typedDS.FTBFieldGroup.NewFTBFieldGroupRow();
			newrow.ItemArray = new object[]{fieldGroup.fieldGroupID,this.ObjectID,fieldGroup.name,
											   tablename,""};
			this.typedDS.FTBFieldGroup.AddFTBFieldGroupRow(newrow);
            outFieldGroup = new FieldGroup(fieldGroup.fieldGroupID, this.ID, fieldGroup.name, "" , tablename);

			Field[] fields = new Field[fieldGroup.fields.Length];

			int i = 0;
			int numFields = 0;
            DataDictionary dd;
			foreach(InternalField fld in fieldGroup.fields)
			{
                dd = new DataDictionary(this.DB, fld.ddFieldID);
                fields[i] = new Field(this.DB, dd.ColumnName, dd.DataType, dd.Size, dd.Precision, dd.Scale, fld.isRequired, fld.isQuickFind, fld.isUnique, false, false);
				i++;
				numFields++;
				fld.fieldID = this.AddNewFieldRow(fld,i,fieldGroup.fieldGroupID);
			}
            outFieldGroup.SetFields(fields);

			return numFields;
		}

		/// <summary>
		/// Folds the five flags into one bitmask: a required, unique field gives Required | Unique,
		/// and a field with no flag gives 0. update compares this value with the stored Attributes
		/// to decide whether to rewrite the row.
		/// </summary>
		private int SetAttributes(InternalField field)
		{
			int fldatt = 0;

			if (field.isQuickFind)
				fldatt |= (int)FldAttributes.QuickFind;

			if (field.isRequired)
				fldatt |= (int)FldAttributes.Required;

			if (field.isUnique)
				fldatt |= (int)FldAttributes.Unique;

			if (field.isAccessControl)
				fldatt |= (int)FldAttributes.Access;

            if (field.isRelated)
                fldatt |= (int)FldAttributes.Related;

			return fldatt;
		}

        /// <summary>
        /// Keeps the staged attribute row for a field in step with attributesOverridden. The
        /// FTBFieldAttribute table must already hold the stored rows, as updateSystemType loads
        /// them, because the match is made with DataTable.Select on FieldID. When attributes are
        /// not overridden, the one existing row is marked deleted. When they are, a missing row is
        /// added and an existing one is overwritten. Nothing reaches the database until
        /// updateSystemType writes the table.
        /// </summary>
        private void updateFieldAttributeRow(InternalField field)
		{
			string sql = FormatSelectColumnname(typedDS.FTBFieldAttribute.FieldIDColumn.ColumnName) + "=" + FormatLiteral(field.fieldID);
			DataRow[] currentRows = typedDS.FTBFieldAttribute.Select(sql);

			if (!field.attributesOverridden)
			{
				if (currentRows.Length == 1)
				{
					currentRows[0].Delete();
				}
			}
			else
			{
				if (currentRows.Length == 0)
				{
					TypeDS.FTBFieldAttributeRow newrow = typedDS.FTBFieldAttribute.NewFTBFieldAttributeRow();
					newrow.ItemArray = setupFieldAttributeRow(field);
					typedDS.FTBFieldAttribute.AddFTBFieldAttributeRow(newrow);
				}
				else
				{
					currentRows[0].ItemArray = setupFieldAttributeRow(field);
				}
			}
		}

		private void addFieldAttributeRow(InternalField field)
		{
			TypeDS.FTBFieldAttributeRow newrow = typedDS.FTBFieldAttribute.NewFTBFieldAttributeRow();
			newrow.ItemArray = setupFieldAttributeRow(field);
			typedDS.FTBFieldAttribute.AddFTBFieldAttributeRow(newrow);
		}

		/// <summary>
		/// Builds the value array for an FTBFieldAttribute row. Format and picklist values may come
		/// as GUID text or as names: parsing as a Guid is tried first, and a name lookup runs only
		/// when parsing throws. Empty or null text gives Guid.Empty, which for the two formats is
		/// stored as null.
		/// </summary>
		private object[] setupFieldAttributeRow(InternalField field)
		{
			Guid guidInputFormat;
			if (field.inputFormat == null || field.inputFormat == "")
				guidInputFormat = Guid.Empty;
			else
			{
				try
				{
                    guidInputFormat = new Guid(field.inputFormat);
				}
				catch(Exception)
				{
					guidInputFormat = Format.GetID(this.DB, field.inputFormat);
				}
			}
			Guid guidOutputFormat;
			if (field.outputFormat == null || field.outputFormat == "")
				guidOutputFormat = Guid.Empty;
			else
			{
				try
				{
				guidOutputFormat = new Guid(field.outputFormat);
				}
				catch(Exception)
				{
					guidOutputFormat = Format.GetID(this.DB, field.outputFormat);
				}
			}
			Guid guidPicklist;
			if (field.pickList == null || field.pickList == "")
				guidPicklist = Guid.Empty;
			else
			{
				try
				{
					guidPicklist = new Guid(field.pickList);
				}
				catch(Exception)
				{
					// A nested picklist given by non-GUID text is stored with Guid.Empty instead
					// of being looked up by name.
					if (field.picklistID_IsNested)
                    {
						guidPicklist = Guid.Empty;
                    }
					else
                    {
						guidPicklist = Picklist.GetID(this.DB, field.pickList);
                    }
				}
			}
			object dtmin;
			// A date in year 1, which covers DateTime.MinValue and the default of an unset
			// DateTime, means no bound and is stored as null.
			if (field.minDate.Year == 1 || field.minDate == DateTime.MinValue)
				dtmin = null;
			else
				dtmin = field.minDate;
			object dtmax;
			if (field.maxDate.Year == 1 || field.maxDate == DateTime.MinValue)
				dtmax = null;	
			else
				dtmax = field.maxDate;

            // "0" means no input source. It is rewritten to "" on the field itself, so later
            // readers of field.inputSource see the empty value, and it is stored as null.
            if (field.inputSource == "0")
                field.inputSource = "";

			// Without useMinMax all six bound columns are null, so stored size, real and date
			// limits are cleared even if the field still carries values for them.
			if (field.useMinMax)
			{	
				object[] retobj1 = new object[]{field.fieldID,this.ObjectID,
											   field.minSize,field.maxSize,field.minReal,field.maxReal,
											   dtmin,dtmax,
											   (guidInputFormat != Guid.Empty ? (object)guidInputFormat:null),
											   (guidOutputFormat != Guid.Empty ? (object)guidOutputFormat:null),
											   guidPicklist, null, (field.inputSource == "" ? null : field.inputSource), null};
				return retobj1;
			}
			else
			{
				object[] retobj2 = new object[]{field.fieldID,this.ObjectID,
                                               null, null, null, null, null, null,
											   (guidInputFormat != Guid.Empty ? (object)guidInputFormat:null),
											   (guidOutputFormat != Guid.Empty ? (object)guidOutputFormat:null),
											   guidPicklist, null, (field.inputSource == "" ? null : field.inputSource), null};
				return retobj2;
			}
		}

		/// <summary>
		/// Builds a physical table name from the type name, with spaces, apostrophes and periods
		/// removed, after the type table prefix. While the name clashes, case-insensitively, with
		/// an existing type table name, a longer tail of the type ID's text is appended: first its
		/// last 2 characters, then 3, then 4. Each attempt is built on the bare name, not on the
		/// previous attempt. For example, "Pay Slip." becomes the prefix plus "PaySlip", and on a
		/// clash the prefix plus "PaySlip" plus the ID's last two characters.
		/// </summary>
		private string setTypeTableName(string typename, Guid typeID)
		{
			StringBuilder sbname = new StringBuilder(typename);
			sbname.Replace(" ", "");
			sbname.Replace("'", "");
			sbname.Replace(".", "");
			string tablename = FortisType.tnPrefix + sbname.ToString();

			bool initialize = true;
			int typeIDlen = 2;
			int cnt = typeID.ToString().Length;
			// initialize is true only for the first check, so the stored names are read once per
			// call and the retries compare against that copy.
			while (checkTypeNames(initialize, false, tablename))
			{
				tablename = FortisType.tnPrefix + sbname.ToString() + typeID.ToString().Substring(cnt - typeIDlen, typeIDlen);
				initialize = false;
				typeIDlen++;
			}

			return tablename;
		}

		/// <summary>
		/// Same scheme as setTypeTableName, using the field group prefix and checking against field
		/// group table names.
		/// </summary>
		private string setFldGrpTableName(string fldGrpname, Guid fldGrpID)
		{
			StringBuilder sbname = new StringBuilder(fldGrpname);
			sbname.Replace(" ", "");
			sbname.Replace("'", "");
			sbname.Replace(".", "");
			string tablename = FortisType.tnFldGrpPrefix + sbname.ToString();

			bool initialize = true;

			int typeIDlen = 2;
			int cnt = fldGrpID.ToString().Length;
			// The cached list of field group table names is loaded again before the first check,
			// as for type names, so that names created since an earlier load are in it.
			while (checkTypeNames(initialize, true, tablename))
			{
				tablename = FortisType.tnFldGrpPrefix + sbname.ToString() + fldGrpID.ToString().Substring(cnt - typeIDlen, typeIDlen);
				initialize = false;
				typeIDlen++;
			}

			return tablename;
		}

		/// <summary>
		/// These are static, so every instance shares these lists of existing table names, and each
		/// checkTypeNames call with init set replaces both.
		/// </summary>
		private static DataSet types = new DataSet();
		private static DataSet fldGroups = new DataSet();

		/// <summary>
		/// Answers whether name is already the table name of a type, or of a field group when
		/// fldGroup is set. With init, both lists are reloaded whichever one is asked about. The
		/// comparison lowercases both sides, so names that differ only in case count as a clash. A
		/// loaded DataSet with no table throws ChkTypeNames.
		/// </summary>
		private bool checkTypeNames(bool init, bool fldGroup, string name)
		{
			if(init)
			{
                types = this.GetRecords(typedDS.FTBType, new DataColumn[] { typedDS.FTBType.TableNameColumn }, null, null);
                fldGroups = this.GetRecords(typedDS.FTBFieldGroup, new DataColumn[]{typedDS.FTBFieldGroup.TableNameColumn}, null, null);
			}
			DataSet dsnames;
			string colname;
			if (fldGroup)
			{
				dsnames = fldGroups;
				colname = typedDS.FTBFieldGroup.TableNameColumn.ColumnName;
			}
			else
			{
				dsnames = types;
				colname = typedDS.FTBType.TableNameColumn.ColumnName;
			}
			if (dsnames.Tables.Count < 1)
				throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("ChkTypeNames") );
			name = name.ToLower();
			foreach (DataRow row in dsnames.Tables[0].Rows)
			{
				if (name.CompareTo(row[colname].ToString().ToLower()) == 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Writes security records for the type and its fields. It first writes the system-level
		/// record with the type's system security policy, then, in each user and inbox database,
		/// the type record and one record per field. For each database it uses the first policy
		/// whose DbID equals that database's ID. When none matches or no list is given, the record
		/// gets Guid.Empty as its policy. Top-level fields and fields in groups are handled alike,
		/// but only those of this type or new ones, whose parentTypeID is ObjectID or Guid.Empty.
		/// </summary>
		private void setSecurity(InternalType fortisType, ArrayList deletedIDList)
		{
			ObjectSecurity os = new ObjectSecurity(this.DB,true);
			os.UpdateSecurityRecord(ObjectID,fortisType.systemSecurityPolicy,Guid.Empty,DORLERIAObjectType.Type,true);

			Guid[] dbids = DB.GetUserAndInboxDatabaseIDs();
			foreach (Guid dbid in dbids)
			{
				Database db = DatabaseFactory.GetFactory().GetDatabase(dbid, DB.User);
				ObjectSecurity dbsecurity = new ObjectSecurity(db, false);
				if (fortisType.secPolicy != null)
				{
					bool policyExists = false;
					foreach (DBSecurityPolicy secpol in fortisType.secPolicy)
					{
						if (secpol.DbID == dbid)
						{	
							dbsecurity.UpdateSecurityRecord(this.ObjectID, secpol.SecurityPolicyID, Guid.Empty, DORLERIAObjectType.Type, false);
							policyExists = true;
							break;
						}
					}
					if (policyExists == false)
					{
						dbsecurity.UpdateSecurityRecord(this.ObjectID, Guid.Empty, Guid.Empty, DORLERIAObjectType.Type, false);
					}
				}
				else
				{
					dbsecurity.UpdateSecurityRecord(this.ObjectID, Guid.Empty, Guid.Empty, DORLERIAObjectType.Type, false);
				}
			
				if (fortisType.fields != null)
				{
					foreach (InternalField field in fortisType.fields)
					{
						if (field.parentTypeID == ObjectID || field.parentTypeID == Guid.Empty)
						{
							if (field.secPolicy != null)
							{
								bool policyExists = false;
								foreach (DBSecurityPolicy secpol in field.secPolicy)
								{
									if (secpol.DbID == dbid)
									{	
										dbsecurity.UpdateSecurityRecord(field.fieldID, secpol.SecurityPolicyID, Guid.Empty, DORLERIAObjectType.Field, false);
										policyExists = true;
										break;
									}
								}
								if (policyExists == false)
								{
									dbsecurity.UpdateSecurityRecord(field.fieldID, Guid.Empty, Guid.Empty, DORLERIAObjectType.Field, false);
								}
							}
							else
							{
								dbsecurity.UpdateSecurityRecord(field.fieldID, Guid.Empty, Guid.Empty, DORLERIAObjectType.Field, false);
							}
						}
					}
				}

				if (fortisType.fieldGroups != null)
				{
					foreach (InternalFieldGroup fldgrp in fortisType.fieldGroups)
					{
						if (fldgrp.parentTypeID == ObjectID || fldgrp.parentTypeID == Guid.Empty)
						{
							if (fldgrp.fields != null)
							{
								foreach(InternalField field in fldgrp.fields)
								{
									if (field.secPolicy != null)
									{
										bool policyExists = false;
										foreach (DBSecurityPolicy secpol in field.secPolicy)
										{
											if (secpol.DbID == dbid)
											{	
												dbsecurity.UpdateSecurityRecord(field.fieldID, secpol.SecurityPolicyID, Guid.Empty, DORLERIAObjectType.Field, false);
												policyExists = true;
												break;
											}
										}
										if (policyExists == false)
										{
											dbsecurity.UpdateSecurityRecord(field.fieldID, Guid.Empty, Guid.Empty, DORLERIAObjectType.Field, false);
										}
									}
									else
									{
										dbsecurity.UpdateSecurityRecord(field.fieldID, Guid.Empty, Guid.Empty, DORLERIAObjectType.Field, false);
									}
								}
							}
						}
					}
				}
				// Removes the records of deleted fields from each database; add passes null and
				// skips this step.
				if (deletedIDList != null)
				{
					for (int i=0; i < deletedIDList.Count; i++)
					{
						dbsecurity.DeleteSecurityRecord((Guid) deletedIDList[i],false);
					}
				}

			}
		}

		/// <summary>
		/// The stale-timestamp check runs before the permission check, and both run before anything
		/// is read from the outside lookup source or written. The lookup source's schema is read
		/// outside the transaction. updateSystemType does the whole change inside the scope. Views
		/// are rebuilt only after the scope completes, and only when top-level fields were added or
		/// removed.
		/// </summary>
		private Guid update(InternalType fortisType)
		{
			if (fortisType.timeStamp != this.GetTimestamp())
                throw new OALException(ResourceMgr.ResourceMgr.GetInstance().GetText("NoUpdType"));
			if (!this.HasPermission(ACL.Permission.Manage))
                throw new OALSafeException(ResourceMgr.ResourceMgr.GetInstance().GetText("NoManagePerm"));

			fortisType = GetDatabaseLookupTypeEnum(fortisType);

            bool recreateviews = false;
			using (TransactionScope scope = new TransactionScope(scopeOption,options))
			{
				List<string> attributeNames = new List<string>();
				List<string> attributeValues = new List<string>();
				// The two lists collect one audit entry per change, with name and kind paired by
				// index, e.g. "Orders:Total" with "Field Add".
				recreateviews = updateSystemType(fortisType, attributeNames, attributeValues);
				this.auditTypeUpdate(attributeNames.ToArray(), attributeValues.ToArray());

				// The cache is cleared inside the scope and again after it, before recreateViews,
				// so the type fetched for view creation is read afresh rather than taken from an
				// earlier cache entry.
				TypeFactory.GetFactory().ClearCache();
                scope.Complete();
			}
            if (recreateviews)
            {
                TypeFactory.GetFactory().ClearCache();
                this.recreateViews();
            }

			return this.ObjectID;
		}

        /// <summary>
        /// Changes made by a SuperUser are not audited.
        /// </summary>
        private void auditTypeUpdate(string[] attributeNames, string[] attributeValues)
        {
            if (!(DB.User is SuperUser))
            {
                this.AuditEvent(ObjectTypes.Type, attributeNames, attributeValues, null, DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.SystemTypeTypeModify);
            }
        }

        /// <summary>
        /// Runs the staged deletions of FTBFieldAttribute rows against each user and inbox
        /// database, but only when at least one row is in the Deleted state. DB and
        /// UseSystemDatabase are switched for each database and restored in finally, so a throw in
        /// one database still leaves this object pointing where it was.
        /// </summary>
        private void deleteDatabaseFieldAttributeRecords()
        {
            bool iscontinue = false;
            foreach (DataRow row in typedDS.FTBFieldAttribute.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    iscontinue = true;
                    break;
                }
            }
            if (iscontinue)
            {
                bool systemdb = this.UseSystemDatabase;
                Database currdb = this.DB;
                try
                {
                    this.UseSystemDatabase = false;
                    Guid[] ids = DB.GetUserAndInboxDatabaseIDs();
                    foreach (Guid id in ids)
                    {
                        Database db = DatabaseFactory.GetFactory().GetDatabase(id, DB.User);
                        this.DB = db;
                        DeleteDataTableRecords(new DataTable[] { typedDS.FTBFieldAttribute });
                    }
                }
                finally
                {
                    this.UseSystemDatabase = systemdb;
                    this.DB = currdb;
                }
            }
        }

        /// <summary>
        /// Compares the request with the stored definition and stages every change in typedDS. It
        /// then calls UpdateTypeTables to change the physical tables and writes the staged rows,
        /// security and file scrub settings. Returns true only when a top-level field was added or
        /// removed; changes inside field groups leave it false. It throws before anything is
        /// written when the name is empty or taken, or when a field to be removed is still used by
        /// a related document or a database lookup.
        /// </summary>
        private bool updateSystemType(InternalType fortisType, List<string> attributeNames, List<string> attributeValues)
		{
			typedDS.Clear();
			fortisType.typeName = fortisType.typeName.Trim();
			if (fortisType.typeName.Length < 1)
				throw new OALSafeException(ResourceMgr.ResourceMgr.GetInstance().GetText("NoTypeName"));

			// Snapshot of the stored field groups, taken before any change. It is used both to
			// match request groups and to find groups to delete.
			ArrayList fieldGroups = AllFieldGroups;
            TypeDS fullDS = typedDS;
            // Loads the stored type, field, field group and attribute rows of this type into
            // typedDS. Later edits mark these rows modified or deleted, and that row state is what
            // the update and delete calls at the end write.
            this.GetDataSetRecords(fullDS, new DataTable[] { this.typedDS.FTBType, this.typedDS.FTBField, this.typedDS.FTBFieldGroup, this.typedDS.FTBFieldAttribute }
                , this.typedDS.FTBType.TypeIDColumn, this.FormatLiteral(this.ObjectID));
            if (typedDS.FTBType.Rows.Count != 1)
                throw new OALSafeException(ResourceMgr.ResourceMgr.GetInstance().GetText("NoUpdType") );
            // The duplicate check runs only when the name changes, so saving a type under its own
            // name is not rejected.
            if (this.Name != fortisType.typeName && this.GetID(typedDS.FTBType, typedDS.FTBType.TypeIDColumn, typedDS.FTBType.NameColumn, this.FormatLiteral(fortisType.typeName)) != Guid.Empty)
                throw new OALSafeException(String.Format(ObjectBase.rsMgr.GetText("DuplicateName"), fortisType.typeName, ObjectBase.rsMgr.GetText("TypeObject")));
			typedDS.FTBType[0].Name = fortisType.typeName;
			if(fortisType.description == null)
				fortisType.description = "";
			if (Description != fortisType.description)
				typedDS.FTBType[0].Description = fortisType.description;
			if (IconID != fortisType.iconID)
				typedDS.FTBType[0].IconID = fortisType.iconID;

            if (this.AuditFieldID != fortisType.auditFieldID)
                typedDS.FTBType[0].AuditFieldID = fortisType.auditFieldID;
			
			// Folder types keep their attribute bits. For document types, the full-text flag swaps
			// DocumentType and FullTextDocumentType, and versioning sets or clears
			// CreateNewVersions. For example, a stored DocumentType | CreateNewVersions with a
			// request for full-text and no versioning becomes FullTextDocumentType alone.
			if (!this.Folder)
			{
				if (Fulltext != fortisType.isFulltextType)
				{
					if (fortisType.isFulltextType)
					{
						this.attributes &= ~((int)Attributes.DocumentType);
						this.attributes |= (int)Attributes.FullTextDocumentType;
					}
					else
					{
						this.attributes &= ~((int)Attributes.FullTextDocumentType);
						this.attributes |= (int)Attributes.DocumentType;
					}
					typedDS.FTBType[0].Attributes = this.attributes;
				}

				if (Versioning != fortisType.isVersionedType)
				{
					if (fortisType.isVersionedType)
						this.attributes |= (int)Attributes.CreateNewVersions;
					else
						this.attributes &= ~((int)Attributes.CreateNewVersions);

					typedDS.FTBType[0].Attributes = this.attributes;
				}
			}		

			typedDS.FTBType[0].DateModified = global::System.DateTime.UtcNow;
			// Snapshot of the stored fields, read before any staged change is written.
			ArrayList origFields = AllFields;
			ArrayList createIDs = new ArrayList();
			ArrayList deleteIDs = new ArrayList();
			ArrayList dbmodIDs = new ArrayList();
			ArrayList createFieldGroupList = new ArrayList();
			ArrayList deleteFieldGroupList = new ArrayList();
			int result = 0;
			bool fieldsModflag = false;

			// Top-level fields are matched to stored fields by ddFieldID, not by field ID, so a
			// field listed again keeps its ID and its column. Only this type's own and new fields
			// count, and position numbers them from 1 in request order. A match copies the stored
			// ID into the request field, which the delete pass below depends on. Position and
			// attribute bits are rewritten only when they differ, and a change to unique,
			// quick-find or required queues the field for table changes.
			if (fortisType.fields != null)
			{
				int position = 0;
				foreach(InternalField fld in fortisType.fields)
				{
					if (fld.parentTypeID == ObjectID || fld.parentTypeID == Guid.Empty)
					{
						bool fldTypeOK = false;
						position++;
						for (int i = 0; i < origFields.Count; i++)
						{
							Field dbfld = (Field) origFields[i];
							if (dbfld.DDFieldID == fld.ddFieldID)
							{
								fld.fieldID = dbfld.ID;
								result ++;
								if (dbfld.Position != position)
									UpdateFieldRow(dbfld.ID,position);
								int attr = SetAttributes(fld);
								if (attr != dbfld.Attributes)
									UpdateAttributesRow(dbfld.ID,attr);
                                if (this.tableModRequire(dbfld, fld))
									dbmodIDs.Add(fld.fieldID);
                                this.updateFieldAttributeRow(fld);
								fldTypeOK = true;
								break;
							}
						}
						// When no stored field has this ddFieldID, the field is staged as new, its
						// ID is queued for a new column, and the type is marked for the view
						// rebuild.
						if (!fldTypeOK)
						{
							result ++;
							fld.fieldID = AddNewFieldRow(fld,position,Guid.Empty);
                            createIDs.Add(fld.fieldID);
							fieldsModflag = true;
                            attributeNames.Add(fld.fieldName);
                            attributeValues.Add("Field Add");
						}
					}
				}
			}

            #region Delete old Fields
			
			// A stored field of this type whose ID no request field now carries is removed. This
			// pass must follow the matching loop, because that loop is what gave the kept request
			// fields their stored IDs.
			for (int i = 0; i < origFields.Count; i++)
			{
				Field dbfld = (Field) origFields[i];
				if (dbfld.ParentID == ObjectID)
				{
					bool fldMatch = true;
					if (fortisType.fields != null)
					{
						foreach (InternalField origfld in fortisType.fields)
						{
							if (dbfld.ID == origfld.fieldID)
							{			
								fldMatch = false;
								break;
							}
						}
					}
					if (fldMatch)
					{
						// Removal is refused while a related-document definition in the request
						// uses the field as its key. It is also refused while any stored related
						// document targets this type and field, or while a lookup mapping uses the
						// field's ddFieldID.
						if (fortisType.relDocs != null)
						{
							foreach (InternalRelatedDocDefinition relDoc in fortisType.relDocs)
							{
								if (relDoc.keyFieldID == dbfld.ID)
								{
									throw new OALSafeException(string.Format(ObjectBase.rsMgr.GetText("RelatedDocDefDeletedField"), dbfld.Name, relDoc.name));
								}
							}
						}

                        TypeDS.FTBRelatedDocumentsDataTable tab = this.typedDS.FTBRelatedDocuments;
                        DataColumn dtcol = this.typedDS.FTBRelatedDocuments.RelatedDocumentIDColumn;
                        DataColumn[] whereCols = new DataColumn[] { this.typedDS.FTBRelatedDocuments.TargetDocumentTypeIDColumn, this.typedDS.FTBRelatedDocuments.TargetFieldIDColumn };
                        Guid[] ids = this.GetIDs(tab, dtcol, whereCols, new string[] {this.FormatLiteral(fortisType.typeID), this.FormatLiteral(dbfld.ID)}, null);
                        if (ids.Length > 0)
						{
							throw new OALSafeException(string.Format(ObjectBase.rsMgr.GetText("TypeFieldInUseRelatedDoc"), dbfld.Name));
						}

						if (fortisType.databaseLookup != null && fortisType.databaseLookup.mappings != null)
						{
							foreach (InternalDatabaseLookupMapping mapping in fortisType.databaseLookup.mappings)
							{
								if (mapping.ddid == dbfld.DDFieldID)
								{
									throw new OALSafeException(string.Format(ObjectBase.rsMgr.GetText("DatabaseLookupDefDeletedField"), dbfld.Name, mapping.foreignDatabaseColumnName));
								}
							}
						}

						// Marks the field and its attribute row deleted, and queues its ID so that
						// UpdateTypeTables drops the column and setSecurity removes its records.
						DeleteFieldRow(dbfld.ID);
						deleteIDs.Add(dbfld.ID);
						fieldsModflag = true;
						attributeNames.Add(dbfld.Name);
                        attributeValues.Add("Field Delete");
					}
				}
			}

            #endregion
#region Create/Modify Field Groups
            // Request groups of this type, or new ones, are matched to stored groups by group ID.
            // For a match, the name is rewritten if it changed. The group's fields are matched by
            // ddFieldID with positions counted from 1 inside the group, unmatched ones are staged
            // as new columns, and stored fields of the group that are no longer listed are
            // deleted. A request group with an unknown ID is added whole with a new ID.
            if (fortisType.fieldGroups != null)
			{
				int i;
				for (i = 0; i < fortisType.fieldGroups.Length; i++)
				{
					bool fldGrpFound = false;
					InternalFieldGroup fg = fortisType.fieldGroups[i];
					if (fg.parentTypeID == ObjectID || fg.parentTypeID == Guid.Empty)
					{
						foreach (FieldGroup fldGrp in fieldGroups)
						{
							if (fldGrp.FieldGroupID == fg.fieldGroupID)
							{
								fldGrpFound = true;
								if (fldGrp.Name != fg.name)
								{
									UpdateFieldGroupRow(fg);
								}
								int fldPos = 0;
								if (fg.fields != null)
								{
									foreach (InternalField fld in fg.fields)
									{
										bool fldTypeOK = false;
										fldPos++;
										for (int j = 0; j < fldGrp.Fields.Length; j++)
										{
											Field dbfld = fldGrp.Fields[j];
											if (dbfld.DDFieldID == fld.ddFieldID)
											{
												fld.fieldID = dbfld.ID;
												result ++;
												if (dbfld.Position != fldPos)
													UpdateFieldRow(dbfld.ID,fldPos);
												int attr = SetAttributes(fld);
													if (attr != dbfld.Attributes)
													UpdateAttributesRow(dbfld.ID,attr);
                                                if (this.tableModRequire(dbfld, fld))
													dbmodIDs.Add(fld.fieldID);
                                                this.updateFieldAttributeRow(fld);
												fldTypeOK = true;
												break;
											}
										}
										if (!fldTypeOK)
										{
											result ++;
											fld.fieldID = AddNewFieldRow(fld,fldPos,fldGrp.FieldGroupID);
                                            createIDs.Add(fld.fieldID);

											attributeNames.Add(fg.name + ":" + fld.fieldName);
                                            attributeValues.Add("Field Add");
                                        }
									}
								}
								for (int j = 0; j < fldGrp.Fields.Length; j++)
								{
									Field fFld = fldGrp.Fields[j];
									bool fldInFldGrp = true;
									if (fg.fields != null)
									{	
										foreach (InternalField fFldGrp in fg.fields)
										{
											if (fFld.ID == fFldGrp.fieldID)
											{									
												fldInFldGrp = false;
												break;
											}
										}
									}
									if (fldInFldGrp)
									{
										DeleteFieldRow(fFld.ID);
										deleteIDs.Add(fFld.ID);
                                        attributeNames.Add(fldGrp.Name + ":" + fFld.Name);
                                        attributeValues.Add("Field Delete");
                                    }
								}			
							}
						}

						if (!fldGrpFound)
						{
							// The fields of a new group are not put into createIDs.
							// AddNewFieldGroupRow stages their rows, and the returned FieldGroup,
							// kept in createFieldGroupList, is what the group table is built from.
							result += AddNewFieldGroupRow(fg, out FieldGroup tempFldGrp);
							createFieldGroupList.Add(tempFldGrp);
							attributeNames.Add(fg.name);
                            attributeValues.Add("Field Group Add");
							if(fg.fields != null)
								foreach (InternalField afld in fg.fields)
								{
									attributeNames.Add(fg.name + ":" + afld.fieldName);
                                    attributeValues.Add("Field Add");
                                }                            
						}
					}
				}
			}

			// A stored group of this type that is absent from the request is deleted together with
			// its field and attribute rows. It is listed so that UpdateTypeTables drops its table,
			// and each of its fields also gets a "Field Delete" audit entry.
			foreach (FieldGroup fg in fieldGroups)
			{
				if (fg.ParentTypeID == ObjectID)
				{
					bool fgMatch = true;
					if (fortisType.fieldGroups != null)
					{
						foreach (InternalFieldGroup origfg in fortisType.fieldGroups)
						{
							if (fg.FieldGroupID == origfg.fieldGroupID)
							{			
								fgMatch = false;
								break;
							}
						}
					}
					if (fgMatch)
					{
						DeleteFieldGroupRow(fg.FieldGroupID);
						deleteFieldGroupList.Add(fg);
                        attributeNames.Add(fg.Name);
                        attributeValues.Add("Field Group Delete");
						if(fg.Fields != null)
							foreach (Field afld in fg.Fields)
							{
								attributeNames.Add(fg.Name + ":" + afld.Name);
                                attributeValues.Add("Field Delete");
                            }
					}
				}
			}
#endregion
			// Empty lists become null because UpdateTypeTables tests these three for null. The two
			// group lists stay non-null because it reads them without a null check.
			if (createIDs.Count == 0) createIDs = null;
			if (dbmodIDs.Count == 0) dbmodIDs = null;
			if (deleteIDs.Count == 0) deleteIDs = null;

			// Runs before the staged rows are written below, so the physical columns change first,
			// and a throw here stops the rows from being written.
			UpdateTypeTables(fortisType,createIDs,deleteIDs,dbmodIDs,createFieldGroupList,deleteFieldGroupList);

			// The primary field is recomputed when the request has none, has no fields, or names a
			// primary field with a different ddFieldID. It becomes the request field with that
			// ddFieldID, or Guid.Empty when no field has it. The short-circuit means PrimaryField
			// is read only when the request has both fields and a primary field. An unchanged
			// primary field keeps its stored ID.
			if (fortisType.primaryField == null || fortisType.fields == null || fortisType.fields.Length < 1 ||
				this.PrimaryField.DDFieldID != fortisType.primaryField.ddFieldID)
			{
				typedDS.FTBType[0].PrimaryFieldID = Guid.Empty;
				if (fortisType.fields != null && fortisType.primaryField != null)
				{
					foreach (InternalField fld in fortisType.fields)
					{
						if (fld.ddFieldID == fortisType.primaryField.ddFieldID)
						{
							typedDS.FTBType[0].PrimaryFieldID = fld.fieldID;
							break;
						}
					}
				}
			}

			// A null databaseLookup leaves the stored lookup untouched. A lookup object with no
			// mappings removes it, and one with mappings replaces it.
			if (fortisType.databaseLookup != null)
			{
				DeleteDatabaseLookup();
				if (fortisType.databaseLookup.mappings != null && fortisType.databaseLookup.mappings.Length > 0)
				{
					AddDatabaseLookup(fortisType);					
				}
			}

            // All related document rows for the type are deleted and then inserted again from the
            // request, so the request must always carry the full list; a null relDocs, as in add,
            // leaves the type with none.
            DeleteDataTableRecords(typedDS.FTBRelatedDocuments.TableName, typedDS.FTBRelatedDocuments.TypeIDColumn.ColumnName, this.FormatLiteral(this.ID));

            // Re-added from the request using its keyFieldID and typeID values as given; unlike
            // add, no ddFieldID-to-field-ID translation is done here.
            if (fortisType.relDocs != null)
            {
                foreach (InternalRelatedDocDefinition relDoc in fortisType.relDocs)
                {
                    this.typedDS.FTBRelatedDocuments.AddFTBRelatedDocumentsRow(Guid.NewGuid(), relDoc.name, relDoc.keyFieldID, relDoc.targetDocumentTypeID, relDoc.targetFieldID, relDoc.typeID);
                }
            }

			// Inserts go parent first: groups, then fields, then attributes, then related
			// documents. Deletes go child first: attributes, then fields, then groups. So a child
			// row is written after its parent and removed before it.
			InsertDataTableRecords(new DataTable[]{this.typedDS.FTBFieldGroup,this.typedDS.FTBField,this.typedDS.FTBFieldAttribute,this.typedDS.FTBRelatedDocuments});
            UpdateDataTableRecords(new DataTable[] { this.typedDS.FTBType, this.typedDS.FTBField, this.typedDS.FTBFieldGroup, this.typedDS.FTBFieldAttribute });
			DeleteDataTableRecords(new DataTable[] { this.typedDS.FTBFieldAttribute, this.typedDS.FTBField, this.typedDS.FTBFieldGroup });
			// Rewrites security in every database and removes the records of deleted fields.
			this.setSecurity(fortisType,deleteIDs);
            // Runs only when the type had a series or now gets one. A request without a series
            // forces None, which SetFileScrubMode turns into deleting the stored setting. For
            // example, a stored series with a scrub row and a request without a series end with no
            // scrub row.
            if (this.SeriesID != Guid.Empty || fortisType.seriesID != Guid.Empty)
            {
                if (fortisType.seriesID == Guid.Empty)
                    fortisType.fileScrubSetting = FileScrubMode.None;
                this.SetFileScrubMode(this.ObjectID, fortisType.fileScrubSetting, 0);
            }

            // Bumps the stored timestamp, so a request still holding the old one fails update's
            // first check.
            this.UpdateTimestamp();

			return fieldsModflag;
		}

		/// <summary>
		/// Rebuilds this type's view in each user and inbox database that has its table, using a
		/// Folder or Document helper to match the type kind. Databases without the table are
		/// skipped.
		/// </summary>
		private void recreateViews()
		{
			ArrayList typeIDs = new ArrayList();
			typeIDs.Add(this.ID);
			TypeFactory typefactory = TypeFactory.GetFactory();
			bool usesystemdb = this.UseSystemDatabase;
			try
			{
				Guid[] dbids = DB.GetUserAndInboxDatabaseIDs();
				foreach (Guid dbid in dbids)
				{
					Database db = DatabaseFactory.GetFactory().GetDatabase(dbid, DB.User);
					TypedObjectBase tob;
					if (Folder) tob = new Folder(db);
					else tob = new Document(db);

					for (int i = 0; i < typeIDs.Count; i++)
					{
						Guid tid = (Guid) typeIDs[i];
						FortisType ftype = typefactory.GetType(db, tid);
						if (tob.ObjectExists(ftype.TableName, false))
						{
							tob.ReCreateView(ftype);
						}
					}
		
				}
			}
			finally
			{
				this.UseSystemDatabase = usesystemdb;
			}
		}

		/// <summary>
		/// Copies existing data from a source field's column into a destination field's column for
		/// every field whose transferSourceFieldID is set. With id Guid.Empty, only top-level
		/// fields are used and the copy stays within destTable. With a group ID, the source is
		/// sought first among that group's fields, then among top-level fields. Returns the count
		/// from the last update-style copy, or 0 when nothing was copied or only inserts ran.
		/// </summary>
		private int transferData(InternalType fortisType,Guid id, string destTable, string[] tablenames,
			string fieldGroupMatchColumnName, bool newTable)
		{
			ArrayList destColArray = new ArrayList();
			ArrayList srcColArray = new ArrayList();
			ArrayList conditionColArray = new ArrayList();
			int result = 0;

			if (id == Guid.Empty)
			{
				if (fortisType.fields != null)
				{
					foreach (InternalField destField in fortisType.fields)
					{
						InternalField srcField = null;
						if (destField.transferSourceFieldID != Guid.Empty)
						{
							foreach (InternalField fld in fortisType.fields)
							{
								if (fld.fieldID == destField.transferSourceFieldID)
								{
									srcField = fld;
									break;
								}
							}
							// A source ID that matches no field is ignored, and that destination
							// gets no copy.
							if (srcField != null)
							{
								DataColumn destCol = setColumn(destField);
								destColArray.Add(destCol);
								DataColumn srcCol = setColumn(srcField);
								srcColArray.Add(srcCol);
							}
						}
					}
				}
				if (destColArray.Count > 0)
				{
					DataColumn[] destCols = this.convertArrayList(destColArray);
					DataColumn[] srcCols = this.convertArrayList(srcColArray);
					result = this.UpdateConvertFieldData(destTable, destCols, srcCols);
				}
			}
			else
			{
				bool overflow = false;
				if (fortisType.fieldGroups != null)
				{
					foreach (InternalFieldGroup fldGrp in fortisType.fieldGroups)
					{
						if (fldGrp.fieldGroupID == id)
						{
							if (fldGrp.fields != null)
							{
								foreach (InternalField destField in fldGrp.fields)
								{
									InternalField srcField = null;
									string srcDestTable = null;
									if (destField.transferSourceFieldID != Guid.Empty)
									{
										foreach (InternalField fld in fldGrp.fields)
										{
											if (fld.fieldID == destField.transferSourceFieldID)
											{
												srcField = fld;
												srcDestTable = destTable;
												break;
											}
										}
										// A source found among top-level fields lives in the type
										// table, not the group table. overflow marks that the copy
										// must read from the tables in tablenames, and a null
										// entry in conditionColArray marks that column.
										if (srcField == null)
										{
											foreach (InternalField fld in fortisType.fields)
											{
												if (fld.fieldID == destField.transferSourceFieldID)
												{
													srcField = fld;
													overflow = true;
													srcDestTable = null;
													break;
												}
											}
										}
										
										// When filling a newly created group table, only sources
										// from top-level fields are used, because sources in the
										// same group have no data there yet.
										if (srcField != null && (!newTable || srcDestTable == null))
										{
											DataColumn destCol = setColumn(destField);
											destColArray.Add(destCol);
											DataColumn srcCol = setColumn(srcField);
											srcColArray.Add(srcCol);
											conditionColArray.Add(srcDestTable);
										}
									}
								}
							}
							if (destColArray.Count > 0)
							{
								DataColumn[] destCols = this.convertArrayList(destColArray);
								DataColumn[] srcCols = this.convertArrayList(srcColArray);
								string[] conditionDest = this.convertArrayListToStringArray(conditionColArray);

								// With any top-level source, the group table is filled from each
								// table in tablenames. A new table gets inserted rows matched on
								// fieldGroupMatchColumnName; an existing one is updated instead.
								// The break then leaves the group loop, so the plain same-table
								// update below does not run.
								if (overflow)
								{
									foreach (string tableName in tablenames)
									{
										if (newTable)
										{
											string[] whereCols = new string[]{fieldGroupMatchColumnName};
											this.InsertConvertFieldData(destTable,tableName,whereCols,destCols,srcCols);
										}
										else
										{
											result = this.UpdateConvertFieldData(destTable, destCols, srcCols,conditionDest,tableName,fieldGroupMatchColumnName);
										}
									}
									break;
								}
								result = this.UpdateConvertFieldData(destTable, destCols, srcCols);
							}

							break;
						}
					}
				}
			}
			return result;
		
		}

        /// <summary>
        /// Applies queued field changes to the physical tables in each user and inbox database. The
        /// type table gets its own transaction, with this order: drop affected indexes, add and
        /// drop columns, copy data between fields, alter changed columns, create indexes. Indexes
        /// go before the columns change and come back after the columns have their final form. New
        /// group tables are then created and filled, deleted group tables are dropped, and each
        /// remaining group table gets the same sequence. DB and UseSystemDatabase are restored in
        /// finally.
        /// </summary>
        private int UpdateTypeTables(InternalType fortisType, ArrayList createIDList, ArrayList deletedIDList, ArrayList dbModIDList, ArrayList createFieldGroupList,
			ArrayList deleteFieldGroupList)
		{
			bool systemdb = this.UseSystemDatabase;
			Database origdb = this.DB;

			try
			{
				int transferResult = 0;
				ArrayList tablenames = new ArrayList();
				tablenames.Add(TableName);

				this.UseSystemDatabase = false;
				Guid[] dbids = DB.GetUserAndInboxDatabaseIDs();
				foreach (Guid dbid in dbids)
				{
					Database db = DatabaseFactory.GetFactory().GetDatabase(dbid, DB.User);
					this.DB = db;

					ArrayList addColList = new ArrayList();
					ArrayList dropColList = new ArrayList();
					ArrayList attribChgColList = new ArrayList();
					ArrayList attribChgColList2 = new ArrayList();

					ArrayList addIndColList = new ArrayList();
					ArrayList dropIndColList = new ArrayList();
					// FindField searches only top-level fields, so IDs of group fields are skipped
					// here and handled in the field group loop below. A new field that is
					// required, quick-find or unique is also queued in dbModIDList, so its
					// constraint and index are set up after the column exists.
					if (createIDList != null)
					{
						for (int i = 0; i < createIDList.Count; i++)
						{
							InternalField field = FindField(fortisType,(Guid) createIDList[i]);
							if (field != null)
							{
								DataColumn col = this.setColumn(field);
								if (field.isRequired || field.isQuickFind || field.isUnique)
								{
									if (dbModIDList == null)
										dbModIDList = new ArrayList();
									dbModIDList.Add(field.fieldID);
								}
								addColList.Add(col);
							}
						}
					}

					// Deleted fields are looked up in AllFields, and a quick-find or unique field
					// has its index dropped before its column.
					if (deletedIDList != null)
					{
						for (int i = 0; i < deletedIDList.Count; i++)
						{
							Field field = FindField(AllFields,(Guid) deletedIDList[i]);
							if (field != null)
							{
								DataColumn col = new DataColumn(field.ColumnName);
								if (field.QuickFind || field.Unique)
									dropIndColList.Add(col);
								dropColList.Add(col);
                            }
						}
					}

					// For each changed field still in the request, an existing column has its
					// index dropped and, when quick-find is on, re-created. A new column gets an
					// index only when quick-find is on. setDBModLists then adds the required-state
					// change and any further index moves.
					if (dbModIDList != null)
					{
						ArrayList tempFields = AllFields;
						for (int i = 0; i < dbModIDList.Count; i++)
						{
							Field dbField = FindField(tempFields,(Guid) dbModIDList[i]);
							InternalField ifield = FindField(fortisType, (Guid) dbModIDList[i]);
							if (ifield != null)
							{
								if (dbField != null)
								{
									DataColumn col = setColumn(dbField);
									dropIndColList.Add(col);
									if (ifield.isQuickFind)
										addIndColList.Add(col);
								}
								else
								{
									DataColumn col = setColumn(ifield);
									if (ifield.isQuickFind)
										addIndColList.Add(col);
								}
								
								setDBModLists(dbField,ifield,attribChgColList2,dropIndColList,addIndColList);
							}
						}
					}

					// Document types join group tables to the type table on the document helper's
					// version ID column; folder types use an empty name.
					TypedObjectBase to;
					string versionIDColName;
					if (Folder) 
					{
						to = new Folder(db);
						versionIDColName = "";
					}
					else
					{
						to = new Document(db);
						versionIDColName = ((Document) to).VersionIDColumnName;
					}

					// Set only when the type table exists in the current database, and group
					// tables are created in a database only then.
					bool fieldGroupsCreated = false;
					for (int i = 0; i < tablenames.Count; i++)
					{
						string tablename = (string) tablenames[i];
						if (this.ObjectExists(tablename, false))
						{
							using (TransactionScope trscope = new TransactionScope(scopeOption,options))
							{
								fieldGroupsCreated = true;
								if (dropIndColList.Count > 0)
								{
									DataColumn[] dropIndCols = this.convertArrayList(dropIndColList);
									this.DropTableIndices(tablename,dropIndCols);
								}
								if (addColList.Count > 0 || dropColList.Count > 0)
								{
									DataColumn[] addCols = this.convertArrayList(addColList);
									DataColumn[] dropCols = this.convertArrayList(dropColList);
									this.AddDropTableColumns(tablename,addCols,dropCols);
								}
								transferResult = transferData(fortisType,
									Guid.Empty,
									tablename,
									null,
									"",
									false);
								if (attribChgColList.Count > 0)
								{
									DataColumn[] attribCols = this.convertArrayList(attribChgColList);
									this.AlterColumns(tablename,attribCols);
								}
								if (attribChgColList2.Count > 0)
								{
									DataColumn[] attribCols = this.convertArrayList(attribChgColList2);
									this.AlterColumns(tablename,attribCols);
								}
								if (addIndColList.Count > 0)
								{
									DataColumn[] addIndCols = this.convertArrayList(addIndColList);
									this.CreateTableIndices(tablename,addIndCols);
								}

								trscope.Complete();
							}
						}
					}

					// A new group's table is created and then filled from the type table, matching
					// rows on the version ID column.
					if (fieldGroupsCreated && createFieldGroupList != null && createFieldGroupList.Count > 0)
					{
						for (int i = 0; i < createFieldGroupList.Count; i++)
						{
							FieldGroup fldGrp = (FieldGroup) createFieldGroupList[i];
							to.CreateFieldGroupTable(fldGrp,true);
							string[] toConds = this.convertArrayListToStringArray(tablenames);
							transferResult = transferData(fortisType,
								fldGrp.FieldGroupID,
								fldGrp.TableName,
								toConds,
								versionIDColName,
								true);
						}
					}
					if (deleteFieldGroupList != null && deleteFieldGroupList.Count > 0)
					{
						for (int i = 0; i < deleteFieldGroupList.Count; i++)
						{
							FieldGroup fldGrp = (FieldGroup) deleteFieldGroupList[i];
							this.DropTable(fldGrp.TableName);
						}
					}
					// Existing groups come from AllFieldGroups. Each gets the same list building
					// as the type table, but with FindFieldGroupField limited to that group.
					ArrayList fieldGroups = AllFieldGroups;
					for (int j = 0; j < fieldGroups.Count; j++)
					{
						FieldGroup fldGrp = (FieldGroup) fieldGroups[j];
						
						addColList = new ArrayList();
						dropColList = new ArrayList();
						attribChgColList = new ArrayList();
						attribChgColList2 = new ArrayList();
						
						addIndColList = new ArrayList();
						dropIndColList = new ArrayList();
						if (createIDList != null)
						{
							for (int i = 0; i < createIDList.Count; i++)
							{
								InternalField field = FindFieldGroupField(fortisType, fldGrp.FieldGroupID, (Guid) createIDList[i]);
								if (field != null)
								{
									DataColumn col = this.setColumn(field);
									if (field.isRequired || field.isQuickFind || field.isUnique)
									{
										if (dbModIDList == null)
											dbModIDList = new ArrayList();
										dbModIDList.Add(field.fieldID);
									}
									addColList.Add(col);
								}
							}
						}

						if (deletedIDList != null)
						{
							for (int i = 0; i < deletedIDList.Count; i++)
							{
								Field field = FindFieldGroupField(AllFieldGroups, fldGrp.FieldGroupID, (Guid) deletedIDList[i]);
								if (field != null)
								{
									DataColumn col = new DataColumn(field.ColumnName);
									if (field.QuickFind || field.Unique)
										dropIndColList.Add(col);
									dropColList.Add(col);
								}
							}
						}
					
						if (dbModIDList != null)
						{
							ArrayList tempFields = AllFieldGroups;
							for (int i = 0; i < dbModIDList.Count; i++)
							{
								Field dbField = FindFieldGroupField(tempFields, fldGrp.FieldGroupID, (Guid) dbModIDList[i]);
								InternalField ifield = FindFieldGroupField(fortisType, fldGrp.FieldGroupID, (Guid) dbModIDList[i]);
								if (ifield != null)
								{
									if (dbField != null)
									{
										DataColumn col = setColumn(dbField);
										dropIndColList.Add(col);
										if (ifield.isQuickFind)
											addIndColList.Add(col);
									}
									else
									{
										DataColumn col = setColumn(ifield);
										if (ifield.isQuickFind)
											addIndColList.Add(col);
									}
									
									setDBModLists(dbField,ifield,attribChgColList2, dropIndColList, addIndColList);
								}
							}

						}

						string newTable = fldGrp.TableName;
						bool tableExists = this.ObjectExists(newTable, false);

						// A group table missing from a database that has the type table is
						// created, unless the group is being deleted.
						if (fieldGroupsCreated && tableExists == false && 
							!deleteFieldGroupList.Contains(fldGrp))
						{
							to.CreateFieldGroupTable(fldGrp, false);	
							tableExists = true;
						}

						if (tableExists)
						{
							using (TransactionScope fldscope = new TransactionScope(scopeOption,options))
							{
								if (dropIndColList.Count > 0)
								{
									DataColumn[] dropIndCols = this.convertArrayList(dropIndColList);
									this.DropTableIndices(newTable,dropIndCols);
								}
								if (addColList.Count > 0 || dropColList.Count > 0)
								{
									DataColumn[] addCols = this.convertArrayList(addColList);
									DataColumn[] dropCols = this.convertArrayList(dropColList);
									this.AddDropTableColumns(newTable,addCols,dropCols);
								}

								string[] toConds = this.convertArrayListToStringArray(tablenames);
								transferResult = transferData(fortisType,
									fldGrp.FieldGroupID,
									fldGrp.TableName,
									toConds,
									versionIDColName,
									false);
								if (attribChgColList.Count > 0)
								{
									DataColumn[] attribCols = this.convertArrayList(attribChgColList);
									this.AlterColumns(newTable,attribCols);
								}
								if (attribChgColList2.Count > 0)
								{
									DataColumn[] attribCols = this.convertArrayList(attribChgColList2);
									this.AlterColumns(newTable,attribCols);
								}
								if (addIndColList.Count > 0)
								{
									DataColumn[] addIndCols = this.convertArrayList(addIndColList);
									this.CreateTableIndices(newTable,addIndCols);
								}
								fldscope.Complete();
							}
						}
					}
				}
				return transferResult;
			}
			finally
			{
				this.UseSystemDatabase = systemdb;
				this.DB = origdb;
			}
		}

		/// <summary>
		/// Appends col only when no column with the same name is already in cols, and returns the
		/// same list. Repeated requests for one column therefore give one entry: adding "Amount" to
		/// ["Amount"] leaves ["Amount"].
		/// </summary>
		private ArrayList addColumnToArrayList(DataColumn col, ArrayList cols)
		{
			bool colexists = true;
			foreach (DataColumn c in cols)
			{
				if (c.ColumnName == col.ColumnName)
						colexists = false;
			}
			if (colexists)
			{
				cols.Add(col);
			}
			return cols;
		}

		/// <summary>
		/// Works out table changes for one field from its stored state, dbField, which is null for
		/// a new field, and its requested state. The lists are filled in place, so the
		/// reassignments inside have no effect beyond that. A change to required, or a new required
		/// field, queues an alter. An index is dropped when quick-find or unique is turned off, and
		/// re-added if the other flag stays on. An index is added when either flag is turned on, or
		/// when a new field has one. For example, stored quick-find and unique with a request for
		/// quick-find only gives one drop and one add.
		/// </summary>
		private void setDBModLists(Field dbField, InternalField field,ArrayList dbModColumnsList,ArrayList dbDropIndexColumnsList,ArrayList dbAddIndexColumnsList)
		{
			if ((dbField != null && dbField.Required != field.isRequired) || 
				(dbField == null && field.isRequired))
			{
				DataColumn col = this.setColumn(field);
				dbModColumnsList = this.addColumnToArrayList(col, dbModColumnsList);
			}

			if (dbField != null)
			{
				if ((dbField.QuickFind && !field.isQuickFind) || 
					(dbField.Unique && !field.isUnique))
				{
					DataColumn col = this.setColumn(dbField);
					dbDropIndexColumnsList = this.addColumnToArrayList(col, dbDropIndexColumnsList);
					if ((dbField.QuickFind && field.isQuickFind) || 
						(dbField.Unique && field.isUnique))
					{
						DataColumn col2 = this.setColumn(field);
						dbAddIndexColumnsList = this.addColumnToArrayList(col2,dbAddIndexColumnsList);
					}
				}
			}

			if((dbField != null && ((!dbField.QuickFind && field.isQuickFind) || (!dbField.Unique && field.isUnique))) ||
				(dbField == null && (field.isQuickFind || field.isUnique)))
			{
				DataColumn col = this.setColumn(field);
				dbAddIndexColumnsList = this.addColumnToArrayList(col, dbAddIndexColumnsList);
			}
		
		}


		/// <summary>
		/// Applies only attribute and index changes, to the tables named in tablenames and to the
		/// given groups' tables in the current database. It does not add, drop or fill columns, and
		/// it always returns 0. For each table the order is alter, drop indexes, create indexes,
		/// and the same index rules as setDBModLists apply.
		/// </summary>
		private int UpdateTypeTables(InternalType fortisType,ArrayList tablenames,ArrayList dbModIDList,ArrayList dbFieldList,ArrayList dbFieldGroups)
		{
			ArrayList attribChgColList = new ArrayList();
			ArrayList dropIndColList = new ArrayList();
			ArrayList addIndColList = new ArrayList();

			if (dbModIDList != null)
			{
				for (int i = 0; i < dbModIDList.Count; i++)
				{
					Field dbField = FindField(dbFieldList, (Guid) dbModIDList[i]);
					if (dbField != null)
					{
						InternalField ifield = FindField(fortisType,(Guid) dbModIDList[i]);
						if (ifield != null)
						{
							if (dbField.Required != ifield.isRequired)
							{
								DataColumn col = setColumn(ifield);
								attribChgColList.Add(col);
							}
							if ((dbField.QuickFind && !ifield.isQuickFind) ||
								(dbField.Unique && !ifield.isUnique))
							{
								DataColumn col = setColumn(dbField);
								dropIndColList.Add(col);
								if ((dbField.QuickFind && ifield.isQuickFind) ||
									(dbField.Unique && ifield.isUnique))
								{
									DataColumn col2 = setColumn(ifield);
									addIndColList.Add(col2);
								}
							}

							if ((!dbField.QuickFind && ifield.isQuickFind) ||
								(!dbField.Unique && ifield.isUnique))
							{
								DataColumn col = setColumn(ifield);
								addIndColList.Add(col);
							}
						}
					}
				}
			}

			
			for (int j = 0; j < tablenames.Count; j++)
			{
				string tablename = (string) tablenames[j];
				if (this.ObjectExists(tablename, false))
				{
					if (attribChgColList.Count > 0)
					{
						DataColumn[] attribCols = this.convertArrayList(attribChgColList);
						this.AlterColumns(tablename,attribCols);
					}
					if (dropIndColList.Count > 0)
					{
						DataColumn[] dropIndCols = this.convertArrayList(dropIndColList);
						this.DropTableIndices(tablename,dropIndCols);
					}
					if (addIndColList.Count > 0)
					{
						DataColumn[] addIndCols = this.convertArrayList(addIndColList);
						this.CreateTableIndices(tablename,addIndCols);
					}
				}
			}

			for (int i = 0; i < dbFieldGroups.Count; i++)
			{
				FieldGroup fldgrp = (FieldGroup) dbFieldGroups[i];
				attribChgColList = new ArrayList();
				dropIndColList = new ArrayList();
				addIndColList = new ArrayList();
				if (dbModIDList != null)
				{
					for (int j = 0; j < dbModIDList.Count; j++)
					{
						Field dbField = FindFieldGroupField(dbFieldGroups, fldgrp.FieldGroupID, (Guid) dbModIDList[j]);
						if (dbField != null)
						{
							InternalField ifield = FindFieldGroupField(fortisType,fldgrp.FieldGroupID, (Guid) dbModIDList[j]);
							if (ifield != null)
							{
								if (dbField.Required != ifield.isRequired)
								{
									DataColumn col = setColumn(ifield);
									attribChgColList.Add(col);
								}
								if ((dbField.QuickFind && !ifield.isQuickFind) ||
									(dbField.Unique && !ifield.isUnique))
								{
									DataColumn col = setColumn(dbField);
									dropIndColList.Add(col);
									if ((dbField.QuickFind && ifield.isQuickFind) ||
										(dbField.Unique && ifield.isUnique))
									{
										DataColumn col2 = setColumn(ifield);
										addIndColList.Add(col2);
									}
								}

								if ((!dbField.QuickFind && ifield.isQuickFind) ||
									(!dbField.Unique && ifield.isUnique))
								{
									DataColumn col = setColumn(ifield);
									addIndColList.Add(col);
								}
							}
						}
					}
				}

				string newTable = fldgrp.TableName;
				if (this.ObjectExists(newTable, false))
				{
					if (attribChgColList.Count > 0)
					{
						DataColumn[] attribCols = this.convertArrayList(attribChgColList);
						this.AlterColumns(newTable,attribCols);
					}
					if (dropIndColList.Count > 0)
					{
						DataColumn[] dropIndCols = this.convertArrayList(dropIndColList);
						this.DropTableIndices(newTable,dropIndCols);
					}
					if (addIndColList.Count > 0)
					{
						DataColumn[] addIndCols = this.convertArrayList(addIndColList);
						this.CreateTableIndices(newTable,addIndCols);
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Describes a field's physical column for the table helpers. The name and data type come
		/// from the field's DataDictionary entry; the type is stored as an extended property.
		/// Character and Unicode Character columns get MaxLength from the entry's size, Decimal
		/// columns get precision and scale as text, and nullability follows isRequired.
		/// </summary>
		private DataColumn setColumn(InternalField field)
		{
			DataDictionary fieldTypeRetrieve = new DataDictionary(this.DB, field.ddFieldID);

			DataColumn col = new DataColumn(fieldTypeRetrieve.ColumnName);
			string datatype = fieldTypeRetrieve.DataType;
			col.ExtendedProperties.Add("DataType",datatype);
			if (datatype == "Character" || datatype == "Unicode Character")
				col.MaxLength = fieldTypeRetrieve.Size;
			if (datatype == "Decimal")
			{
				col.ExtendedProperties.Add("Precision",fieldTypeRetrieve.Precision.ToString());
				col.ExtendedProperties.Add("Scale",fieldTypeRetrieve.Scale.ToString());
			}
			if (field.isRequired)
				col.AllowDBNull = false;
			else
				col.AllowDBNull = true;
			col.ExtendedProperties.Add("Unique",field.isUnique);
			
			return col;
		}

        /// <summary>
        /// Queues in dbModIDList each stored field of this type whose attributes are overridden in
        /// storage but not in the request. A field is queued only when it differs from the
        /// AllFields entry with the same ID in unique, quick-find or required. A field absent from
        /// the request counts as not overridden.
        /// </summary>
        private void ResetOverriddenFields(ArrayList dbFields, InternalType fortisType, ArrayList dbModIDList)
        {        
			ArrayList tempFields = AllFields;
			for (int i=0; i < dbFields.Count; i++)
			{
				Field dbfld = (Field) dbFields[i];
				if (dbfld.ParentID == ObjectID && dbfld.Overridden)
				{
					bool origFieldOveridden = false;
					if(fortisType.fields != null)
					foreach (InternalField fld in fortisType.fields)
					{
						if (dbfld.ID == fld.fieldID)
						{
							if (!fld.attributesOverridden)
								break;
							else
							{
								origFieldOveridden = true;
								break;
							}
						}
					}
					if (!origFieldOveridden)
					{
						for (int j = 0; j < tempFields.Count; j++)
						{
							Field tmpfld = (Field) tempFields[j];
							if (tmpfld.ID == dbfld.ID)
							{
								if (tmpfld.Unique != dbfld.Unique ||
									tmpfld.QuickFind != dbfld.QuickFind ||
									tmpfld.Required != dbfld.Required)
								{
									dbModIDList.Add(dbfld.ID);
								}
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// The field group counterpart of ResetOverriddenFields: it looks inside this type's stored
        /// groups and the request group with the same ID, whose fields array must not be null.
        /// </summary>
        private void ResetOverriddenFieldGroupFields(ArrayList dbFieldGroups, InternalType fortisType, ArrayList dbModIDList)
        {
			ArrayList tempFieldGroups = AllFieldGroups;
			for (int i=0; i < dbFieldGroups.Count; i++)
			{
				FieldGroup dbFldGrp = (FieldGroup) dbFieldGroups[i];
				if (dbFldGrp.ParentTypeID == ObjectID)
				{
					foreach (Field dbfld in dbFldGrp.Fields)
					{
						if (dbfld.Overridden)
						{
							bool origFGFieldOveridden = false;
							if(fortisType.fieldGroups != null)
							{
								for (int j = 0; j < fortisType.fieldGroups.Length; j++)
								{
									InternalFieldGroup fldGrp = fortisType.fieldGroups[j];
									if (fldGrp.fieldGroupID == dbFldGrp.FieldGroupID)
									{
										foreach (InternalField fld in fldGrp.fields)
										{
											if (dbfld.ID == fld.fieldID)
											{
												if (!fld.attributesOverridden)
													break;
												else
												{
													origFGFieldOveridden = true;
													break;
												}
											}
										}
									}
								}

							}
							if (!origFGFieldOveridden)
							{
								for (int j = 0; j < tempFieldGroups.Count; j++)
								{
									FieldGroup tmpfldGrp = (FieldGroup) tempFieldGroups[j];
										if (tmpfldGrp.FieldGroupID == dbFldGrp.FieldGroupID)
									{
										foreach (Field tmpfld in tmpfldGrp.Fields)
										{
											if (tmpfld.ID == dbfld.ID)
											{
												if (tmpfld.Unique != dbfld.Unique ||
													tmpfld.QuickFind != dbfld.QuickFind ||
													tmpfld.Required != dbfld.Required)
												{
													dbModIDList.Add(dbfld.ID);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// True when unique, quick-find or required differs, since these three flags change the
		/// physical column or its indexes; a change of position or format alone returns false.
		/// </summary>
		private bool tableModRequire(Field field, InternalField fortisField)
		{
			if (field.Unique != fortisField.isUnique)
				return true;
			if (field.QuickFind != fortisField.isQuickFind)
				return true;
			if (field.Required != fortisField.isRequired)
				return true;
	
			return false;
		}

		/// <summary>
		/// Deleted rows are skipped because reading a column of a deleted DataRow throws. Only the
		/// first row with the field ID is changed.
		/// </summary>
		private void UpdateFieldRow( Guid fieldID, int position)
		{
			foreach (TypeDS.FTBFieldRow row in typedDS.FTBField)
			{
				if (row.RowState != global::System.Data.DataRowState.Deleted)
				{
					if (row.FieldID == fieldID)
					{
						row.Position = position;
						break;
					}
				}
			}
		}

		private void UpdateAttributesRow( Guid fieldID, int attributes)
		{
			foreach (TypeDS.FTBFieldRow row in typedDS.FTBField)
			{
				if (row.RowState != global::System.Data.DataRowState.Deleted)
				{
					if (row.FieldID == fieldID)
					{
						row.Attributes = attributes;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Marks the field row and its first attribute row deleted. Rows loaded from the database
		/// are only marked, while rows added during this call are removed outright by ADO.NET.
		/// </summary>
		private void DeleteFieldRow( Guid fieldID)
		{
			foreach (TypeDS.FTBFieldRow row in typedDS.FTBField)
			{
				if (row.RowState != global::System.Data.DataRowState.Deleted)
				{
					if (row.FieldID == fieldID)
					{
						row.Delete();
						break;
					}
				}
			}
			foreach (TypeDS.FTBFieldAttributeRow attRow in typedDS.FTBFieldAttribute)
			{
				if (attRow.RowState != global::System.Data.DataRowState.Deleted)
				{
					if (attRow.FieldID == fieldID)
					{
						attRow.Delete();
						break;
					}
				}
			}
		}

        private void UpdateFieldGroupRow(InternalFieldGroup fieldGroup)
        {
			foreach (TypeDS. FTBFieldGroupRow row in typedDS.FTBFieldGroup)
			{
				if (row.RowState != global::System.Data.DataRowState.Deleted)
				{
					if (row.FieldGroupID == fieldGroup.fieldGroupID)
					{
						row.FieldGroupName = fieldGroup.name;
						break;
					}
				}
			}		
		}

		/// <summary>
		/// Finds the live group row and marks deleted the field rows whose FieldGroupID equals the
		/// group's. For each field row, it also marks deleted the first live attribute row with the
		/// same field ID, and then deletes the group row itself. IsFieldGroupIDNull is checked
		/// first because the typed getter throws on a null group ID.
		/// </summary>
		private void DeleteFieldGroupRow( Guid fieldGroupID)
		{
			foreach (TypeDS.FTBFieldGroupRow row in typedDS.FTBFieldGroup)
			{
				if (row.RowState != global::System.Data.DataRowState.Deleted)
				{
					if (row.FieldGroupID == fieldGroupID)
					{
						foreach (TypeDS.FTBFieldRow fldrow in typedDS.FTBField)
						{
							foreach (TypeDS.FTBFieldAttributeRow attribRow in typedDS.FTBFieldAttribute)
							{
								if (attribRow.RowState != global::System.Data.DataRowState.Deleted)
								{
									if (attribRow.FieldID == fldrow.FieldID)
									{
										attribRow.Delete();
										break;
									}
								}
							}
							if (fldrow.RowState != global::System.Data.DataRowState.Deleted)
							{
								if (!fldrow.IsFieldGroupIDNull() && fldrow.FieldGroupID == fieldGroupID)
								{
									fldrow.Delete();
								}
							}
						}
						row.Delete();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Searches only top-level fields, not fields inside groups, and returns null when no field
		/// has the ID.
		/// </summary>
		private  InternalField FindField(InternalType fortisType, Guid id)
		{
			if (fortisType.fields != null)
			{
				foreach (InternalField fld in fortisType.fields)
				{
					if (fld.fieldID == id)
					{
						return fld;
					}
				}
			}
			return null;
		}

		private static Field FindField(ArrayList fieldList, Guid id)
		{
			for (int i=0; i < fieldList.Count; i++)
			{
				if (((Field) fieldList[i]).ID == id)
					return (Field) fieldList[i];
			}
			return null;
		}

		/// <summary>
		/// Only groups of this type, or new ones, are searched. Returns null when the group or
		/// field is absent or when the group has no fields.
		/// </summary>
		private InternalField FindFieldGroupField(InternalType fortisType, Guid fieldGroupID, Guid id)
		{
			if (fortisType.fieldGroups != null)
			{
				for (int i = 0; i < fortisType.fieldGroups.Length; i++)
				{
					InternalFieldGroup fldGrp = fortisType.fieldGroups[i];
					if (fldGrp.parentTypeID == ObjectID || fldGrp.parentTypeID == Guid.Empty)
					{
						if (fldGrp.fieldGroupID == fieldGroupID)
						{
							if (fldGrp.fields != null)
							{
								foreach (InternalField fld in fldGrp.fields)
								{
									if (fld.fieldID == id)
									{
										return fld;
									}
								}
							}
						}
					}
				}
			
            }
			return null;
		}

		private static Field FindFieldGroupField(ArrayList fieldGroupList, Guid fieldGroupID, Guid id)
		{
			for (int i = 0; i < fieldGroupList.Count; i++)
			{
				FieldGroup fldGrp = (FieldGroup) fieldGroupList[i];
				if (fieldGroupID == fldGrp.FieldGroupID)
				{
					foreach (Field fld in fldGrp.Fields)
					{
						if (fld.ID == id)
						{
							return fld;
						}
					}
				}
			}
			return null;
		}
        /// <summary>
        /// Returns the field of this group that has the given ID, or null.
        /// </summary>
        internal Field FindFieldGroupField(FieldGroup fieldGroup, Guid fieldID)
        {
            Field foundField = null;
            
            foreach (Field field in fieldGroup.Fields)
            {
                if( field.ID == fieldID )
                {
                    foundField = field;
                    break;
                }
            }
                        
           return foundField;
        }
        /// <summary>
        /// Writes the records for the type and its fields in the current database only. Unlike
        /// setSecurity, when a policy list is given but has no entry for this database, nothing is
        /// written for that object. The type ID comes from the request rather than from ObjectID,
        /// and each group's fields array must not be null.
        /// </summary>
        private void updateDBSecurity(InternalType fortisType)
        {
            ObjectSecurity dbsecurity = new ObjectSecurity(this.DB, false);

            if (fortisType.secPolicy != null)
            {
                foreach (DBSecurityPolicy secpol in fortisType.secPolicy)
                {
                    if (secpol.DbID == DB.ID)
                    {
                        dbsecurity.UpdateSecurityRecord(fortisType.typeID, secpol.SecurityPolicyID, Guid.Empty, DORLERIAObjectType.Type, false);
                        break;
                    }
                }
            }
            else
                dbsecurity.UpdateSecurityRecord(fortisType.typeID, Guid.Empty, Guid.Empty, DORLERIAObjectType.Type, false);

            if (fortisType.fields != null)
            {
                foreach (InternalField field in fortisType.fields)
                {
                    if (field.parentTypeID == fortisType.typeID || field.parentTypeID == Guid.Empty)
                    {
                        if (field.secPolicy != null)
                        {
                            foreach (DBSecurityPolicy secpol in field.secPolicy)
                            {
                                if (secpol.DbID == DB.ID)
                                {
                                    dbsecurity.UpdateSecurityRecord(field.fieldID, secpol.SecurityPolicyID, Guid.Empty, DORLERIAObjectType.Field, false);
                                    break;
                                }
                            }
                        }
                        else
                            dbsecurity.UpdateSecurityRecord(field.fieldID, Guid.Empty, Guid.Empty, DORLERIAObjectType.Field, false);
                    }
                }
            }

            if (fortisType.fieldGroups != null)
            {
                foreach (InternalFieldGroup fldgrp in fortisType.fieldGroups)
                {
                    if (fldgrp.parentTypeID == fortisType.typeID || fldgrp.parentTypeID == Guid.Empty)
                    {
                        foreach (InternalField field in fldgrp.fields)
                        {                                   
                            if (field.secPolicy != null)
                            {
                                foreach (DBSecurityPolicy secpol in field.secPolicy)
                                {
                                    if (secpol.DbID == DB.ID)
                                    {
                                        dbsecurity.UpdateSecurityRecord(field.fieldID, secpol.SecurityPolicyID, Guid.Empty, DORLERIAObjectType.Field, false);
                                        break;
                                    }
                                }
                            }
                            else
                                dbsecurity.UpdateSecurityRecord(field.fieldID, Guid.Empty, Guid.Empty, DORLERIAObjectType.Field, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Throws on the first reason not to delete: a system type, missing Manage permission, or,
        /// in any user or inbox database, a folder or document that still uses the type. Delete
        /// calls this before changing anything.
        /// </summary>
        private void canDeleteType()
		{
			if (this.IsSystemType)
                throw new OALSafeException(ResourceMgr.ResourceMgr.GetInstance().GetText("NoDeleteSystemType"));
			if (!this.HasPermission(ACL.Permission.Manage))
				throw new OALSafeException(ResourceMgr.ResourceMgr.GetInstance().GetText("NoManagePermDelete"));

            ArrayList childIDs = new ArrayList();

			if (childIDs.Count > 0)
            { // we cannot delete this type
                Guid tmpGuid = (Guid)childIDs[0];
                FortisType tmpType = TypeFactory.GetFactory().GetType(this.DB, tmpGuid);

                throw new OALSafeException(String.Format(ResourceMgr.ResourceMgr.GetInstance().GetText("TypeHasDescendants"), tmpType.Name));
            }
			Guid[] dbids = DB.GetUserAndInboxDatabaseIDs();
			foreach(Guid dbid in dbids)
			{
				Database db = DatabaseFactory.GetFactory().GetDatabase( dbid, DB.User);
			
				if (Folder)
				{
					Folder folder = new Folder(db);
					Guid[] folderIDs = folder.GetFolderIDsInType(ID);
                    if (folderIDs.Length > 0)
                    { // this type is used by folders, so we have to stop
                        throw new OALSafeException(ResourceMgr.ResourceMgr.GetInstance().GetText("TypeHasFolders"));
                    }
				}
				else
				{
					Document doc = new Document(db);
					Guid[] docids = doc.GetDocumentIDsInType(ID);
					if (docids.Length > 0)
					{ // this type is used by docs, so we have to stop
                        throw new OALSafeException(ResourceMgr.ResourceMgr.GetInstance().GetText("TypeHasDocuments"));
					}
				}
			}
		}

		/// <summary>
		/// Runs in one transaction. In each user and inbox database it deletes this type's
		/// attribute rows, then drops this type's group tables, the view and the type table. Then,
		/// with UseSystemDatabase back on, it removes the lookup and the rows of capture templates,
		/// attributes, fields, groups and file scrub setting. The type row goes last, so children
		/// are removed before their parent. UseSystemDatabase is restored in finally.
		/// </summary>
		public void Delete()
		{
			this.canDeleteType();

			bool systemdb = this.UseSystemDatabase;
			try
			{
				using (TransactionScope scope = new TransactionScope(scopeOption,options))
				{
					Guid[] dbids = DB.GetUserAndInboxDatabaseIDs();
					foreach (Guid dbid in dbids)
					{
						Database db = DatabaseFactory.GetFactory().GetDatabase(dbid, DB.User);
						this.DB = db;
						this.UseSystemDatabase = false;

						this.DeleteDataTableRecords(new string[] { this.typedDS.FTBFieldAttribute.TableName }, new string[] { this.typedDS.FTBFieldAttribute.TypeIDColumn.ColumnName }, new string[] { this.FormatLiteral(this.ID) });
						ArrayList fieldGroups = AllFieldGroups;
						for (int i = 0; i < fieldGroups.Count; i++)
						{
							FieldGroup fldGrp = (FieldGroup) fieldGroups[i];
							if (fldGrp.ParentTypeID == ID)
							{
								this.DropTable(fldGrp.TableName);
							}
						}
						this.DropView(this.ViewName);
						this.DropTable(this.TableName);
					}
					this.UseSystemDatabase = true;
					DeleteDatabaseLookup();
					this.DeleteDataTableRecords(new string[] { this.typedDS.FTBCaptureTemplates.TableName, this.typedDS.FTBFieldAttribute.TableName, this.typedDS.FTBField.TableName, this.typedDS.FTBFieldGroup.TableName, this.typedDS.FTBFileScrubSetting.TableName, this.typedDS.FTBType.TableName}, new string[] { this.typedDS.FTBType.TypeIDColumn.ColumnName }, new string[] { this.FormatLiteral(this.ID)});
                    this.AuditEvent(ObjectTypes.Type, DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.SystemTypeTypeDelete);
					TypeFactory.GetFactory().ClearCache();
					scope.Complete();					
				}
			}
			finally
			{
				this.UseSystemDatabase = systemdb;
			}
		}

        /// <summary>
        /// Keeps at most one scrub row per ID in step with the requested mode and attributes. When
        /// a row exists, unchanged values do nothing, None deletes the row, and anything else
        /// updates both columns. When no row exists, None does nothing and anything else inserts
        /// one. For example, a stored row and a None request end with no row.
        /// </summary>
        private void SetFileScrubMode(Guid id, FileScrubMode fileScrubSetting, int attributes)
        {
            this.typedDS.FTBFileScrubSetting.Clear();
            this.GetDataSetRecords(this.typedDS, new DataTable[] { this.typedDS.FTBFileScrubSetting }, this.typedDS.FTBFileScrubSetting.TypeIDColumn, this.FormatLiteral(id));
            bool currvalue;
            if (this.typedDS.FTBFileScrubSetting.Rows.Count > 0) currvalue = true;
            else currvalue = false;

            if (currvalue == true)
            {
                if ((int)fileScrubSetting != this.typedDS.FTBFileScrubSetting[0].FileScrubMode || attributes != this.typedDS.FTBFileScrubSetting[0].Attributes)
                {
                    if (fileScrubSetting == FileScrubMode.None)
                    {
                        this.DeleteDataTableRecords(new string[] { this.typedDS.FTBFileScrubSetting.TableName }, new string[] { this.typedDS.FTBFileScrubSetting.TypeIDColumn.ColumnName }, new string[] { this.FormatLiteral(id)});
                    }
                    else
                    {
                        this.typedDS.FTBFileScrubSetting[0].FileScrubMode = (int)fileScrubSetting;
                        this.typedDS.FTBFileScrubSetting[0].Attributes = attributes;
                        this.UpdateDataTableRecords(new DataTable[]{this.typedDS.FTBFileScrubSetting},
                            new string[]{this.typedDS.FTBFileScrubSetting.TableName},
                            new DataColumn[]{this.typedDS.FTBFileScrubSetting.FileScrubModeColumn, this.typedDS.FTBFileScrubSetting.AttributesColumn},
                            new DataColumn[]{this.typedDS.FTBFileScrubSetting.TypeIDColumn});
                    }
                }
                return;
            }
            if (fileScrubSetting != FileScrubMode.None)
            {
                this.typedDS.FTBFileScrubSetting.AddFTBFileScrubSettingRow(id, (int)fileScrubSetting, attributes);
                this.InsertDataTableRecords(new DataTable[] { this.typedDS.FTBFileScrubSetting });
            }
        }

		//         This stored procedure belongs to the System Database and gets a list of type names that use a 
        //         given field. The result is grouped and sorted according to the number of each type in every 
        //         database in the system. 
		//
		//         Parameters
        //        [in]@fieldID - The identifier of a field. All types that use this field must also use some 
        //                       field with the given ddFieldID.
        //        [in]@ddFieldID - The identifier of an abstract field definition, which is the datatype for 
        //                         the field.	
		internal DataSet GetFieldUsage(Guid fieldID, Guid ddFieldID)
		{
            // Marks every returned type as not inherited, labels each as a document or folder
            // type, and drops the attribute column. It then adds a "Databases" table with one row
            // per type and database, holding the database's display name and the count
            // GetNumberInType reports; 3 types and 2 databases give 6 rows. AcceptChanges leaves
            // the returned DataSet with no pending row states.
            IDataParameter[] parameters = this.GetParameterArray(2);
            parameters[0] = this.GetParameter("@fieldID", fieldID);
            parameters[1] = this.GetParameter("@ddfieldID", ddFieldID);
            DataSet types = this.GetRecords("fsp_GetFieldTypes", new string[]{"Types"}, parameters, false);


            types.Tables[0].Columns.Add(usageInheritedColName, Type.GetType( "System.Boolean"));
            DataTable storedProcTypes = types.Tables[0].Clone();

			foreach (DataRow usageRow in types.Tables[0].Rows)
			{
				Guid tid = (Guid) usageRow[0];
                usageRow[usageInheritedColName] = false;
			}

            types.Tables[0].Columns.Add(typeDescColName, Type.GetType( "System.String"));
			
			foreach (DataRow usageRow in types.Tables[0].Rows)
			{
                // CreateNewVersions is masked out, so a versioned document type still compares
                // equal to DocumentType or FullTextDocumentType; any other value counts as a
                // folder type.
                if ((Attributes)((int)usageRow[this.typedDS.FTBType.AttributesColumn.ColumnName] & ~(int)Attributes.CreateNewVersions) == Attributes.DocumentType
                    || (Attributes)((int)usageRow[this.typedDS.FTBType.AttributesColumn.ColumnName] & ~(int)Attributes.CreateNewVersions) == Attributes.FullTextDocumentType)
					usageRow[typeDescColName] = FortisType.documentTypeDesc;
				else
					usageRow[typeDescColName] = FortisType.folderTypeDesc;
			}

			foreach (DataRow usageRow in storedProcTypes.Rows)
			{
				string desc;
				if ((Attributes)((int)usageRow[this.typedDS.FTBType.AttributesColumn.ColumnName] & ~(int)Attributes.CreateNewVersions) == Attributes.DocumentType
					|| (Attributes)((int)usageRow[this.typedDS.FTBType.AttributesColumn.ColumnName] & ~(int)Attributes.CreateNewVersions) == Attributes.FullTextDocumentType)
					desc = FortisType.documentTypeDesc;
				else
					desc = FortisType.folderTypeDesc;
				types.Tables[0].Rows.Add(new object[]{usageRow[0],usageRow[1],usageRow[2],usageRow[3],desc});
			}

			types.Tables[0].Columns.Remove(this.typedDS.FTBType.AttributesColumn.ColumnName);

			DataTable typesDb = new DataTable("Databases");
			typesDb.Columns.Add("TypeID",Type.GetType("System.Guid"));
			typesDb.Columns.Add("DatabaseName",Type.GetType("System.String"));
			typesDb.Columns.Add("Count",Type.GetType("System.Int32"));

			Guid[] dbids = DB.GetUserAndInboxDatabaseIDs();
			foreach (DataRow newrow in types.Tables[0].Rows)
			{
				Guid typeID = (Guid) newrow[0];
				string name = (string) newrow[1];
				foreach (Guid dbid in dbids)
				{
					Database db = DatabaseFactory.GetFactory().GetDatabase(dbid, DB.User);
					Document doc = new Document(db);
					int numInType = doc.GetNumberInType(typeID);
					DataRow row = typesDb.NewRow();
					row[0] = typeID;
					row[1] = db.DisplayName;
					row[2] = numInType;
					typesDb.Rows.Add(row);
				}
			}
			types.Tables.Add(typesDb);
			types.AcceptChanges();
			return types;
		}

		internal void UpdateTimestampsForDDFieldMod(Guid ddFieldID)
		{
            // Finds the types that have a field with this ddFieldID, so their timestamps can be
            // bumped.
            Guid[] ids = this.GetIDs(new DataTable[] { this.typedDS.FTBField }, this.typedDS.FTBField.TypeIDColumn, null, new DataColumn[] { this.typedDS.FTBField.DDFieldIDColumn }, new string[] { this.FormatLiteral(ddFieldID) }, null, true);
			
			try
			{
				// RequiresNew runs the bump in its own transaction, apart from any ambient one. A
				// failure while bumping is only logged, so the caller's work goes on with the
				// timestamps unchanged.
				using (TransactionScope trscope = new TransactionScope(TransactionScopeOption.RequiresNew,options))
				{
					this.UpdateTimestamp(ids);
					trscope.Complete();
				}			
			}
			catch (Exception ex)
			{
				LogManager.LogError(ex);
			}

		}

		internal void UpdateTimestampsForRSMod(Guid rs)
        {
            // Same as the ddFieldID case, but for types assigned to the given series.
            Guid[] ids = this.GetIDs(new DataTable[] { this.typedDS.FTBType }, this.typedDS.FTBType.TypeIDColumn, null, new DataColumn[] { this.typedDS.FTBType.SeriesIDColumn }, new string[] { this.FormatLiteral(rs) }, null, true);

			try
			{
				using (TransactionScope trscope = new TransactionScope(TransactionScopeOption.RequiresNew,options))
				{
					this.UpdateTimestamp(ids);
					trscope.Complete();
				}			
			}
			catch (Exception ex)
			{
				LogManager.LogError(ex);
			}
 		}

		/// <summary>
		/// Points every type that uses the given icon at a default icon chosen by type kind.
		/// Returns false at the first type row the update did not change, keeping earlier updates.
		/// Returns true otherwise, including when no type uses the icon.
		/// </summary>
		internal bool RevertToDefaultIcon(Guid guidIconId)
		{
            object[][] rows = this.GetRows(this.typedDS.FTBType, new DataColumn[] { this.typedDS.FTBType.TypeIDColumn, this.typedDS.FTBType.AttributesColumn, this.typedDS.FTBType.IconIDColumn }, this.typedDS.FTBType.IconIDColumn, this.FormatLiteral(guidIconId), string.Empty);
			
			for (int i = 0; i < rows.GetLength(0); i++)
			{
				string strName = string.Empty;

                // The whole attribute value is compared. Only values exactly equal to DocumentType
                // or FullTextDocumentType take the document icon name; every other value takes the
                // folder icon name.
                switch (Convert.ToInt32(rows[i][1]))
                {
                    case (int)Attributes.DocumentType:
                        strName = "DocumentType";
                        break;
                    case (int)Attributes.FullTextDocumentType:
                        strName = "DocumentType";
                        break;
                    case (int)Attributes.FolderType:
                        strName = "FolderType";
                        break;
                    case (int)Attributes.CreateNewVersions:
                        strName = "FolderType";
                        break;
                    case (int)Attributes.DatabaseType:
                        strName = "FolderType";
                        break;
                    default:
                        strName = "FolderType";
                        break;
                }

                TypeIconDS iconDS = new TypeIconDS();
                Guid guidNewIconId = this.GetID(iconDS.FTBIcon, iconDS.FTBIcon.IDColumn, iconDS.FTBIcon.NameColumn, this.FormatLiteral(strName));

                int result = this.UpdateDataTableRecords(this.typedDS.FTBType, new string[] { this.typedDS.FTBType.IconIDColumn.ColumnName },
                    new string[] { this.FormatLiteral(guidNewIconId) }, new string[] { this.typedDS.FTBType.TypeIDColumn.ColumnName },
                    new string[] { this.FormatLiteral(new Guid(rows[i][0].ToString())) });

				if (result <= 0)
                {
					return false;
                }
			}
			return true;
		}

        /// <summary>
        /// used to get an array of usage, for the usage form
        /// </summary>
        /// <returns></returns>
        internal Usage[] GetUsage()
        {
            // Collects document, folder and query usage of this type from each user and inbox
            // database, in database order.
            ArrayList usageInfo = new ArrayList();
            Guid[] userdbIDs = DB.GetUserAndInboxDatabaseIDs();
            
            foreach(Guid userdbID in userdbIDs)
            {
                Database userdb = DatabaseFactory.GetFactory().GetDatabase(userdbID, DB.User);
                Document doc = DocumentFactory.GetFactory().GetDocument(userdb, Guid.Empty);
                usageInfo.AddRange(doc.GetDocTypeUsage(ObjectID));

                Folder folder = FolderFactory.GetFactory().GetFolder(userdb, Guid.Empty);
                usageInfo.AddRange(folder.GetFolderTypeUsage(ObjectID));

                Query query = QueryFactory.GetFactory().GetQuery(userdb, Guid.Empty);
                usageInfo.AddRange(query.GetTypeUsage(ObjectID));
            }

            Usage[] temp = new Usage[usageInfo.Count];
            for (int i = 0; i < usageInfo.Count; i++)
            {
                temp[i] = (Usage)usageInfo[i];
            }

            return temp;
        }

        internal bool IsPickListUsed(Guid pickListID)
        {
            // True when any attribute row uses the picklist.
            Guid[] ids = this.GetIDs(this.typedDS.FTBFieldAttribute, this.typedDS.FTBFieldAttribute.FieldIDColumn, this.typedDS.FTBFieldAttribute.PicklistIDColumn, this.FormatLiteral(pickListID));
			
			return ids.Length > 0;
		}

		internal bool IsFormatUsed(Guid formatID)
		{
			// Matches rows that use the format as either the input or the output format.
			Guid[] ids = this.GetIDs(this.typedDS.FTBFieldAttribute, this.typedDS.FTBFieldAttribute.FieldIDColumn, 
				new DataColumn[]{typedDS.FTBFieldAttribute.InputFormatIDColumn,typedDS.FTBFieldAttribute.OutputFormatIDColumn},
				new string[]{FormatLiteral(formatID),FormatLiteral(formatID)},
				new string[]{Logical.Or.ToString()},
				new string[]{"=","="},
				"",false);

			return ids.Length > 0;
		}

		/// <summary>
		/// Returns, across all user and inbox databases, the distinct paths of folders that hold
		/// documents of the type and of folders of that type, in the order first seen. Duplicates
		/// are dropped by exact string match.
		/// </summary>
		internal string[] GetTypePaths(Guid objTypeID)
		{
			ArrayList tempArray = new ArrayList();
			Guid[] dbids = DB.GetUserAndInboxDatabaseIDs();
			foreach (Guid dbid in dbids)
			{
				Database db = DatabaseFactory.GetFactory().GetDatabase( dbid, DB.User);

				Document doc = new Document(db);
				Guid[] ids = doc.GetDocumentFolderIdsInType(objTypeID);
				foreach(Guid id in ids)
				{
					string sPath = FolderFactory.GetFactory().GetFolder(db,id).GetPath();
					if (!tempArray.Contains(sPath))
						tempArray.Add(sPath);
				}
			
				Folder folder = new Folder(db);
				ids = folder.GetFolderIDsByType(objTypeID);
				foreach(Guid id in ids)
				{
					string fPath = FolderFactory.GetFactory().GetFolder(db,id).GetPath();
					if (!tempArray.Contains(fPath))
						tempArray.Add(fPath);
				}
			}
			string[] retvals = new string[tempArray.Count];
			for (int i = 0; i < tempArray.Count; i++)
				retvals[i] = (string)tempArray[i];
			return retvals;
		}


		/// <summary>
		/// Gives one usage row for each path at which a type with this icon is found. A type found
		/// nowhere still gets one row with a path under the admin root node, so each type using the
		/// icon appears at least once. The attribute value, with CreateNewVersions masked out,
		/// decides whether the label is document or folder.
		/// </summary>
		internal Usage[] GetIconUsage(Guid iconID)
		{
			object[][] iconRows = base.GetRows(this.typedDS.FTBType, new DataColumn[] { this.typedDS.FTBType.TypeIDColumn, this.typedDS.FTBType.NameColumn, this.typedDS.FTBType.AttributesColumn }, this.typedDS.FTBType.IconIDColumn, this.FormatLiteral(iconID), null);
			ArrayList usageInfo = new ArrayList();

			for (int i = 0; i < iconRows.GetLength(0); i++)
			{
				string[] pathHits = GetTypePaths((Guid)iconRows[i][0]);
				Usage row;

				foreach (string path in pathHits)
				{
					row = new Usage();
					row.ObjectID = (Guid)iconRows[i][0];
					row.ObjectName = (string)iconRows[i][1];
					row.ObjectPath = path;
					row.objDataBaseID = this.DB.ID;

					if ((Attributes)((int)iconRows[i][2] & ~(int)Attributes.CreateNewVersions) == Attributes.DocumentType
						|| (Attributes)((int)iconRows[i][2] & ~(int)Attributes.CreateNewVersions) == Attributes.FullTextDocumentType)
						row.ObjectType = ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
					else
						row.ObjectType = ResourceMgr.ResourceMgr.GetInstance().GetText("FolderTypeObject");
					usageInfo.Add(row);
				}
				
                if (pathHits.Length <= 0)
                {
					row = new Usage();
                    row.ObjectID = (Guid)iconRows[i][0];
					row.ObjectName = (string)iconRows[i][1];
					if ((Attributes)((int)iconRows[i][2] & ~(int)Attributes.CreateNewVersions) == Attributes.DocumentType
						|| (Attributes)((int)iconRows[i][2] & ~(int)Attributes.CreateNewVersions) == Attributes.FullTextDocumentType)
					{
						row.ObjectPath = ResourceMgr.ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
						row.ObjectType = ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
					}
					else
					{
						row.ObjectPath = ResourceMgr.ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + ResourceMgr.ResourceMgr.GetInstance().GetText("FolderTypeObject");
						row.ObjectType = ResourceMgr.ResourceMgr.GetInstance().GetText("FolderTypeObject");
					}
					row.objDataBaseID = this.DB.ID;
					usageInfo.Add(row);
				}
			}

			Usage[] temp = new Usage[usageInfo.Count];
			for (int i = 0; i < usageInfo.Count; i++)
			{
				temp[i] = (Usage)usageInfo[i];
			}

			return temp;	
		}


        /// <summary>
        /// Same pattern as GetIconUsage, for types assigned to the series, always labelled as
        /// document types.
        /// </summary>
        internal Usage[] GetRecordSeriesUsage(Guid guidRSID)
        {
            ArrayList usageInfo = new ArrayList();
            object[][] docTypeRows = base.GetRows(this.typedDS.FTBType, new DataColumn[] { this.typedDS.FTBType.TypeIDColumn, this.typedDS.FTBType.NameColumn }, this.typedDS.FTBType.SeriesIDColumn, this.FormatLiteral(guidRSID), null);

            for (int i = 0; i < docTypeRows.Length; i++)
            {
                string[] pathHits = GetTypePaths((Guid)docTypeRows[i][0]);
                Usage row;

                foreach (string path in pathHits)
                {
                    row = new Usage();
                    row.ObjectID = (Guid)docTypeRows[i][0];
                    row.ObjectName = (string)docTypeRows[i][1];
                    row.ObjectPath = path;
                    row.ObjectType = ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
                    row.objDataBaseID = this.DB.ID;
                    usageInfo.Add(row);
                }
                if (pathHits.Length <= 0)
                {
                    row = new Usage();
                    row.ObjectID = (Guid)docTypeRows[i][0];
                    row.ObjectName = (string)docTypeRows[i][1];
                    row.ObjectPath = ResourceMgr.ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
                    row.ObjectType = ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
                    row.objDataBaseID = this.DB.ID;
                    usageInfo.Add(row);
                }

            }
            Usage[] userInfo = new Usage[usageInfo.Count];
            for (int i = 0; i < usageInfo.Count; i++)
            {
                userInfo[i] = (Usage)usageInfo[i];
            }

            return userInfo;
        }

		/// <summary>
		/// Reads, from the current non-system database, the type IDs of attribute rows whose
		/// picklist ID is among the given IDs, which are passed as the rows of a one-column table.
		/// Each row gives a usage entry for every folder path holding documents of that type or
		/// folders of that type. When there is none, it gives a single entry under the database's
		/// display name. A type used by several matching rows appears once per row.
		/// UseSystemDatabase is restored in finally.
		/// </summary>
		internal ArrayList GetTypesByNestedAssociationID(Guid[] arrAssociationID)
		{
			bool systemdb = true;
			FortisType ftype = null;
			ArrayList usageInfo = new ArrayList();
			ArrayList tempArray = new ArrayList();
            DataSet dsList;
			DataTable inValueTable;
            DataRow inValue;
			try 
			{
				dsList = new DataSet();
				systemdb = this.UseSystemDatabase;
				this.UseSystemDatabase = false;
                inValueTable= new DataTable("InValueTable");
                inValueTable.Columns.Add("InValue",typeof(Guid));
                foreach (Guid id in arrAssociationID)
                {
                    inValue = inValueTable.NewRow();
                    inValue[0] = id;
                    inValueTable.Rows.Add(inValue);
                }
                this.GetRecords(dsList, this.typedDS.FTBFieldAttribute, this.typedDS.FTBFieldAttribute.TableName, new DataColumn[] { this.typedDS.FTBFieldAttribute.TypeIDColumn}, null, true, this.typedDS.FTBFieldAttribute.PicklistIDColumn, inValueTable.Rows, 0);
                for (int i = 0; i < dsList.Tables[0].Rows.Count; i++)
				{
                    ftype = TypeFactory.GetFactory().GetType(this.DB, (Guid)dsList.Tables[0].Rows[i][0]);
	
					Document docObj = new Document(this.DB);
                    Guid[] ids = docObj.GetDocumentFolderIdsInType((Guid)dsList.Tables[0].Rows[i][0]);
					foreach(Guid id in ids)
					{
						string sPath = FolderFactory.GetFactory().GetFolder(this.DB,id).GetPath();
						if (!tempArray.Contains(sPath))
							tempArray.Add(sPath);
					}
			
					Folder folderObj = new Folder(this.DB);
                    ids = folderObj.GetFolderIDsByType((Guid)dsList.Tables[0].Rows[i][0]);
					foreach(Guid id in ids)
					{
						string fPath = FolderFactory.GetFactory().GetFolder(this.DB,id).GetPath();
						if (!tempArray.Contains(fPath))
							tempArray.Add(fPath);
					}
					for (int j = 0; j < tempArray.Count; j++)
					{
						Usage row = new Usage();
						row.ObjectID = ftype.ID;
						row.ObjectName = ftype.Name;
						row.ObjectPath = (string)tempArray[j];
						row.ObjectType = ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
						row.objDataBaseID = this.DB.ID;
						usageInfo.Add(row);
					}
					if (tempArray.Count <= 0)
					{
						Usage row = new Usage();
						row.ObjectID = ftype.ID;
						row.ObjectName = ftype.Name;
						row.ObjectPath = DB.DisplayName + "\\" + ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
						row.ObjectType = ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
						row.objDataBaseID = this.DB.ID;
						usageInfo.Add(row);
					}
					// Cleared for each row, so each type's paths are gathered fresh.
					tempArray.Clear();
				}

                return usageInfo;
			}
			finally
			{
				this.UseSystemDatabase = systemdb;
				ftype = null;
                usageInfo = null;
                dsList = null;
				inValueTable = null;
				tempArray = null;
                inValue = null;
			}
		}

		/// <summary>
		/// Same as GetTypesByNestedAssociationID, but selects attribute rows whose input or output
		/// format is the given ID.
		/// </summary>
		internal ArrayList GetTypesByFormatID(Guid guidFomatMaskID)
		{
            
			bool systemdb = true;
			FortisType ftype = null;
			ArrayList usageInfo = null;
			ArrayList tempArray = null;
			try 
			{
				usageInfo = new ArrayList();
				tempArray = new ArrayList();
				systemdb = this.UseSystemDatabase;
				this.UseSystemDatabase = false;

                object[][] filteredRows = base.GetRows(new DataTable[] { this.typedDS.FTBFieldAttribute }, new DataColumn[] { this.typedDS.FTBFieldAttribute.TypeIDColumn }, new DataColumn[] { this.typedDS.FTBFieldAttribute.InputFormatIDColumn, this.typedDS.FTBFieldAttribute.OutputFormatIDColumn }, new string[] { this.FormatLiteral(guidFomatMaskID), this.FormatLiteral(guidFomatMaskID) }, null, null, null, true, Logical.Or);

				for (int i=0; i<filteredRows.GetLength(0); i++)
				{
					ftype = TypeFactory.GetFactory().GetType(this.DB, (Guid)filteredRows[i][0]);
	
					Document docObj = new Document(this.DB);
					Guid[] ids = docObj.GetDocumentFolderIdsInType((Guid)filteredRows[i][0]);
					foreach(Guid id in ids)
					{
						string sPath = FolderFactory.GetFactory().GetFolder(this.DB,id).GetPath();
						if (!tempArray.Contains(sPath))
							tempArray.Add(sPath);
					}
			
					Folder folderObj = new Folder(this.DB);
					ids = folderObj.GetFolderIDsByType((Guid)filteredRows[i][0]);
					foreach(Guid id in ids)
					{
						string fPath = FolderFactory.GetFactory().GetFolder(this.DB,id).GetPath();
						if (!tempArray.Contains(fPath))
							tempArray.Add(fPath);
					}
					for (int j=0; j<tempArray.Count; j++)
					{
						Usage row = new Usage();
						row.ObjectID = ftype.ID;
						row.ObjectName = ftype.Name;
						row.ObjectPath = (string)tempArray[j];
						row.ObjectType = ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
						row.objDataBaseID = this.DB.ID;
						usageInfo.Add(row);
					}
					if (tempArray.Count <= 0)
					{
						Usage row = new Usage();
						row.ObjectID = ftype.ID;
						row.ObjectName = ftype.Name;
						row.ObjectPath = DB.DisplayName + "\\" + ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
						row.ObjectType = ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
						row.objDataBaseID = this.DB.ID;
						usageInfo.Add(row);
					}
					tempArray.Clear();
				}

				return usageInfo;
			}
			finally
			{
				this.UseSystemDatabase = systemdb;
				ftype = null;
                usageInfo = null;
                tempArray = null;
			}
        }

        /// <summary>
        /// Reads the type ID and name of attribute rows whose InputSource holds the given ID. It
        /// builds usage rows from GetTypePaths across the user and inbox databases, falling back to
        /// one admin-root path per type.
        /// </summary>
        internal ArrayList GetTypesByGVID(Guid guidGVID)
        {
            ArrayList usageInfo = new ArrayList();

            object[][] filteredRows = this.GetRows(new DataTable[] { this.typedDS.FTBType, this.typedDS.FTBFieldAttribute }, new DataColumn[] { this.typedDS.FTBFieldAttribute.TypeIDColumn, this.typedDS.FTBType.NameColumn }, new DataColumn[] { this.typedDS.FTBFieldAttribute.InputSourceColumn }, new string[] { this.FormatLiteral(guidGVID) }, null, this.typedDS.FTBFieldAttribute.TypeIDColumn, null, true, Logical.And);

            for (int i = 0; i < filteredRows.GetLength(0); i++)
            {
                string[] pathHits = GetTypePaths((Guid)filteredRows[i][0]);
                Usage row;

                foreach (string path in pathHits)
                {
                    row = new Usage();
                    row.ObjectID = (Guid)filteredRows[i][0];
                    row.ObjectName = (string)filteredRows[i][1];
                    row.ObjectPath = path;
                    row.ObjectType = ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
                    row.objDataBaseID = this.DB.ID;
                    usageInfo.Add(row);
                }
                if (pathHits.Length <= 0)
                {
                    row = new Usage();
                    row.ObjectID = (Guid)filteredRows[i][0];
                    row.ObjectName = (string)filteredRows[i][1];
                    row.ObjectPath = ResourceMgr.ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
                    row.ObjectType = ResourceMgr.ResourceMgr.GetInstance().GetText("DocumentTypeObject");
                    row.objDataBaseID = this.DB.ID;
                    usageInfo.Add(row);
                }

            }

            return usageInfo;
			
        }
        #endregion
    }
}
