/*
 * Reads, saves and deletes capture templates stored as three linked tables: a template row, page
 * rows keyed by template ID, and zone rows keyed by page ID. Reads walk these tables from the top
 * down, with one query per template and one per page, and build data-contract CaptureTemplate,
 * PageTemplate and Zone objects from fixed column positions. Set and Delete first check the user's
 * capture-template permission and then do their writes inside one TransactionScope. Set adds a new
 * template when the incoming TemplateID is Guid.Empty and updates otherwise. The update path
 * depends on EstablishObject having loaded the stored ID, name, description and type into this
 * instance.
 */
#region NameSpaces
using System;
using System.Data;
using System.Transactions;
using ObjectAccessLayer;
using DORLERIA.FortisBlue.Server.DataContracts;
#endregion

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// The CaptureTemplate class encapsulates the CaptureTemplate object.
	/// </summary>
	public class CaptureTemplate : ObjectBase
	{
		/// <summary>
		/// Typed dataset that supplies table and column names for queries and holds the rows staged
		/// for insert.
		/// </summary>
		private ObjectAccessLayer.CaptureTemplateDS typedDS;
		/// <summary>
		/// The template's document type as EstablishObject last loaded it. update compares the
		/// incoming TypeID against this value to decide whether the type column changed.
		/// </summary>
		private System.Guid typeID;

		/// <summary>
		/// Constructor
		/// </summary>
		private CaptureTemplate(Database db, ObjectAccessLayer.CaptureTemplateDS ds)
			:base(db, ds)
		{
			typedDS = ds;
            // Turns on the base class's UseSystemDatabase flag for every instance, whichever
            // constructor is used.
            UseSystemDatabase = true;
		}

		/// <summary>
		/// Sets only the ID. EstablishObject must be called to load the name, description and type
		/// before update can compare against them.
		/// </summary>
		internal CaptureTemplate(Database db, Guid id)
			:this(db, new ObjectAccessLayer.CaptureTemplateDS())
		{
			ObjectID = id;
		}

		internal CaptureTemplate(Database db)
			:this(db, new ObjectAccessLayer.CaptureTemplateDS())
		{
		}

		/// <summary>
		/// Find the object in the database.
		/// </summary>
		internal void EstablishObject()
		{
			// Looks the template up by its ItemID. Row positions follow the table's column order,
			// the same order add writes: 0 is the ID, 1 the type, 2 the name and 3 the
			// description.
			object[] row = GetRow(typedDS.FTBCaptureTemplates, null,
				typedDS.FTBCaptureTemplates.ItemIDColumn, FormatLiteral(ObjectID));

			// A missing row means the ID is unknown, and this is reported as an OALException with
			// the TemplateNotFound text.
			if (row == null)
				throw new OALException(rsMgr.GetText("TemplateNotFound"));

			// Each value is converted to Guid through its string form, so this works whether the
			// provider returns a Guid or a string.
			ObjectID = new Guid(row[0].ToString());
			ObjectName = (string)row[2];
            // The description may be null in the table and is then read as an empty string. The
            // name is cast directly to string.
            ObjectDescription = row[3] != DBNull.Value ? (string)row[3] : "";
			// If the stored type is null, typeID is left unchanged, which is Guid.Empty on a new
			// instance.
			if (row[1] != System.DBNull.Value)
				typeID = new Guid(row[1].ToString());
		}

        /// <summary>
        /// Builds one complete template with all its pages and zones, or returns null when no
        /// template row has this ID.
        /// </summary>
        public DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate GetCaptureTemplate(Guid templateID)
        {
            // This local variable has the same name as the field and hides it, so every table and
            // column in this method comes from a fresh TypeDS.
            TypeDS typedDS = new TypeDS();

            object[] row = GetRow(typedDS.FTBCaptureTemplates, null,
                typedDS.FTBCaptureTemplates.ItemIDColumn, FormatLiteral(templateID));

            if (row != null)
            {
                DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate captureTemplate = new DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate();
                captureTemplate.TemplateID = templateID;
                captureTemplate.TypeID = (Guid)row[1];
                captureTemplate.DisplayName = row[2].ToString();
                // Calling ToString on a DBNull description gives an empty string, so a null
                // description becomes "".
                captureTemplate.Description = row[3].ToString();
                // Pages are fetched by template ID and then zones are fetched once per page. A
                // template with 3 pages therefore costs 1 + 1 + 3 queries.
                object[][] pageTemplates = GetRows(typedDS.FTBCaptureTemplatePages, null,
                    typedDS.FTBCaptureTemplatePages.CaptureTemplateIDColumn,
                    FormatLiteral(templateID));

                DORLERIA.FortisBlue.Server.DataContracts.PageTemplate[] pageArray = new DORLERIA.FortisBlue.Server.DataContracts.PageTemplate[pageTemplates.GetLength(0)];
                for (int i = 0; i < pageTemplates.GetLength(0); i++)
                {
                    pageArray[i] = new DORLERIA.FortisBlue.Server.DataContracts.PageTemplate();
                    // Page row positions are 0 for the page ID, 1 for the template ID and 2 for
                    // the page number, the same order add writes them.
                    pageArray[i].PageNumber = (int)pageTemplates[i][2];

                    object[][] zones = GetRows(typedDS.FTBCaptureTemplateZones, null,
                        typedDS.FTBCaptureTemplateZones.TemplatePageIDColumn,
                        FormatLiteral((Guid)pageTemplates[i][0]));

                    // Zone columns are read by position: 2 is the sequence, 3 to 6 are position
                    // and size, 7 is the field ID, and 8 to 10 are the zone, text and reading
                    // settings. Positions 12 and 13 are the bar code and handwriting settings.
                    // Position 11 is not read; add and update write zero there.
                    DORLERIA.FortisBlue.Server.DataContracts.Zone[] zoneArray = new DORLERIA.FortisBlue.Server.DataContracts.Zone[zones.GetLength(0)];
                    for (int j = 0; j < zones.GetLength(0); j++)
                    {
                        zoneArray[j] = new DORLERIA.FortisBlue.Server.DataContracts.Zone();
                        zoneArray[j].SequenceNumber = (int)zones[j][2];
                        zoneArray[j].XPos = (int)zones[j][3];
                        zoneArray[j].YPos = (int)zones[j][4];
                        zoneArray[j].Width = (int)zones[j][5];
                        zoneArray[j].Height = (int)zones[j][6];
                        zoneArray[j].FieldID = (Guid)zones[j][7];
                        zoneArray[j].ZoneType = (int)zones[j][8];
                        zoneArray[j].TextType = (int)zones[j][9];
                        zoneArray[j].ReadInDir = (int)zones[j][10];
                        zoneArray[j].BarCodeType = (int)zones[j][12];
                        zoneArray[j].HandWritingStyle = (int)zones[j][13];
                    }

                    pageArray[i].Zones = zoneArray;
                }

                captureTemplate.PageTemplates = pageArray;

                return captureTemplate;
            }
            return null;
        }

        /// <summary>
        /// Return an array of capture templates.
        /// </summary>
        public DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate[] GetCaptureTemplates()
        {
            // Selects only the four template columns, for every template and with no filter, so
            // positions 0 to 3 follow the order selected here.
            object[][] temp = GetRows(typedDS.FTBCaptureTemplates, new DataColumn [] 
                { typedDS.FTBCaptureTemplates.ItemIDColumn, typedDS.FTBCaptureTemplates.TypeIDColumn, 
                    typedDS.FTBCaptureTemplates.DisplayNameColumn, typedDS.FTBCaptureTemplates.DescriptionColumn}, 
					null, null);

            // One slot per template row. The loop fills every slot, so no entry is left null.
            DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate[] captureTemplates = new DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate[temp.GetLength(0)];

            for (int i = 0; i < temp.Length; i++)
            {
                object[] row = temp[i];
                DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate captureTemplate = new DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate();
                captureTemplate.TemplateID = (Guid)row[0];
                captureTemplate.TypeID = (Guid)row[1];
                captureTemplate.DisplayName = row[2].ToString();
                captureTemplate.Description = row[3].ToString();
                // Each template triggers its own page query and each page its own zone query, with
                // the same layout as GetCaptureTemplate.
                object[][] pageTemplates = GetRows(typedDS.FTBCaptureTemplatePages, null,
                    typedDS.FTBCaptureTemplatePages.CaptureTemplateIDColumn, FormatLiteral((Guid)row[0]));

                DORLERIA.FortisBlue.Server.DataContracts.PageTemplate[] pageArray = new DORLERIA.FortisBlue.Server.DataContracts.PageTemplate[pageTemplates.GetLength(0)];

                for (int j = 0; j < pageTemplates.GetLength(0); j++)
                {
                    pageArray[j] = new DORLERIA.FortisBlue.Server.DataContracts.PageTemplate();
                    pageArray[j].PageNumber = (int)pageTemplates[j][2];
                    object[][] zones = GetRows(typedDS.FTBCaptureTemplateZones, null,
                        typedDS.FTBCaptureTemplateZones.TemplatePageIDColumn, FormatLiteral((Guid)pageTemplates[j][0]));

                    DORLERIA.FortisBlue.Server.DataContracts.Zone[] zoneArray = new DORLERIA.FortisBlue.Server.DataContracts.Zone[zones.GetLength(0)];
                    for (int k = 0; k < zones.GetLength(0); k++)
                    {
                        zoneArray[k] = new DORLERIA.FortisBlue.Server.DataContracts.Zone();
                        zoneArray[k].SequenceNumber = (int)zones[k][2];
                        zoneArray[k].XPos = (int)zones[k][3];
                        zoneArray[k].YPos = (int)zones[k][4];
                        zoneArray[k].Width = (int)zones[k][5];
                        zoneArray[k].Height = (int)zones[k][6];
                        zoneArray[k].FieldID = (Guid)zones[k][7];
                        zoneArray[k].ZoneType = (int)zones[k][8];
                        zoneArray[k].TextType = (int)zones[k][9];
                        zoneArray[k].ReadInDir = (int)zones[k][10];
                        zoneArray[k].BarCodeType = (int)zones[k][12];
                        zoneArray[k].HandWritingStyle = (int)zones[k][13];
                    }

                    pageArray[j].Zones = zoneArray;
                }

                captureTemplate.PageTemplates = pageArray;
                captureTemplates[i] = captureTemplate;
            }

            return captureTemplates;
        }

        /// <summary>
        /// Return an array of Capture templates
        /// </summary>
        /// <param name="typeID">Document Type</param>
        public DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate[] GetCaptureTemplates(Guid typeID)
        {
            // Loads every template and filters by type in memory rather than in the query.
            object[][] temp = GetRows(typedDS.FTBCaptureTemplates, new DataColumn[] {typedDS.FTBCaptureTemplates.ItemIDColumn, typedDS.FTBCaptureTemplates.TypeIDColumn, 
                typedDS.FTBCaptureTemplates.DisplayNameColumn, typedDS.FTBCaptureTemplates.DescriptionColumn}, null, null);

            // The first pass counts matches so the array can be sized exactly. For example, 5 rows
            // with 2 of the given type give a 2-element array, and the second pass fills indexes 0
            // and 1.
            int templateCount = 0;
            for (int i = 0; i < temp.Length; i++)
            {
                object[] row = temp[i];
                if ((Guid)row[1] == typeID)
                    templateCount++;
            }


            DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate[] captureTemplates = new DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate[templateCount];
            // The counter is reset and reused as the write index for the second pass.
            templateCount = 0;
            for (int i = 0; i < temp.Length; i++)
            {
                object[] row = temp[i];
                if ((Guid)row[1] == typeID)
                {
                    DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate captureTemplate = new DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate();
                    captureTemplate.TemplateID = (Guid)row[0];
                    captureTemplate.TypeID = (Guid)row[1];
                    captureTemplate.DisplayName = row[2].ToString();
                    captureTemplate.Description = row[3].ToString();
                    object[][] pageTemplates = GetRows(typedDS.FTBCaptureTemplatePages, null,
                        typedDS.FTBCaptureTemplatePages.CaptureTemplateIDColumn, FormatLiteral((Guid)row[0]));

                    DORLERIA.FortisBlue.Server.DataContracts.PageTemplate[] pageArray = new DORLERIA.FortisBlue.Server.DataContracts.PageTemplate[pageTemplates.GetLength(0)];
                    for (int j = 0; j < pageTemplates.GetLength(0); j++)
                    {
                        pageArray[j] = new DORLERIA.FortisBlue.Server.DataContracts.PageTemplate();
                        pageArray[j].PageNumber = (int)pageTemplates[j][2];
                        object[][] zones = GetRows(typedDS.FTBCaptureTemplateZones, null,
                            typedDS.FTBCaptureTemplateZones.TemplatePageIDColumn, FormatLiteral((Guid)pageTemplates[j][0]));

                        DORLERIA.FortisBlue.Server.DataContracts.Zone[] zoneArray = new DORLERIA.FortisBlue.Server.DataContracts.Zone[zones.GetLength(0)];
                        for (int k = 0; k < zones.GetLength(0); k++)
                        {
                            zoneArray[k] = new DORLERIA.FortisBlue.Server.DataContracts.Zone();
                            zoneArray[k].SequenceNumber = (int)zones[k][2];
                            zoneArray[k].XPos = (int)zones[k][3];
                            zoneArray[k].YPos = (int)zones[k][4];
                            zoneArray[k].Width = (int)zones[k][5];
                            zoneArray[k].Height = (int)zones[k][6];
                            zoneArray[k].FieldID = (Guid)zones[k][7];
                            zoneArray[k].ZoneType = (int)zones[k][8];
                            zoneArray[k].TextType = (int)zones[k][9];
                            zoneArray[k].ReadInDir = (int)zones[k][10];
                            zoneArray[k].BarCodeType = (int)zones[k][12];
                            zoneArray[k].HandWritingStyle = (int)zones[k][13];
                        }

                        pageArray[j].Zones = zoneArray;
                    }
                    captureTemplate.PageTemplates = pageArray;

                    captureTemplates[templateCount++] = captureTemplate;
                }
            }

            return captureTemplates;
        }

        /// <summary>
        /// Add or Update the current template.
        /// </summary>
        public Guid Set(DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate template)
        {
            // The permission check runs before the transaction opens, so a user without the right
            // causes no database work.
            this.TestFA();

            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                if (template.TemplateID == Guid.Empty)
                    this.add(template);
                else
                    this.update(template);
                // Complete is reached only when add or update returns without throwing. If either
                // throws, the scope is disposed without Complete and its work is rolled back.
                scope.Complete();

                return this.ObjectID;
            }
        }

        /// <summary>
        /// Throws OALSafeException when the user's effective system permissions lack
        /// HasDocumentCaptureTemplate.
        /// </summary>
        private void TestFA()
        {
            if (!this.DB.User.UsersEffectiveFAPermissions.SysFaPermissions.HasDocumentCaptureTemplate)
            {
                throw new OALSafeException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("NoCaptureTemplateFAPermissions"));
            }
        }

        /// <summary>
        /// Display names must be unique within one document type. The lookup matches type and name
        /// together, so the same name under a different type is allowed.
        /// </summary>
        private bool isDuplicateName(string name, Guid typeId, EditMode mode)
        {
            // First, check if any other records have the same windows name, whether as Add or Edit.
            Guid theID = this.GetID(typedDS.FTBCaptureTemplates, typedDS.FTBCaptureTemplates.ItemIDColumn,
                new DataColumn[] { typedDS.FTBCaptureTemplates.TypeIDColumn, typedDS.FTBCaptureTemplates.DisplayNameColumn },
                new string[] { this.FormatLiteral(typeId), this.FormatLiteral(name) });
            if (theID == Guid.Empty)
                return false;

            // if this is a new template, then there is a conflict.
            if (mode == EditMode.Add)
                return true;

            // If this is an editing template, then check whether conflict exists:
            // it is not a conflict if it is the record being edited.
            if (theID != this.ObjectID)
                return true;

            // Reached only in Edit mode when the matching row is the template being edited, for
            // example when it is saved with its name unchanged.
            return false;
        }

        /// <summary>
        /// Stages the template row, page rows and zone rows in the dataset and inserts all three
        /// tables in one call. Parent tables come first in the array, ahead of the page and zone
        /// rows that refer to them.
        /// </summary>
        private void add(DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate captureTemplate)
        {
            // The check runs before any ID is generated, so a duplicate name leaves both this
            // instance and the contract unchanged.
            if (isDuplicateName(captureTemplate.DisplayName, captureTemplate.TypeID, EditMode.Add))
                throw new OALException(String.Format(rsMgr.GetText("DuplicateName"), captureTemplate.DisplayName,
                    rsMgr.GetText("CaptureTemplateObject")), "2");

            // The new ID is written back into the contract so that the page rows below refer to it
            // and the caller can see it.
            this.ObjectID = System.Guid.NewGuid();
            captureTemplate.TemplateID = (Guid)this.ObjectID;
            this.ObjectName = captureTemplate.DisplayName;
            this.ObjectDescription = captureTemplate.Description;

            // Clears every table so that rows staged by earlier calls on this instance are not
            // inserted again.
            this.typedDS.Clear();
            ObjectAccessLayer.CaptureTemplateDS.FTBCaptureTemplatesRow row = typedDS.FTBCaptureTemplates.NewFTBCaptureTemplatesRow();
            row.ItemArray = new object[] { this.ObjectID, captureTemplate.TypeID, this.ObjectName, captureTemplate.Description };
            typedDS.FTBCaptureTemplates.AddFTBCaptureTemplatesRow(row);

            if (captureTemplate.PageTemplates != null && captureTemplate.PageTemplates.Length > 0)
            {
                Guid pageTemplateID;

                foreach (DORLERIA.FortisBlue.Server.DataContracts.PageTemplate pageTemplate in captureTemplate.PageTemplates)
                {
                    // Each page gets a fresh ID, which its zones then use as their parent key.
                    pageTemplateID = System.Guid.NewGuid();
                    typedDS.FTBCaptureTemplatePages.AddFTBCaptureTemplatePagesRow(pageTemplateID,
                        captureTemplate.TemplateID, pageTemplate.PageNumber);
                    if (pageTemplate.Zones != null && pageTemplate.Zones.Length > 0)
                    {
                        foreach (DORLERIA.FortisBlue.Server.DataContracts.Zone zone in pageTemplate.Zones)
                        {
                            // The twelfth value is always (short)0. It fills the zone column at
                            // position 11, which the read methods skip.
                            typedDS.FTBCaptureTemplateZones.AddFTBCaptureTemplateZonesRow(System.Guid.NewGuid(),
                                pageTemplateID, zone.SequenceNumber, zone.XPos, zone.YPos, zone.Width, zone.Height,
                                zone.FieldID, zone.ZoneType, zone.TextType, zone.ReadInDir, (short)0, zone.BarCodeType, zone.HandWritingStyle);
                        }
                    }
                }
            }
            // Only the first returned count is checked. It must equal 1, the single template row
            // staged above; otherwise an OALException is thrown and Set never completes its scope.
            int[] result = this.InsertDataTableRecords(new DataTable[] { typedDS.FTBCaptureTemplates, typedDS.FTBCaptureTemplatePages, typedDS.FTBCaptureTemplateZones });

            if (result[0] != 1)
                throw new OALException(rsMgr.GetText("InsertTemplate"));
        }

        /// <summary>
        /// Update the current template in the database.
        /// </summary>
        private void update(DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate captureTemplate)
        {
            if (isDuplicateName(captureTemplate.DisplayName, captureTemplate.TypeID, EditMode.Edit))
                throw new OALException(String.Format(rsMgr.GetText("DuplicateName"), captureTemplate.DisplayName,
                    rsMgr.GetText("CaptureTemplateObject")), "2");

            // Rebuilds a baseline row from this instance's loaded values and accepts it. The edits
            // below then mark the row as modified, with this instance's values as the originals.
            this.typedDS.FTBCaptureTemplates.Clear();

            ObjectAccessLayer.CaptureTemplateDS.FTBCaptureTemplatesRow row = typedDS.FTBCaptureTemplates.NewFTBCaptureTemplatesRow();
            row.ItemArray = new object[] { this.ObjectID, this.typeID, this.ObjectName, this.ObjectDescription };
            typedDS.FTBCaptureTemplates.AddFTBCaptureTemplatesRow(row);
            typedDS.FTBCaptureTemplates.AcceptChanges();

            // Collects only the columns whose values differ. For example, changing just the
            // description gives a one-column update keyed on ItemID.
            System.Collections.ArrayList columnsToUpdate = new System.Collections.ArrayList();
            if (this.ObjectName != captureTemplate.DisplayName)
            {
                columnsToUpdate.Add(typedDS.FTBCaptureTemplates.DisplayNameColumn);
                typedDS.FTBCaptureTemplates[0].DisplayName = captureTemplate.DisplayName;
            }

            if (this.ObjectDescription != captureTemplate.Description)
            {
                columnsToUpdate.Add(typedDS.FTBCaptureTemplates.DescriptionColumn);
                typedDS.FTBCaptureTemplates[0].Description = captureTemplate.Description;
            }

            if (this.typeID != captureTemplate.TypeID)
            {
                columnsToUpdate.Add(typedDS.FTBCaptureTemplates.TypeIDColumn);
                typedDS.FTBCaptureTemplates[0].TypeID = captureTemplate.TypeID;
            }

            DataColumn[] columns = (DataColumn[])columnsToUpdate.ToArray(typeof(DataColumn));

            this.UpdateDataTableRecords(new DataTable[] { typedDS.FTBCaptureTemplates }, new string[] { typedDS.FTBCaptureTemplates.TableName },
                columns, new DataColumn[] { typedDS.FTBCaptureTemplates.ItemIDColumn });

            // Zones are deleted before pages, one page at a time, because zone rows point at page
            // IDs.
            object[][] deleteTemp = GetRows(typedDS.FTBCaptureTemplatePages, null,
                    typedDS.FTBCaptureTemplatePages.CaptureTemplateIDColumn, FormatLiteral(this.ObjectID));

            for (int i = 0; i < deleteTemp.GetLength(0); i++)
                this.DeleteDataTableRecords(new string[] { typedDS.FTBCaptureTemplateZones.TableName },
                    new string[] { typedDS.FTBCaptureTemplateZones.TemplatePageIDColumn.ColumnName },
                    new string[] { FormatLiteral((Guid)deleteTemp[i][0]) });
            // The local zone and page tables are cleared so that only the new rows are staged for
            // insert.
            typedDS.FTBCaptureTemplateZones.Clear();
            this.DeleteDataTableRecords(new string[] { typedDS.FTBCaptureTemplatePages.TableName },
                new string[] { typedDS.FTBCaptureTemplatePages.CaptureTemplateIDColumn.ColumnName },
                new string[] { FormatLiteral(this.ObjectID) });
            typedDS.FTBCaptureTemplatePages.Clear();

            if (captureTemplate.PageTemplates != null && captureTemplate.PageTemplates.Length > 0)
            {
                Guid pageTemplateID;

                foreach (DORLERIA.FortisBlue.Server.DataContracts.PageTemplate pageTemplate in captureTemplate.PageTemplates)
                {
                    pageTemplateID = System.Guid.NewGuid();
                    typedDS.FTBCaptureTemplatePages.AddFTBCaptureTemplatePagesRow(pageTemplateID,
                        captureTemplate.TemplateID, pageTemplate.PageNumber);

                    // An empty Zones array just adds no rows; only a null array needs to be
                    // skipped.
                    if (pageTemplate.Zones == null)
                        continue;

                    foreach (DORLERIA.FortisBlue.Server.DataContracts.Zone zone in pageTemplate.Zones)
                    {
                        typedDS.FTBCaptureTemplateZones.AddFTBCaptureTemplateZonesRow(System.Guid.NewGuid(),
                            pageTemplateID, zone.SequenceNumber, zone.XPos, zone.YPos, zone.Width, zone.Height,
                            zone.FieldID, zone.ZoneType, zone.TextType, zone.ReadInDir, (short)0, zone.BarCodeType, zone.HandWritingStyle);
                    }

                }
            }
            // The template table is included in this call. Its row was accepted and then edited
            // above. The returned counts are not checked here, unlike in add.
            this.InsertDataTableRecords(new DataTable[] { typedDS.FTBCaptureTemplates, typedDS.FTBCaptureTemplatePages, typedDS.FTBCaptureTemplateZones });
        }

        /// <summary>
        /// Deletes from child to parent: the zones of each page, then the pages, then the template
        /// row, all inside one transaction. templateID is used directly and need not match this
        /// instance's ObjectID.
        /// </summary>
        public void Delete(Guid templateID)
        {
            this.TestFA();

            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                object[][] pageTemplates = GetRows(typedDS.FTBCaptureTemplatePages, null,
                        typedDS.FTBCaptureTemplatePages.CaptureTemplateIDColumn, FormatLiteral(templateID));

                for (int i = 0; i < pageTemplates.GetLength(0); i++)
                    this.DeleteDataTableRecords(new string[] { typedDS.FTBCaptureTemplateZones.TableName },
                        new string[] { typedDS.FTBCaptureTemplateZones.TemplatePageIDColumn.ColumnName },
                        new string[] { FormatLiteral((Guid)pageTemplates[i][0]) });

                typedDS.FTBCaptureTemplateZones.Clear();

                this.DeleteDataTableRecords(new string[] { typedDS.FTBCaptureTemplatePages.TableName },
                    new string[] { typedDS.FTBCaptureTemplatePages.CaptureTemplateIDColumn.ColumnName },
                    new string[] { FormatLiteral(templateID) });

                this.DeleteDataTableRecords(new string[] { typedDS.FTBCaptureTemplates.TableName },
                    new string[] { typedDS.FTBCaptureTemplates.ItemIDColumn.ColumnName },
                    new string[] { FormatLiteral(templateID) });

                // Without this call, disposing the scope rolls back all three deletes.
                scope.Complete();
            }
        }
    }
}
