/*
 * Provides the shared behaviour of folder and inbox containers that are stored as rows of one
 * container table. It reads their attribute bits and inherited archive storage, builds
 * data-contract snapshots, and creates, updates, closes, deletes, undeletes and purges them. Each
 * instance keeps one container's row values in fields and uses typedDS.FTBContainer as a working
 * table: write methods clear it, add one row built from the fields and the request, and pass it to
 * the base class's insert, update or delete helpers. Code branches on Folder, Inboxes and Process
 * to pick factories, audit events and message texts. Update and PurgeContainer remove the object
 * from its factory cache afterwards so later lookups reload it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using DORLERIA.Fortis.OAL;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Server.DataContracts;
using Container = DORLERIA.FortisBlue.Server.DataContracts.Container;
using Inbox = DORLERIA.FortisBlue.Server.DataContracts.Inbox;
using ObjectTypes = DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes;
using ResourceMgr = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Abstract base that maps one container's fields to and from the FTBContainer table; each
    /// concrete class supplies the list-building step through getList and may override the child
    /// delete hook.
    /// </summary>
    public abstract class ContainerBase : TypedObjectBase
    {
        /// <summary>
        /// Typed dataset shared with the base class; its FTBContainer table is cleared and refilled
        /// with a single row by Update, UpdateContainerBase and CreateContainer, so no method may
        /// rely on rows left by an earlier call.
        /// </summary>
        protected ContainerDS typedDS;

        // Fields
        protected Guid parentID;
        /// <summary>
        /// Bit set kept in the Attributes column: 1 project folder, 2 closed, 4 inherit ACL, 8
        /// transfer data (counted only with bit 1), 16 written by SetLegalHold, 32 default inbox
        /// path, and 0x40, which SetContainerAttribBits sets when 32 is not.
        /// </summary>
        protected int containerAttributes;
        /// <summary>
        /// Location text as given by the caller, kept next to storageID and set to "" when the
        /// container inherits its storage from its parent.
        /// </summary>
        protected string initialstorageLocation;
        /// <summary>
        /// When true, CreateContainer keys the new row with ContainerProperties.ContainerID instead
        /// of a freshly generated GUID.
        /// </summary>
        protected bool useOldContainerID;
        /// <summary>
        /// Global variable linked to this container, copied to and from the row's GlobalVariableID
        /// column.
        /// </summary>
        protected Guid globalVariableID;
        /// <summary>
        /// Full-text index file details gathered during PurgeContainer from this container's
        /// documents and from child containers' own lists; null until a purge runs.
        /// </summary>
        protected List<FullTextIndexFileInfo> _fullTextFilesInfoCollection;
        protected List<Guid> _fullTextTypeFileInfo;
        /// <summary>
        /// Mirrors the ActiveProcess column; Update copies the contract's value into it before
        /// writing the row.
        /// </summary>
        protected bool activeProcess;

        /// <summary>
        /// Each subclass turns the viewable child-container table and the query table into entries
        /// on containerInfo; the query table is null for inbox contracts or when no queries came
        /// back.
        /// </summary>
        protected abstract void getList(DataTable dt, DataTable querydt, Container containerInfo);

        /// <summary>
        /// Cached sum of documents, queries and live child containers; -1 means not counted yet,
        /// and GetItemCount fills it once per object.
        /// </summary>
        protected int itemCount = -1;

        // Methods
        protected ContainerBase(Database db, ContainerDS containerDS) : base(db, containerDS)
        {
            // Keeps a typed reference to the same dataset handed to the base, so container columns
            // can be named without casts.
            typedDS = containerDS;
        }

        /// <summary>
        /// Resolves a container of the same kind as this one. The runtime type is compared exactly
        /// with Folder, so every other type, including any subclass of Folder, is loaded through
        /// the inbox factory.
        /// </summary>
        private ContainerBase GetObjectFromFactory(Database db, Guid id)
        {
            if (GetType() == System.Type.GetType("DORLERIA.Fortis.OAL.Internal.Folder"))
            {
                return DORLERIA.Fortis.OAL.Internal.FolderFactory.GetFactory().GetFolder(db, id);
            }
            else
            {
                return DORLERIA.Fortis.OAL.Internal.InboxFactory.GetFactory().GetInbox(db, id);
            }
        }

        // Properties
        internal Guid ParentFolderID
        {
            get
            {
                return this.parentID;
            }
        }

        /// <summary>
        /// Loads the parent through the factory that matches this object's kind. A top-level
        /// container (empty parentID), or a type that is neither Folder nor Inboxes, yields null,
        /// and callers such as TestUniquenessAndCleanName receive that null as is.
        /// </summary>
        internal ContainerBase ParentFolder
        {
            get
            {
                if (parentID != Guid.Empty)
                {
                    if (this is DORLERIA.Fortis.OAL.Internal.Folder)
                    {
                        return DORLERIA.Fortis.OAL.Internal.FolderFactory.GetFactory().GetFolder(DB, parentID);
                    }
                    else if (this is DORLERIA.Fortis.OAL.Internal.Inboxes)
                    {
                        return DORLERIA.Fortis.OAL.Internal.InboxFactory.GetFactory().GetInbox(DB, parentID);
                    }
                    return null;
                }
                return null;
            }
        }

        public Guid ArchivalStorageID
        {
            get
            {
                // Effective storage for this container: either its own, or one found by walking up
                // the folder chain through cached folder objects; see getArchivalStorageID.
                return this.getArchivalStorageID();
            }
        }

        public string ArchivalPath
        {
            get
            {
                return this.getArchivalPath();
            }
        }

        public Guid UnCachedArchivalStorageID
        {
            get
            {
                // Same walk as ArchivalStorageID, but each parent is built fresh instead of taken
                // from the folder factory, so a storage change that has not reached the cache is
                // still seen.
                return this.getArchivalStorageID(false);
            }
        }

        public bool IsProjectFolder
        {
            get
            {
                // Bits are tested on containerAttributes; for example, 13 (1+4+8) reports project
                // folder, inherited ACL and transfer data, but not closed.
                return (this.containerAttributes & 1) == 1;
            }
        }

        public bool IsClosed
        {
            get
            {
                return (this.containerAttributes & 2) == 2;
            }
        }

        public bool InheritACL
        {
            get
            {
                return (this.containerAttributes & 4) == 4;
            }
        }

        public bool TransferData
        {
            get
            {
                // Bit 8 counts only on a project folder: attributes of 8 alone give false, while 9
                // gives true.
                return this.IsProjectFolder && ((this.containerAttributes & 8) == 8);
            }
        }

        public bool OnLegalHold
        {
            // Always false, whatever bit 16 holds. SetContainerAttribBits reads this value, so the
            // words it builds leave bit 16 clear, and GetContainer reports false.
            get { return false; }
        }

        public string InitialStorageLocation
        {
            get
            {
                return this.initialstorageLocation;
            }
        }

        public Guid GlobalVariableID
        {
            get
            {
                return this.globalVariableID;
            }
        }

        public bool IsDefaultInboxPath
        {
            get
            {
                // Bit 32 is set by SetContainerAttribBits when the properties ask for the default
                // inbox path.
                return (this.containerAttributes & 32) == 32;
            }
        }

        public bool ActiveProcess
        {
            get
            {
                return this.activeProcess;
            }
        }

        /// <summary>
        /// Containers without a type pass this test. Otherwise the caller must hold View on the
        /// type as well, and every read method here checks this together with HasPermission(View).
        /// </summary>
        public bool TestTypeViewPermission()
        {
            if (FortisTYPE == null)
            {
                return true;
            }
            else
            {
                return FortisTYPE.HasPermission(ACL.Permission.View);
            }
        }

        // Methods
        private Guid getArchivalStorageID()
        {
            // A container with its own storage returns it. A top-level container returns its
            // storageID even when that is Guid.Empty. Only child containers without storage look
            // further up.
            if (this.storageID != Guid.Empty || this.parentID == Guid.Empty)
            {
                return this.storageID;
            }
            // For a folder, the parent's ArchivalStorageID recurses upward: C (no storage) under B
            // (no storage) under A (storage S) returns S after two factory lookups.
            if (GetType() == System.Type.GetType("DORLERIA.Fortis.OAL.Internal.Folder"))
            {
                DORLERIA.Fortis.OAL.Internal.Folder folder = DORLERIA.Fortis.OAL.Internal.FolderFactory.GetFactory().GetFolder(this.DB, this.parentID);
                return folder.ArchivalStorageID;
            }
            else if (GetType() == System.Type.GetType("DORLERIA.Fortis.OAL.Internal.Inboxes"))
            {
                // Inbox children without their own storage do not inherit; both remaining branches
                // give Guid.Empty.
                return Guid.Empty;
            }
            else
            {
                return Guid.Empty;
            }
        }

        private Guid getArchivalStorageID(bool cached)
        {
            // cached=true just delegates to the method above, so only the false path differs from
            // it.
            if (cached)
            {
                return getArchivalStorageID();
            }

            if (this.storageID != Guid.Empty || this.parentID == Guid.Empty)
            {
                return this.storageID;
            }
            if (GetType() == System.Type.GetType("DORLERIA.Fortis.OAL.Internal.Folder"))
            {
                // new Folder reads the parent directly instead of asking the factory, and the
                // recursion continues through UnCachedArchivalStorageID, so no level of the chain
                // is served from the cache.
                var folder = new DORLERIA.Fortis.OAL.Internal.Folder(this.DB, this.parentID);
                return folder.UnCachedArchivalStorageID;
            }
            else if (GetType() == System.Type.GetType("DORLERIA.Fortis.OAL.Internal.Inboxes"))
            {
                return Guid.Empty;
            }
            else
            {
                return Guid.Empty;
            }
        }

        private string getArchivalPath()
        {
            // Resolves the effective storage, possibly inherited, and returns its path; what
            // Storage gives for Guid.Empty is decided by that class.
            return new Storage(this.DB, this.ArchivalStorageID).Path;
        }

        /// <summary>
        /// Copies this container's common values into a data contract. singleContainer adds the
        /// costlier storage path, inheritance flag and item count, which GetContainerList skips by
        /// passing false.
        /// </summary>
        protected void setContainerInfo(Container containerInfo, bool singleContainer)
        {
            containerInfo.ID = base.ID;
            containerInfo.Name = base.Name;
            containerInfo.DateCreated = base.DateCreated;
            containerInfo.DateModified = base.DateModified;
            containerInfo.DateDeleted = base.DateDeleted;
            containerInfo.Description = base.Description;
            containerInfo.MarkedAsDeleted = base.MarkedAsDeleted;
            containerInfo.Closed = (this.containerAttributes & 2) == 2;
            try
            {
                containerInfo.Location = GetPath();

            }
            catch // archives are not set on all folders this is a faster than checking
            {
                containerInfo.Location = "";
            }

            // Stores the current user's effective permissions, worked out from Permissions.
            containerInfo.UsersEffPerms = GetUsersPermissions(Permissions);

            containerInfo.SecurityPolicyID = base.ACL_ID;
            containerInfo.SecurityPolicyName = base.ACLName;
            if (singleContainer)
            {
                containerInfo.StorageLocation = ArchivalPath;
                // Inherited means this row has no storage of its own but does have a parent, the
                // same case in which getArchivalStorageID looks upward.
                containerInfo.StorageLocationIsInherited = ((this.storageID == Guid.Empty && this.parentID != Guid.Empty));
                // On first use GetItemCount runs three count queries; it then caches the total in
                // the object and the factory.
                containerInfo.ItemCount = this.GetItemCount();
            }
            containerInfo.Timestamp = (byte[])base.Timestamp;
            containerInfo.ActiveProcess = ActiveProcess;
        }


        /// <summary>
        /// Fills containerInfo for this container and its viewable children, but only when the
        /// caller has View on both the container and its type; otherwise containerInfo is left
        /// untouched.
        /// </summary>
        public void GetContainerList(Container containerInfo)
        {
            if (this.HasPermission(ACL.Permission.View) && TestTypeViewPermission())
            {
                this.setContainerInfo(containerInfo, false);
                // Child rows are keyed by both ContainerID and ParentID, the key columns passed to
                // GetViewableRecords.
                DataColumn[] subKeyCols = new DataColumn[] { this.typedDS.FTBContainer.ContainerIDColumn, this.typedDS.FTBContainer.ParentIDColumn };
                // Passes MarkedAsDeletedColumn and orders the rows by the Name column; filtering
                // to viewable rows happens inside the base call.
                DataSet records = base.GetViewableRecords(this.typedDS.FTBContainer.TableName, this.typedDS.FTBContainer.TableName, subKeyCols, null, null, this.typedDS.FTBContainer.MarkedAsDeletedColumn, this.typedDS.FTBContainer.NameColumn.ColumnName);
                QueryDS queryDS = new QueryDS();
                DataSet queries = null;
                // Inbox contracts never get queries, so getList receives a null query table for
                // them.
                if (containerInfo.GetType() != typeof(Inbox))
                {
                    Query query = new Query(DB);
                    queries = query.GetAllQueries();
                }
                // Subclass list building runs only when the container table came back; a missing
                // query table is passed on as null rather than stopping the call.
                if ((records != null) && (records.Tables.Count > 0) && records.Tables.Contains(this.typedDS.FTBContainer.TableName))
                {
                    DataTable queriesInfoTable = null;
                    if ((queries != null) && (queries.Tables.Count > 0) && queries.Tables.Contains(queryDS.FTBQuery.TableName))
                    {
                        queriesInfoTable = queries.Tables[queryDS.FTBQuery.TableName];
                    }
                    this.getList(records.Tables[this.typedDS.FTBContainer.TableName], queriesInfoTable, containerInfo);
                }
            }
        } // End Method GetContainerList

        /// <summary>
        /// Throws a localized OALSafeException when the caller lacks Modify on this container.
        /// </summary>
        private void testDataModify()
        {
            if (!this.HasPermission(ACL.Permission.Modify))
            {
                // NoModifyPerm {0} does not have Modify permission for this object.
                throw new OALSafeException(rsMgr.GetText("NoModifyPerm"));
            }
        }

        /// <summary>
        /// Same shape as testDataModify but requires Manage; Update calls it before any other work.
        /// </summary>
        private void testManage()
        {
            if (!this.HasPermission(ACL.Permission.Manage))
            {
                // NoModifyPerm {0} does not have Modify permission for this object.
                throw new OALSafeException(rsMgr.GetText("NoModifyPerm"));
            }
        }

        /// <summary>
        /// Applies an edited Container contract. It checks Manage and the timestamp, rebuilds the
        /// row from the fields and records each changed value for auditing. It then writes only the
        /// changed columns inside a transaction and drops the object from its factory cache.
        /// </summary>
        public void Update(Container container)
        {
            this.testManage();
            // Optimistic concurrency: the contract's timestamp must equal the current one, or the
            // update is refused with a folder or inbox message chosen by the contract's type.
            if ((Rowver)container.Timestamp != this.GetTimestamp())
            {
                // Folder is not current (has changed since retrieved) - do not commit changes.
                if (container is DORLERIA.FortisBlue.Server.DataContracts.Folder)
                    throw new OALSafeException(string.Format(rsMgr.GetText("FolderNotCurrent"), Name));
                throw new OALSafeException(string.Format(rsMgr.GetText("InboxNotCurrent"), Name));
            }
            if (container.StorageLocationIsInherited == false)
            {
                if (container is DORLERIA.FortisBlue.Server.DataContracts.Folder || container is Inbox)
                {
                    try
                    {
                        // Path.GetFullPath throws on a malformed or null path; that exception
                        // becomes the localized InvalidPath error before anything is written.
                        System.IO.Path.GetFullPath(container.StorageLocation);
                    }
                    catch (Exception)
                    {
                        throw new OALSafeException(rsMgr.GetText("InvalidPath"));
                    }
                }
            }
            // Clears the table and adds one row from the in-memory fields, so the table mirrors
            // the stored record before edits are applied.
            this.typedDS.FTBContainer.Clear();
            ContainerDS.FTBContainerRow row = this.typedDS.FTBContainer.AddFTBContainerRow(this.ObjectID, this.TypeID, this.parentID, this.OwnerID, this.containerAttributes, this.markedAsDeleted, this.ObjectName, (byte[])this.ObjectTimestamp, this.initialstorageLocation, this.storageID, this.DateCreated, this.DateModified, this.dateDeleted, this.Description, this.globalVariableID, System.Guid.Empty, this.activeProcess);
            // Live containers store NULL rather than a date in DateDeleted.
            if (!this.markedAsDeleted)
            {
                row[this.typedDS.FTBContainer.DateDeletedColumn.Ordinal] = DBNull.Value;
            }
            // AcceptChanges marks the rebuilt row as unchanged, so only the assignments below
            // count as edits and the row's original values stay those of the stored record.
            this.typedDS.AcceptChanges();
            ArrayList attNames = new ArrayList();
            // DateModified is added to attNames on every call, so cols always has at least that
            // column on this path.
            row.DateModified = DateTime.UtcNow;
            attNames.Add(this.typedDS.FTBContainer.DateModifiedColumn);
            ArrayList attributes = new ArrayList();
            ArrayList attributeValues = new ArrayList();
            ArrayList attributePreviousValues = new ArrayList();

            string prevName, newName;
            bool updateName;
            // A name change needs a non-empty new name. The new name goes through GetVariableName
            // and, unless it already names this same object, is made unique among the parent's
            // children.
            if (row.Name != container.Name && container.Name != null && container.Name != "")
            {
                prevName = row.Name;
                newName = GetVariableName(container.Name, parentID);
                if (!IsSameObject(ParentFolder, newName, container.ID))
                {
                    newName = TestUniquenessAndCleanName((ObjectBase)ParentFolder, newName, false);
                }
                row.Name = newName;
                attNames.Add(typedDS.FTBContainer.NameColumn);
                // A container marked as deleted gets its row renamed but no ResetName call; the
                // delete path removes a container's name entry with RemoveName.
                updateName = (markedAsDeleted ? false : true);
                attributes.Add(rsMgr.GetText("Name"));
                attributeValues.Add(newName);
                attributePreviousValues.Add(prevName);
            }
            else
            {
                updateName = false;
            }
            string prevDescription;
            if (row.Description != container.Description)
            {
                // A NULL description is audited as "" for the previous value.
                prevDescription = ((row.IsDescriptionNull()) ? "" : row.Description);
                row.Description = container.Description;
                attNames.Add(typedDS.FTBContainer.DescriptionColumn);
                attributes.Add(rsMgr.GetText("Description"));
                attributeValues.Add(row.Description);
                attributePreviousValues.Add(prevDescription);
            }
            // ActiveProcess is copied into the field as well as the row, so the in-memory object
            // shows the new value before the write.
            if (row.ActiveProcess != container.ActiveProcess)
            {
                bool prevActiveProcess = row.ActiveProcess;
                attNames.Add(this.typedDS.FTBContainer.ActiveProcessColumn);
                activeProcess = container.ActiveProcess;
                row.ActiveProcess = activeProcess;
                attributes.Add(rsMgr.GetText("ActiveProcess"));
                attributeValues.Add(row.ActiveProcess.ToString());
                attributePreviousValues.Add(prevActiveProcess.ToString());
            }

            // With an explicit location, the storage ID is recomputed; only when it differs are
            // StorageID and InitialStorageLocation written and audited.
            if (container.StorageLocationIsInherited == false)
            {
                Guid prevStorageId = storageID;

                // storageID changes in memory here, before the transaction opens.
                storageID = getStorageIDForLocation(container.StorageLocation, this.storageID);
                if (prevStorageId != this.storageID)
                {
                    row.StorageID = storageID;
                    var oldInitial = initialstorageLocation;
                    this.initialstorageLocation = row.InitialStorageLocation = container.StorageLocation;
                    attNames.Add(typedDS.FTBContainer.StorageIDColumn);
                    attNames.Add(this.typedDS.FTBContainer.InitialStorageLocationColumn);
                    attributes.Add(rsMgr.GetText("ArchiveLocation"));
                    attributeValues.Add(this.initialstorageLocation);
                    attributePreviousValues.Add(oldInitial);
                }
            }
            else
            {
                // Switching to inherited storage resets a container that had its own storage to
                // Guid.Empty and "", so getArchivalStorageID walks to the parent; a container that
                // already inherits writes nothing.
                if (this.storageID != Guid.Empty)
                {
                    storageID = Guid.Empty;
                    var oldInitial = initialstorageLocation;
                    this.initialstorageLocation = "";
                    row.StorageID = Guid.Empty;
                    row.InitialStorageLocation = "";
                    attNames.Add(typedDS.FTBContainer.StorageIDColumn);
                    attNames.Add(this.typedDS.FTBContainer.InitialStorageLocationColumn);
                    attributes.Add(rsMgr.GetText("ArchiveLocation"));
                    attributeValues.Add(this.initialstorageLocation);
                    attributePreviousValues.Add(oldInitial);
                }
            }
            DataColumn[] cols = convertArrayList(attNames);

            // The scope is disposed in finally; if an exception stops the code before Complete,
            // disposing rolls back the row write, the rename and the policy change.
            TransactionScope scope = new TransactionScope(scopeOption, options);
            try
            {
                int[] num;
                if (cols != null && cols.Length > 0)
                {
                    // Matches rows on ContainerID plus Timestamp, so a row changed by someone else
                    // since the check above is not updated and the count test below fails.
                    num =
                        UpdateDataTableRecords(new DataTable[] { typedDS.FTBContainer },
                            new string[] { typedDS.FTBContainer.TableName }, cols,
                            new DataColumn[]
                            {typedDS.FTBContainer.ContainerIDColumn, typedDS.FTBContainer.TimestampColumn});
                    // Exactly one result must come back; anything else throws a folder or inbox
                    // update error, and the scope rolls back.
                    if (num.Length != 1)
                    {
                        if (container is DORLERIA.FortisBlue.Server.DataContracts.Folder)
                        {
                            throw new OALSafeException(string.Format(rsMgr.GetText("FolderUpdateError"), Name));
                        }
                        throw new OALSafeException(string.Format(rsMgr.GetText("InboxUpdateError"), Name));
                    }
                }
                else
                {
                    throw new OALException(rsMgr.GetText("NoDateModifiedColumn"));
                }

                // The name entry and the timestamp are refreshed inside the same transaction as
                // the row.
                if (updateName)
                {
                    this.ResetName(this.ID, row.Name,
                        (container is DORLERIA.FortisBlue.Server.DataContracts.Folder ? DORLERIAObjectType.Folder : DORLERIAObjectType.Inbox), this.parentID);
                    UpdateTimestamp();
                }


                var policy = container.SecurityPolicyID;
                // UpdateSecurityPolicyID takes the policy by reference and returns true when it
                // changed it; the old ACL name is then audited as the previous value before the
                // cached ACL values are replaced.
                if (UpdateSecurityPolicyID(ref policy))
                {
                    attributes.Add(rsMgr.GetText("SecurityPolicy"));
                    attributeValues.Add(GetACLName(policy));
                    attributePreviousValues.Add(ACLName);
                    ObjectACL = policy;
                    // NOTSETINDICATOR marks the cached ACL name as stale, so it is looked up again
                    // when next needed.
                    ObjectACLName = ObjectBase.NOTSETINDICATOR;
                }
                ObjectName = row.Name;
                auditContainerUpdate(attributes, attributeValues, attributePreviousValues);
                // The audit runs before Complete, so an audit that throws rolls the update back.
                scope.Complete();
            }
            finally
            {
                if (scope != null)
                {
                    scope.Dispose();
                }
            }
            // Cache eviction happens after the transaction ends, so the next factory lookup
            // reloads the committed row.
            if (this.ObjectType == DORLERIAObjectType.Folder)
            {

                FolderFactory.GetFactory().DeleteObjectFromCache(ID);
            }
            else
            {
                InboxFactory.GetFactory().DeleteObjectFromCache(ID);
            }

        } // End Method updateFolder

        /// <summary>
        /// Writes one audit event that lists the changed attribute names with their new and
        /// previous values, in the parallel order Update built them.
        /// </summary>
        private void auditContainerUpdate(ArrayList attributeNames, ArrayList attributeValues, ArrayList attributePreviousValues)
        {
            ObjectTypes type;
            DORLERIA.FortisBlue.Server.DataContracts.AuditEvent audEvent;
            // Process is tested first, so an object that is also a Folder is audited as an index
            // process; anything that is neither Process nor Folder falls to the inbox event.
            if (this is Process)
            {
                type = ObjectTypes.IndexProcess;
                audEvent = DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.UpdateProcess;
            }
            else if (this is Folder)
            {
                type = ObjectTypes.Folder;
                audEvent = DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.FolderUpdate;
            }
            else
            {
                type = ObjectTypes.InBox;
                audEvent = DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.InboxUpdate;
            }
            // Passes the three parallel lists as string arrays, together with the ACL name, the
            // container name and the current path.
            Auditing.AuditEvent(this.DB.User, this.DB, ID, ACLName, type, Name, GetPath(), convertArrayListToStringArray(attributeNames), convertArrayListToStringArray(attributeValues), convertArrayListToStringArray(attributePreviousValues), audEvent, null, true, null);
        } // End Method auditContainerUpdate

        /// <summary>
        /// Returns the names of the types linked to this folder through fvw_FolderTypes, leaving
        /// out types the caller cannot view. Throws when the caller cannot view the container or
        /// its own type.
        /// </summary>
        public virtual string[] GetTypes()
        {
            if (!this.HasPermission(ACL.Permission.View) || !TestTypeViewPermission())
            {
                throw new OALSafeException(rsMgr.GetText("NoViewPerm"));
            }
            DataSet folderTypes = new DataSet("TypeIDs");
            DataColumn[] rtnCols = new DataColumn[] { this.typedDS.fvw_FolderTypes.TypeIDColumn };
            this.GetObjectRecords(folderTypes, this.typedDS.fvw_FolderTypes, null, rtnCols, new DataColumn[] { this.typedDS.fvw_FolderTypes.FolderIDColumn }, new string[] { FormatLiteral(ID) }, true);
            // Check View permission on each type
            List<DataRow> rowsToDelete = new List<DataRow>();
            FortisType type;
            // Column 0 is the only column requested, the type ID, so each row yields one type to
            // check.
            foreach (DataRow row in folderTypes.Tables[0].Rows)
            {
                type = DORLERIA.Fortis.OAL.TypeFactory.GetFactory().GetType(DB, (Guid)row[0]);
                if (!type.HasPermission(ACL.Permission.View))
                {
                    rowsToDelete.Add(row);
                }
            }
            // Rows are removed after the scan because removing from a DataRowCollection while a
            // foreach is enumerating it throws.
            foreach (DataRow rowdel in rowsToDelete)
            {
                folderTypes.Tables[0].Rows.Remove(rowdel);
            }
            return new FortisType(DB).GetOrderedViewableNames(folderTypes.Tables[0].Rows, 0);
        } // End Method GetTypes

        /// <summary>
        /// Returns all documents of this container grouped into result types and audits the
        /// display; returns null when the caller lacks View on the container or its type.
        /// </summary>
        public virtual ContainerResults GetContainerDocuments()
        {
            if (this.HasPermission(ACL.Permission.View) && TestTypeViewPermission())
            {
                ContainerResults containerResults;
                Document document = new Document(DB);
                // The result class follows the database kind, not this object's class.
                if (DB.IsInboxDatabase)
                {
                    containerResults = new InboxResults();
                }
                else
                {
                    containerResults = new FolderResults();
                }
                containerResults.ID = ID;
                containerResults.Name = Name;
                containerResults.ResultTypes = document.GetContainerDocuments(ObjectID);
                // This overload audits a folder display even for an inbox database.
                AuditDBEvent(ObjectTypes.Folder, GetPath(), FortisBlue.Server.DataContracts.AuditEvent.DisplayFolder);
                return containerResults;
            }
            return null;
        } // End Method GetContainerDocuments

        /// <summary>
        /// Paged variant: passes the type filter, sort field, row range, version options and count
        /// request to Document. It reads inside a ReadCommitted scope and audits an inbox or folder
        /// display according to the database kind.
        /// </summary>
        public virtual ContainerResults GetContainerDocuments(string typeNameOrID, string sortField, int startRow, int endRow, bool allVersions, bool useSpecialVersionSort, bool getCount, out long count)
        {
            if (this.HasPermission(ACL.Permission.View) && TestTypeViewPermission())
            {
                ContainerResults containerResults;
                Document document = new Document(DB);
                if (DB.IsInboxDatabase)
                {
                    containerResults = new InboxResults();
                }
                else
                {
                    containerResults = new FolderResults();
                }
                containerResults.ID = ID;
                containerResults.Name = Name;
                // The scope sets ReadCommitted isolation for the document query.
                using (
                    TransactionScope scope = new TransactionScope(scopeOption,
                        new TransactionOptions {IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted}))
                {
                    containerResults.ResultTypes = document.GetContainerDocuments(ObjectID, typeNameOrID, sortField,
                        startRow, endRow, allVersions, useSpecialVersionSort, getCount, out count);
                }
                if (DB.IsInboxDatabase)
                {
                    AuditDBEvent(ObjectTypes.InBox, GetPath(), FortisBlue.Server.DataContracts.AuditEvent.DisplayInbox);
                }
                else
                {
                    AuditDBEvent(ObjectTypes.Folder, GetPath(), FortisBlue.Server.DataContracts.AuditEvent.DisplayFolder);
                }
                return containerResults;
            }
            // The out parameter must be assigned on every path, so a caller without permission
            // gets count 0 and a null result.
            count = 0;
            return null;
        } // End Method GetContainerDocuments

        public virtual DORLERIA.FortisBlue.Server.DataContracts.Query[] GetContainerQueries()
        {
            if (this.HasPermission(ACL.Permission.View) && TestTypeViewPermission())
            {
                Query query = new Query(DB);
                return query.GetContainerQueries(ObjectID);
            }
            else
            {
                // Without permission this returns an empty array rather than null, unlike
                // GetContainerDocuments.
                return new DORLERIA.FortisBlue.Server.DataContracts.Query[0];
            }
        } // End Method GetContainerQueries

        /// <summary>
        /// Builds a new attribute word from the properties instead of editing the current one. For
        /// example, project true, transfer true, close false, inherit true and default inbox path
        /// false give 1|8|4|0x40 = 77.
        /// </summary>
        internal int SetContainerAttribBits(ContainerProperties objContainerProps)
        {
            // Starts at 0 and shadows the field, so the &= ~ lines leave the result as it is and
            // only the |= lines add bits.
            int containerAttributes = 0;
            if (objContainerProps.ProjectContainer)
            {
                containerAttributes |= 1;
                if (objContainerProps.TransferData)
                {
                    containerAttributes |= 8;
                }
                else
                {
                    containerAttributes &= ~8;
                }
            }
            else
            {
                containerAttributes &= ~1;
                containerAttributes &= ~8;
            }
            if (objContainerProps.ContainerClose)
            {
                containerAttributes |= 2;
            }
            else
            {
                containerAttributes &= ~2;
            }
            if (objContainerProps.InheritACL)
            {
                containerAttributes |= 4;
            }
            else
            {
                containerAttributes &= ~4;
            }
            // OnLegalHold always returns false, so this branch leaves bit 16 clear.
            if (this.OnLegalHold)
            {
                containerAttributes |= 16;
            }
            else
            {
                containerAttributes &= ~16;
            }
            if (objContainerProps.DefaultInboxPath)
            {
                containerAttributes |= 32;
            }
            else
            {
                // Not choosing the default inbox path sets 0x40 rather than just leaving 32 off,
                // so exactly one of 32 and 0x40 ends up set.
                containerAttributes |= 0x40;
            }
            return containerAttributes;
        } // End Method SetContainerAttribBits

        /// <summary>
        /// Containers have no server-only system columns.
        /// </summary>
        protected override DataColumn[] ServerSideOnlySystemColumnArray()
        {
            return null;
        }

        /// <summary>
        /// Every system column of a container is read-only.
        /// </summary>
        protected override bool SetSystemColumnReadOnly(string colname)
        {
            return true;
        }

        protected override bool HideSystemColumn(string colname)
        {
            // Only Name, DateCreated, DateModified and Description are shown; every other system
            // column is hidden.
            if (colname == typedDS.FTBContainer.NameColumn.ColumnName || colname == typedDS.FTBContainer.DateCreatedColumn.ColumnName || colname == typedDS.FTBContainer.DateModifiedColumn.ColumnName || colname == typedDS.FTBContainer.NameColumn.ColumnName || colname == typedDS.FTBContainer.DescriptionColumn.ColumnName)
            {
                return false;
            }
            return true;
        }

        internal override DataColumn[] GetSysColumns()
        {
            // Fourteen system columns, in the order GetColumnArray and CreateView use before
            // appending user fields.
            DataColumn[] arrSysFields = new DataColumn[]
            {
                this.typedDS.FTBContainer.ContainerIDColumn, this.typedDS.FTBContainer.TypeIDColumn,
                this.typedDS.FTBContainer.ParentIDColumn, this.typedDS.FTBContainer.OwnerIDColumn,
                this.typedDS.FTBContainer.AttributesColumn, this.typedDS.FTBContainer.InitialStorageLocationColumn,
                this.typedDS.FTBContainer.StorageIDColumn, this.typedDS.FTBContainer.DateCreatedColumn,
                this.typedDS.FTBContainer.DateModifiedColumn, this.typedDS.FTBContainer.DateDeletedColumn,
                this.typedDS.FTBContainer.MarkedAsDeletedColumn, this.typedDS.FTBContainer.TimestampColumn,
                this.typedDS.FTBContainer.NameColumn, this.typedDS.FTBContainer.DescriptionColumn
            };
            return arrSysFields;
        }

        internal override DataColumn GetNameColumn()
        {
            return typedDS.FTBContainer.NameColumn;
        }

        /// <summary>
        /// The object ID column is an ID-typed, unique, non-null column named after ContainerID;
        /// every other column comes from the field's own definition.
        /// </summary>
        protected override DataColumn setupTypeColumn(bool isObjectIDColumn, bool isIdentityColumn, Field field)
        {
            DataColumn dataColumn;
            if (isObjectIDColumn)
            {
                dataColumn = new DataColumn(this.typedDS.FTBContainer.ContainerIDColumn.ColumnName);
                dataColumn.ExtendedProperties.Add("DataType", "ID");
                dataColumn.ExtendedProperties.Add("Unique", true);
                dataColumn.AllowDBNull = false;
            }
            else
            {
                dataColumn = field.SetupDataColumnFromField();
            }
            return dataColumn;
        }

        /// <summary>
        /// Result layout: the 14 system columns, then one column per field on which the user holds
        /// desiredPermission, named by ColumnViewName and captioned with the field Name. For
        /// example, 3 permitted fields give 17 columns.
        /// </summary>
        protected override DataColumn[] GetColumnArray(FortisType type, ACL.Permission desiredPermission)
        {
            DataColumn[] arrSysFields = GetSysColumns();
            ArrayList userFields = type.GetPermittedFields(DB, desiredPermission);
            int indexForUserField;
            DataColumn[] resultColumns = new DataColumn[arrSysFields.Length + userFields.Count];
            int loopCount = 0;
            foreach (DataColumn col in arrSysFields)
            {
                resultColumns[loopCount++] = col;
            }
            for (indexForUserField = 0; indexForUserField < userFields.Count; indexForUserField++)
            {
                Field dmField = (Field)userFields[indexForUserField];
                DataColumn dc = new DataColumn(dmField.ColumnViewName);
                dc.Caption = dmField.Name;
                resultColumns[loopCount++] = dc;
            }
            return resultColumns;
        }

        /// <summary>
        /// Containers report zero instances for every type.
        /// </summary>
        internal override int GetNumberInType(Guid typeID)
        {
            return 0;
        }

        /// <summary>
        /// Builds the per-type table: column 0 is the ContainerID key, followed by one column per
        /// field of the type, so a type with 4 fields gives 5 columns.
        /// </summary>
        internal override void CreateTypeTable(FortisType type)
        {
            ArrayList userFields = type.AllFields;
            DataColumn[] typeFieldColumns = new DataColumn[userFields.Count + 1];
            typeFieldColumns[0] = new DataColumn(this.typedDS.FTBContainer.ContainerIDColumn.ColumnName);
            typeFieldColumns[0].ExtendedProperties["DataType"] = "ID";
            typeFieldColumns[0].ExtendedProperties.Add("Unique", true);
            typeFieldColumns[0].AllowDBNull = false;
            for (int fieldNum = 0; fieldNum < userFields.Count; fieldNum++)
            {
                Field field = (Field)userFields[fieldNum];
                typeFieldColumns[fieldNum + 1] = field.SetupDataColumnFromField();
            }
            this.CreateTable(type.TableName, typeFieldColumns, typeFieldColumns[0]);
            // Offset 1 tells createIndexes that user fields start after the key column.
            this.createIndexes(userFields, typeFieldColumns, 1, type.TableName);
        }

        /// <summary>
        /// Creates the type's view by joining FTBContainer with the type table on ContainerID; the
        /// output is the system columns followed by each field, captioned with its view name.
        /// </summary>
        internal override void CreateView(FortisType type)
        {
            DataColumn[] arrSysFields = GetSysColumns();
            ArrayList userFields = type.AllFields;
            DataColumn[] resultColumns = new DataColumn[arrSysFields.Length + userFields.Count];
            int loopCount = 0;
            foreach (DataColumn col in arrSysFields)
            {
                resultColumns[loopCount++] = col;
            }
            // A DataTable named after the type table describes the columns the view reads from it:
            // the ContainerID join key plus each field's column.
            DataTable SourceTable = new DataTable(type.TableName);
            SourceTable.Columns.Add(this.typedDS.FTBContainer.ContainerIDColumn.ColumnName);
            for (int indexForUserField = 0; indexForUserField < userFields.Count; indexForUserField++)
            {
                Field dmField = (Field)userFields[indexForUserField];
                SourceTable.Columns.Add(dmField.ColumnName);
                resultColumns[loopCount] = SourceTable.Columns[dmField.ColumnName];
                resultColumns[loopCount].Caption = dmField.ColumnViewName;
                loopCount++;
            }
            CreateView(type.ViewName, resultColumns, new DataTable[] { this.typedDS.FTBContainer }, SourceTable, this.typedDS.FTBContainer.ContainerIDColumn, SourceTable.Columns[this.typedDS.FTBContainer.ContainerIDColumn.ColumnName], null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Throws OALException with a set or unset message in two cases: the caller lacks RM Modify
        /// permission on the container's type (when it has one), or lacks Modify on the container
        /// itself.
        /// </summary>
        private void TestLegalHoldPermission(bool onLegalHold)
        {
            bool canSetLegalHold;
            string message;
            if (FortisTYPE != null)
            {
                var currentType = FortisTYPE;
                if (!currentType.HasRMPermission(DB, ACL.Permission.Modify))
                {
                    if (onLegalHold)
                    {
                        message = string.Format(ResourceMgr.GetInstance().GetText("SetLegalHoldTypeError"),
                            currentType.Name);
                    }
                    else
                    {
                        message = string.Format(ResourceMgr.GetInstance().GetText("SetUnLegalHoldTypeError"),
                            currentType.Name);
                    }
                    throw new OALException(message);
                }
            }
            // Any object that is not a Folder is cast to Inboxes, so a different subclass would
            // throw InvalidCastException here.
            if (this is Folder)
            {
                canSetLegalHold = ((Folder)this).HasPermission(ACL.Permission.Modify);
                if (!canSetLegalHold)
                {
                    if (onLegalHold)
                    {
                        message = string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SetLegalHoldFolderError"), this.Name);
                    }
                    else
                    {
                        message = string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("UnSetLegalHoldFolderError"), this.Name);
                    }
                    throw new OALException(message);
                }
            }
            else
            {
                canSetLegalHold = ((Inboxes)this).HasPermission(ACL.Permission.Modify);
                if (!canSetLegalHold)
                {
                    if (onLegalHold)
                    {
                        message = string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("SetLegalHoldInboxError"), this.Name);
                    }
                    else
                    {
                        message = string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("UnSetLegalHoldInboxError"), this.Name);
                    }
                    throw new OALException(message);
                }
            }
        }

        /// <summary>
        /// Checks permissions, changes bit 16 in the in-memory attributes, then writes only the
        /// Attributes column for this container in its own transaction.
        /// </summary>
        public void SetLegalHold(bool onLegalHold)
        {
            // The permission check runs before the bit changes, so a refusal leaves
            // containerAttributes untouched.
            this.TestLegalHoldPermission(onLegalHold);
            if (onLegalHold)
            {
                this.containerAttributes |= 16;
            }
            else
            {
                this.containerAttributes &= ~16;
            }
            using (TransactionScope scope = new TransactionScope(scopeOption, options))
            {
                ContainerDS.FTBContainerDataTable currentFolderTable = this.typedDS.FTBContainer;
                string[] columnNames = new string[] { this.typedDS.FTBContainer.AttributesColumn.ColumnName };
                string[] columnValues = new string[] { base.FormatLiteral(this.containerAttributes) };
                string[] subKeyCols = new string[] { this.typedDS.FTBContainer.ContainerIDColumn.ColumnName };
                // Literal-valued update keyed only by the container ID; no timestamp check applies
                // to this write.
                base.UpdateDataTableRecords(currentFolderTable, columnNames, columnValues, subKeyCols, new string[] { base.FormatLiteral(this.ID) });
                scope.Complete();
            }
        }

        /// <summary>
        /// Inserts a new container row whose parent is this object's ObjectID and returns its ID,
        /// or Guid.Empty when the insert does not affect exactly one row. Throws for a project
        /// container without a type, a missing name, or no Add permission on the chosen type.
        /// </summary>
        internal Guid CreateContainer(ContainerProperties objContainerProps, Guid storageid, Guid containerOwnerID)
        {
            // Make sure a project folder has a defined Type
            if (objContainerProps.ProjectContainer)
            {
                if (objContainerProps.TypeID == Guid.Empty)
                {
                    // ProjFldReqTypeID Project folders require a Type.
                    throw new OALException(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("ProjFldReqTypeID"));
                }
            }
            if (string.IsNullOrEmpty(objContainerProps.ContainerName))
            {
                throw new OALException(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("NoContainerName"));
            }
            // Clears the whole dataset so that only the new row is inserted.
            this.typedDS.Clear();
            if (!objContainerProps.TypeID.Equals(Guid.Empty))
            {
                fortisType = TypeFactory.GetFactory().GetType(DB, objContainerProps.TypeID);
                if (!fortisType.HasPermission(ACL.Permission.Add))
                {
                    // NoFldrTypeAddPerm {0} does not have Add permission for this Folder's type.
                    throw new OALException(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("NoFldrTypeAddPerm"));
                }
                CreateType(fortisType);
            }
            else
            {
                fortisType = null;
            }
            DateTime now = DateTime.UtcNow;
            DateTime dateCreated = now;
            DateTime dateModified = now;
            var rowVer = new Rowver();
            Guid id;
            if (useOldContainerID)
            {
                id = objContainerProps.ContainerID;
            }
            else
            {
                id = Guid.NewGuid();
            }
            // Overwrites this object's containerAttributes with the new container's bits.
            this.containerAttributes = this.SetContainerAttribBits(objContainerProps);
            // A location without a storage ID is resolved through SetStorage starting from
            // Guid.Empty, which looks up the storage by path or falls back to the parent's.
            if (storageid == Guid.Empty && !string.IsNullOrEmpty(objContainerProps.InitialStorageLocation))
            {
                storageid = SetStorage(objContainerProps, true);
            }
            // A null description is stored as "", and a null initial location likewise becomes ""
            // below.
            string description = objContainerProps.Description == null ? "" : objContainerProps.Description;


            string rememberLocation = string.Empty;

            if (objContainerProps.InitialStorageLocation == null)
            {
                rememberLocation = string.Empty;
            }
            else
            {
                rememberLocation = objContainerProps.InitialStorageLocation;
            }
            this.markedAsDeleted = false;

            string name = objContainerProps.ContainerName.Trim();
            // The name is trimmed and made unique among this object's children; the result is both
            // stored in the row and registered by SetName.
            name = TestUniquenessAndCleanName(this, name, false);

            // The parent argument receives this object's ObjectID. The destination container ID
            // comes from the properties, whereas the update paths pass Guid.Empty in that slot.
            ContainerDS.FTBContainerRow row = this.typedDS.FTBContainer.AddFTBContainerRow(id, objContainerProps.TypeID, this.ObjectID, containerOwnerID, this.containerAttributes, this.markedAsDeleted, name, (byte[])rowVer, rememberLocation, storageid, dateCreated, dateModified, this.dateDeleted, description, objContainerProps.GlobalVariableID, objContainerProps.DestinationContainerID, objContainerProps.ActiveProcess);
            // A new container is never marked deleted, so DateDeleted is stored as NULL.
            row[this.typedDS.FTBContainer.DateDeletedColumn.Ordinal] = DBNull.Value;
            // No storage means NULL in StorageID, the case getArchivalStorageID treats as
            // inherited.
            if (storageid == Guid.Empty)
            {
                row[this.typedDS.FTBContainer.StorageIDColumn.Ordinal] = DBNull.Value;
            }
            DataTable[] databaseTable = new DataTable[]
            {
                this.typedDS.FTBContainer
            };
            int recordCount = this.InsertDataTableRecords(databaseTable)[0];
            if (recordCount == 1)
            {
                // Only folders with a type get a user-type record. If that insert throws, the new
                // container row is deleted and the exception is rethrown, so no folder row is left
                // without its type record.
                if (fortisType != null && this is Folder)
                {
                    try
                    {
                        InsertUserTypeTableRecord(id, objContainerProps.DataIndexObject);
                    }
                    // Delete the folder record if there was a problem inserting the specific record type.
                    catch (Exception)
                    {
                        this.DeleteDataTableRecords(new string[]
                        {
                            this.typedDS.FTBContainer.TableName
                        }, new string[]
                        {
                            this.typedDS.FTBContainer.ContainerIDColumn.ColumnName
                        }, new string[]
                        {
                            this.FormatLiteral(id)
                        });
                        throw;
                    }
                }
                // The name is registered only after both inserts succeed, and it is registered
                // with the Folder object kind.
                this.SetName(id, name, DORLERIAObjectType.Folder, this.ID);
                return id;
            }
            else
            {
                return Guid.Empty;
            }
        }

        // Methods
        protected int InsertUserTypeTableRecord(Guid folderID, DataIndex dataIndex)
        {
            // Builds one row for the current type, keyed by folderID and filled from the DataIndex
            // values, and inserts it. A result other than 1 is logged, not thrown, and returned to
            // the caller.
            DataTable typeTable = this.CreateTypeTableRow(this.FortisTYPE, folderID, dataIndex, null, false);
            DataTable[] databaseTableArray = new DataTable[] { typeTable };
            int resultCode = this.InsertDataTableRecords(databaseTableArray)[0];
            if (resultCode != 1)
            {
                LogManager.LogError(ResourceMgr.GetInstance().GetText("IndexFolderDataError"));
            }
            return resultCode;
        }

        /// <summary>
        /// Returns true as soon as any editable value differs from the current object; comparison
        /// stops at the first difference. A null Description, InitialStorageLocation or Owner is
        /// replaced on cp itself with "" or the empty GUID text, so callers see the normalised
        /// values afterwards.
        /// </summary>
        protected virtual bool UpdateRequired(ContainerProperties cp)
        {
            if (cp.ContainerName != ObjectName)
                return true;
            if (cp.Description == null)
                cp.Description = "";
            if (cp.Description != Description)
                return true;
            if (cp.InitialStorageLocation == null)
                cp.InitialStorageLocation = "";
            if (cp.Owner == null)
                cp.Owner = Guid.Empty.ToString();
            // Owner is compared as GUID text, so a null owner matches an OwnerID of Guid.Empty.
            if (cp.Owner != OwnerID.ToString())
                return true;
            // The location is compared with the path of this container's own storage, not an
            // inherited one.
            var storage = new Storage(DB, StorageID);
            if (cp.InitialStorageLocation != storage.Path)
                return true;
            if (cp.GlobalVariableID != globalVariableID)
                return true;
            if (cp.TypeID != typeID)
                return true;
            if (cp.TransferData != this.TransferData)
                return true;
            if (cp.ContainerClose != this.IsClosed)
                return true;
            if (cp.InheritACL != this.InheritACL)
                return true;
            return false;
        }

        /// <summary>
        /// Applies a full ContainerProperties edit. It rebuilds the row, recomputes storage,
        /// attributes, name, type, description and global variable, and writes those columns. It
        /// then updates the security record, optionally cascades the close state, and finally moves
        /// or refreshes the user-type record.
        /// </summary>
        public void UpdateContainerBase(ContainerProperties objContainerProperties, bool closeUncloseSubFolders)
        {
            bool typeChanged;
            // See if there is a need to delete a record from the user typeTable.
            Guid prevType = TypeID;
            // Whether the type changed is decided against the type before this call; prevType
            // holds it because TypeID is overwritten below.
            if (!objContainerProperties.TypeID.Equals(TypeID))
            {
                typeChanged = true;
            }
            else
            {
                typeChanged = false;
            }
            this.typedDS.FTBContainer.Clear();
            ContainerDS.FTBContainerRow row = typedDS.FTBContainer.AddFTBContainerRow(ObjectID, TypeID, parentID, OwnerID, containerAttributes, markedAsDeleted, ObjectName, (byte[])ObjectTimestamp, initialstorageLocation, storageID, DateCreated, DateModified, dateDeleted, Description, globalVariableID, Guid.Empty, objContainerProperties.ActiveProcess);
            if (!markedAsDeleted)
            {
                row[typedDS.FTBContainer.DateDeletedColumn.Ordinal] = DBNull.Value;
            }
            // Accepting changes makes the rebuilt row the baseline, so the column assignments
            // below are the edits that get written.
            typedDS.AcceptChanges();

            // An empty location clears the container's own storage, making it inherit; otherwise
            // SetStorage starts from the current storageID.
            if (string.IsNullOrEmpty(objContainerProperties.InitialStorageLocation))
            {
                this.initialstorageLocation = string.Empty;
                this.storageID = Guid.Empty;
            }
            else
            {
                this.initialstorageLocation = objContainerProperties.InitialStorageLocation;
                this.storageID = this.SetStorage(objContainerProperties, false);
            }

            DataColumn[] databaseColumns = new DataColumn[]
            {
                this.typedDS.FTBContainer.OwnerIDColumn,
                this.typedDS.FTBContainer.AttributesColumn,
                this.typedDS.FTBContainer.NameColumn,
                this.typedDS.FTBContainer.InitialStorageLocationColumn,
                this.typedDS.FTBContainer.TypeIDColumn,
                this.typedDS.FTBContainer.StorageIDColumn,
                this.typedDS.FTBContainer.DateModifiedColumn,
                this.typedDS.FTBContainer.DescriptionColumn,
                this.typedDS.FTBContainer.GlobalVariableIDColumn
            };
            // Only inboxes take a new owner; Owner must hold GUID text, or the Guid constructor
            // throws.
            if (this is Inboxes)
            {
                OwnerID = this.typedDS.FTBContainer[0].OwnerID = new Guid(objContainerProperties.Owner);
            }
            this.containerAttributes = this.SetContainerAttribBits(objContainerProperties);
            this.typedDS.FTBContainer[0].Attributes = this.containerAttributes;

            if (this.storageID == Guid.Empty)
            {
                row[this.typedDS.FTBContainer.StorageIDColumn.Ordinal] = DBNull.Value;
            }
            else
            {
                this.typedDS.FTBContainer[0].StorageID = this.storageID;
            }
            this.typedDS.FTBContainer[0].InitialStorageLocation = this.initialstorageLocation;
            ObjectName = this.typedDS.FTBContainer[0].Name;
            string newContainerName = objContainerProperties.ContainerName.Trim();
            bool updateName;
            // A name that differs only in letter case skips the uniqueness test, so renaming
            // "Docs" to "docs" is not treated as a clash with itself.
            if (newContainerName != ObjectName)
            {
                // Update for case difference.
                if (newContainerName.ToLower() != ObjectName.ToLower())
                {
                    newContainerName = TestUniquenessAndCleanName(ParentFolder, newContainerName, false);
                }
                ObjectName = this.typedDS.FTBContainer[0].Name = newContainerName;
                // Deleted containers keep their name entry unchanged.
                updateName = (this.markedAsDeleted ? false : true);
            }
            else
            {
                updateName = false;
            }
            this.typeID = this.typedDS.FTBContainer[0].TypeID = objContainerProperties.TypeID;
            ObjectDateModified = this.typedDS.FTBContainer[0].DateModified = DateTime.UtcNow;
            ObjectDescription = this.typedDS.FTBContainer[0].Description = objContainerProperties.Description == null ? "" : objContainerProperties.Description;
            this.globalVariableID = this.typedDS.FTBContainer[0].GlobalVariableID = objContainerProperties.GlobalVariableID;
            // Keyed only by ContainerID, so unlike Update this write has no timestamp check.
            int resultCode =
                this.UpdateDataTableRecords(new DataTable[] { this.typedDS.FTBContainer },
                    new string[] { this.typedDS.FTBContainer.TableName }, databaseColumns,
                    new DataColumn[] { this.typedDS.FTBContainer.ContainerIDColumn })[0];
            // Only a one-row result triggers the rename of the name entry; the steps below run
            // either way.
            if (resultCode == 1)
            {
                if (updateName)
                {
                    this.ResetName(this.ObjectID, newContainerName, DORLERIAObjectType.Folder, this.ParentFolderID);
                }
            }
            var security = new ObjectSecurity(this.DB);
            // The security record is rewritten with the SecPolicyID from the properties on each
            // call that reaches here, using the Folder object kind.
            security.UpdateSecurityRecord(ObjectID, objContainerProperties.SecPolicyID, OwnerID, DORLERIAObjectType.Folder, UseSystemDatabase);
            // Cascades closing or reopening to every descendant; this container's own bit 2 was
            // already set through SetContainerAttribBits above.
            if (closeUncloseSubFolders)
            {
                closeuncloseSubFolders(ID, objContainerProperties.ContainerClose);
            }
            // Delete user type record from the previous type.
            if (typeChanged == true)
            {
                // Type removed: the old type is loaded and this container's record in its user
                // table is deleted.
                if (objContainerProperties.TypeID.Equals(Guid.Empty))
                {
                    // Get it from cache
                    this.fortisType = TypeFactory.GetFactory().GetType(DB, prevType);
                    this.CreateType(this.fortisType);
                    this.DeleteFromUserTable(objContainerProperties.ContainerID, this.fortisType);
                }
                else
                {
                    // Delete the user type record from the oldType
                    if (prevType != Guid.Empty)
                    {
                        // Type switched: the record in the old type's table is deleted if there
                        // was an old type, then a fresh record is inserted for the new type.
                        FortisType oldType = TypeFactory.GetFactory().GetType(DB, prevType);
                        this.CreateType(oldType);
                        this.DeleteFromUserTable(ID, oldType);
                    }
                    // Insert a new record into the user table.                
                    this.fortisType = TypeFactory.GetFactory().GetType(DB, objContainerProperties.TypeID);
                    this.CreateType(this.fortisType);
                    this.InsertUserTypeTableRecord(ID, objContainerProperties.DataIndexObject);
                }
            }
            else if (!objContainerProperties.TypeID.Equals(Guid.Empty))
            {
                // Update the values in the user table.
                this.fortisType = TypeFactory.GetFactory().GetType(DB, TypeID);
                // Same type: the values are refreshed by a delete followed by an insert rather
                // than by an update.
                this.CreateType(this.fortisType);
                this.DeleteFromUserTable(objContainerProperties.ContainerID, this.fortisType);
                this.InsertUserTypeTableRecord(objContainerProperties.ContainerID, objContainerProperties.DataIndexObject);
            }
            // UpdateTimestamp runs last, so the object's timestamp reflects all the writes above.
            UpdateTimestamp();
        }

        /// <summary>
        /// Sets or clears bit 2 on every descendant of parentFolderID, depth first, handling a
        /// row's children before the row itself. The row of parentFolderID is not changed, and each
        /// row's other attribute bits are kept.
        /// </summary>
        protected void closeuncloseSubFolders(Guid parentFolderID, bool closeContainer)
        {
            // Get the List of folder which have a parent folder.
            DataSet folderRecordsSet = this.GetRecords(this.typedDS.FTBContainer, new DataColumn[] { this.typedDS.FTBContainer.ContainerIDColumn, this.typedDS.FTBContainer.AttributesColumn }, this.typedDS.FTBContainer.ParentIDColumn, FormatLiteral(parentFolderID));
            DataRowCollection rows = folderRecordsSet.Tables[0].Rows;
            foreach (DataRow row in rows)
            {
                // Recursion ends at containers with no children, where the query returns no rows.
                this.closeuncloseSubFolders((Guid)row[this.typedDS.FTBContainer.ContainerIDColumn.ColumnName], closeContainer);
                row.BeginEdit();
                // For example, attributes 5 with closeContainer true become 7, and 7 with
                // closeContainer false become 5.
                int attribute = ((int)row[this.typedDS.FTBContainer.AttributesColumn.ColumnName]);
                if (closeContainer)
                {
                    attribute |= 2;
                }
                else
                {
                    attribute &= ~2;
                }
                row["Attributes"] = attribute;
                row.EndEdit();
                this.UpdateDataTableRecords(new DataTable[] { folderRecordsSet.Tables[0] }, new string[] { this.typedDS.FTBContainer.TableName }, new DataColumn[] { this.typedDS.FTBContainer.AttributesColumn }, new DataColumn[] { this.typedDS.FTBContainer.ContainerIDColumn });
            }
        }

        /// <summary>
        /// Public wrapper around UpdateSecurityPolicyID; the call may change securityPolicyID.
        /// </summary>
        public bool UpdateSecurityPolicy(ref Guid securityPolicyID)
        {
            return this.UpdateSecurityPolicyID(ref securityPolicyID);
        }

        /// <summary>
        /// Returns the marked-as-deleted queries of this container, or null without View on the
        /// container or its type.
        /// </summary>
        public virtual DataSet GetMarkedAsDeletedQueriesInContainer()
        {
            if (this.HasPermission(ACL.Permission.View) && TestTypeViewPermission())
            {
                Query query = new Query(DB);
                return query.GetMarkedAsDeletedQueries(ObjectID);
            }
            return null;
        } // End Method GetMarkedAsDeletedQueriesInContainer

        /// <summary>
        /// Returns the marked-as-deleted documents of this container, or null under the same
        /// permission rule.
        /// </summary>
        public virtual DataSet GetMarkedAsDeletedDocumentsInContainer()
        {
            if (this.HasPermission(ACL.Permission.View) && TestTypeViewPermission())
            {
                Document document = new Document(DB);
                return document.GetMarkedAsDeletedDocuments(ObjectID);
            }
            return null;
        } // End Method GetMarkedAsDeletedDocumentsInContainer

        /// <summary>
        /// True when any deleted document, deleted query or deleted child container exists under
        /// this container. The checks run cheapest first and return at the first hit. For folders,
        /// the search then recurses into each child folder.
        /// </summary>
        internal bool HasDeletedChildren()
        {
            Document document = new Document(DB);
            var containerIDs = document.GetMarkedAsDeletedDocumentIDs(ObjectID);
            if (containerIDs.Length > 0)
                return true;
            Query query = new Query(DB);
            // The second argument is true, the same value the undelete path passes to fetch
            // deleted queries.
            containerIDs = query.GetQueryIDs(ObjectID, true);
            if (containerIDs.Length > 0)
                return true;
            containerIDs = GetMarkedAsDeletedContainerIDs();
            if (containerIDs.Length > 0)
                return true;//fast check returns here
            // Fetches all direct children, deleted or not, for the recursive check.
            containerIDs = GetContainerID();
            bool hasDeletedChildren;
            // Inbox children are searched only one level deep.
            if (containerIDs.Length > 0 && this is Folder)
            {
                foreach (Guid containerId in containerIDs)
                {
                    Folder f = FolderFactory.GetFactory().GetFolder(DB, containerId);
                    if (f.HasDeletedChildren())
                    {
                        hasDeletedChildren = true;
                        return hasDeletedChildren;
                    }
                }
            }
            return false;
        }

        private Guid[] GetContainerID()
        {
            return this.GetIDs(this.typedDS.FTBContainer, this.typedDS.FTBContainer.ContainerIDColumn, this.typedDS.FTBContainer.ParentIDColumn, base.FormatLiteral(this.ObjectID));
        }

        /// <summary>
        /// Direct children whose MarkedAsDeleted is true.
        /// </summary>
        private Guid[] GetMarkedAsDeletedContainerIDs()
        {
            DataColumn[] condColumns = new DataColumn[] { this.typedDS.FTBContainer.ParentIDColumn, this.typedDS.FTBContainer.MarkedAsDeletedColumn };
            string[] condValues = new string[] { base.FormatLiteral(this.ObjectID), base.FormatLiteral(true) };
            return this.GetIDs(this.typedDS.FTBContainer, this.typedDS.FTBContainer.ContainerIDColumn, condColumns, condValues, null);
        }

        /// <summary>
        /// Returns the viewable marked-as-deleted child records of this container, keeping only
        /// rows whose container is deleted or has deleted content. An inbox owned by the current
        /// user shows the localized MyInbox text as its name.
        /// </summary>
        protected DataSet GetMarkedAsDeletedContainers()
        {
            DataSet ds = base.GetViewableMarkedAsDeletedRecords(this.typedDS.FTBContainer.TableName, this.typedDS.FTBContainer.TableName, null, this.typedDS.FTBContainer.ParentIDColumn, base.FormatLiteral(this.ObjectID), null, null);
            if (ds.Tables.Contains(this.typedDS.FTBContainer.TableName))
            {
                DataTable table = ds.Tables[this.typedDS.FTBContainer.TableName];
                foreach (DataRow row in table.Rows)
                {
                    Guid id = (Guid)row[this.typedDS.FTBContainer.ContainerIDColumn.ColumnName];

                    if (this is Inboxes)
                    {
                        Inboxes inbox = InboxFactory.GetFactory().GetInbox(this.DB, id);

                        // Only the name in the returned data is replaced; the stored name is
                        // untouched.
                        if (inbox.OwnerID == DB.User.ID)
                        {
                            row[typedDS.FTBContainer.NameColumn.ColumnName] = ResourceMgr.GetInstance().GetText("MyInbox");

                        }
                        if (!inbox.MarkedAsDeleted && !inbox.HasDeletedChildren())
                        {
                            // Delete only flags the row; AcceptChanges below removes the flagged
                            // rows from the returned table.
                            row.Delete();
                        }

                    }
                    else if (this is Folder)
                    {
                        Folder folder = FolderFactory.GetFactory().GetFolder(this.DB, id);
                        if (!folder.MarkedAsDeleted && !folder.HasDeletedChildren())
                        {
                            row.Delete();
                        }
                    }
                }
                ds.AcceptChanges();
            }
            return ds;
        }

        /// <summary>
        /// Hook for subclasses to delete or undelete child containers; here it returns 0, which
        /// DeleteUndeleteContainer treats as success.
        /// </summary>
        protected virtual int DeleteUndeleteSubContainers(bool delete, bool undeleteContents, MultiSelectOptions option)
        {

            return 0;
        }

        /// <summary>
        /// Marks this container deleted or restores it, returning 0 on success and -1 on failure
        /// when option allows continuing; with MultiSelectOptions.None failures throw. Delete marks
        /// the row only after its queries, documents and child containers are handled. Undelete
        /// restores the row first, then the contents when undeleteContents is true.
        /// </summary>
        protected virtual int DeleteUndeleteContainer(bool delete, bool undeleteContents, MultiSelectOptions option)
        {

            if (!delete)
            {
                // Reloads the stored row by its ID instead of relying on the in-memory fields.
                DataSet records = this.GetRecords(this.typedDS.FTBContainer, this.typedDS.FTBContainer.TableName, null, new DataColumn[] { this.typedDS.FTBContainer.ContainerIDColumn }, new string[] { base.FormatLiteral(this.ID) }, null, null, false);
                //undelete, need to deal with name now
                records.Tables[0].Rows[0][typedDS.FTBContainer.MarkedAsDeletedColumn.Ordinal] = false;
                records.Tables[0].Rows[0][typedDS.FTBContainer.DateDeletedColumn.Ordinal] = DBNull.Value;
                var locked = (Guid)records.Tables[0].Rows[0][typedDS.FTBContainer.ContainerIDColumn.Ordinal];
                var parentId = (Guid)records.Tables[0].Rows[0][typedDS.FTBContainer.ParentIDColumn.Ordinal];
                var name = (string)records.Tables[0].Rows[0][typedDS.FTBContainer.NameColumn.Ordinal];

                // The parent is loaded so the name can be made unique within it, since another
                // container may have taken the name while this one was deleted.
                ContainerBase parent = GetObjectFromFactory(DB, parentId);
                name = TestUniquenessAndCleanName(parent, name, false); //do not propose - because our name can match as it is "deleted" already


                DataColumn[] cols = new DataColumn[] { this.typedDS.FTBContainer.MarkedAsDeletedColumn, this.typedDS.FTBContainer.DateDeletedColumn };
                int num = base.UpdateDataTableRecords(new DataTable[] { records.Tables[0] }, null, cols, new DataColumn[] { this.typedDS.FTBContainer.ContainerIDColumn })[0];
                // The restore fails when not exactly one row changed.
                if (num != 1)
                {
                    if (option == MultiSelectOptions.None)
                    {
                        string container = (this is Folder) ? ResourceMgr.GetInstance().GetText("FolderObject") : ResourceMgr.GetInstance().GetText("InboxObject");
                        throw new OALException(string.Format(ResourceMgr.GetInstance().GetText("UndeleteParentContainerError"), container));
                    }
                    else
                    {
                        return -1;
                    }
                }

                //now update our name
                this.RemoveName(locked);
                // The old name entry is removed before the possibly changed name is registered
                // under the parent, with the Folder object kind.
                this.SetName(locked, name, DORLERIAObjectType.Folder, parentId);
            }
            bool purgeValue = true;
            // Equivalent to delete || undeleteContents: a delete always cascades, a restore only
            // when asked.
            if (delete || (!delete && undeleteContents != false))
            {
                Query q = new Query(DB);
                // For undelete, the second argument true fetches the deleted queries.
                Guid[] queryIDs = q.GetQueryIDs(this.ID, !delete);
                foreach (Guid queryId in queryIDs)
                {
                    try
                    {
                        Query query = QueryFactory.GetFactory().GetQuery(DB, queryId);
                        // A non-zero result from any query stops this container from being marked
                        // deleted.
                        if (query.DeleteUndelete(delete) != 0)
                        {
                            purgeValue = false;
                        }
                    }
                    catch (Exception e)
                    {
                        // With MultiSelectOptions.None an error aborts the whole operation;
                        // otherwise it is logged and the success flag is cleared.
                        if (option == MultiSelectOptions.None)
                            throw new OALException(e);
                        LogManager.LogError((e));
                        purgeValue = false;
                    }
                }

                Document d = new Document(DB);
                if (delete)
                {
                    // Deletion covers the document versions in this folder and, as the call's
                    // comment notes, those in subfolders.
                    Guid[] descendantDocIDs = d.GetVersionIDsInFolder(ID);
                    d.DeleteDocuments(descendantDocIDs);  //docs in subfolders also
                }
                else
                {
                    // Only documents already marked deleted are restored.
                    Guid[] deletedDocIDs = d.GetMarkedAsDeletedDocumentIDs(ObjectID);
                    d.DeleteUndelete(deletedDocIDs, false, option, false);
                }

                try
                {
                    if (DeleteUndeleteSubContainers(delete, undeleteContents, option) != 0)
                    {
                        purgeValue = false;
                    }
                }
                catch (Exception e)
                {
                    if (option == MultiSelectOptions.None)
                        throw new OALException(e);
                    LogManager.LogError((e));
                    purgeValue = false;
                }
            }
            // Undelete ends here with 0; failures among the contents were either thrown or logged
            // above.
            if (!delete)
            {
                return 0;
            }

            try
            {
                if (delete)
                {
                    // Any failure recorded above leaves the container unmarked and returns -1.
                    if (purgeValue)
                    {
                        DataSet records = this.GetRecords(this.typedDS.FTBContainer, this.typedDS.FTBContainer.TableName, null, new DataColumn[] { this.typedDS.FTBContainer.ContainerIDColumn }, new string[] { base.FormatLiteral(this.ID) }, null, null, false);

                        records.Tables[0].Rows[0][typedDS.FTBContainer.MarkedAsDeletedColumn.Ordinal] = true;
                        records.Tables[0].Rows[0][typedDS.FTBContainer.DateDeletedColumn.Ordinal] = DateTime.UtcNow;
                        var locked = (Guid)records.Tables[0].Rows[0][typedDS.FTBContainer.ContainerIDColumn.Ordinal];
                        // Marking and name removal share one transaction, and the scope completes
                        // only when exactly one row changed.
                        using (TransactionScope scope = new TransactionScope(scopeOption, options))
                        {
                            DataColumn[] cols = new DataColumn[] { this.typedDS.FTBContainer.MarkedAsDeletedColumn, this.typedDS.FTBContainer.DateDeletedColumn };
                            int num = base.UpdateDataTableRecords(new DataTable[] { records.Tables[0] }, null, cols, new DataColumn[] { this.typedDS.FTBContainer.ContainerIDColumn })[0];
                            if (num == 1)
                            {
                                this.RemoveName(locked);
                                scope.Complete();
                                return 0;
                            }
                        }
                    }

                    return -1;
                }

            }
            catch (Exception e)
            {
                if (option == MultiSelectOptions.None)
                    throw new OALException(e);
                LogManager.LogError((e));
            }
            return -1;
        }

        /// <summary>
        /// Points this container at the storage for newArchivePath and writes both the path text
        /// and the storage ID directly, outside any TransactionScope.
        /// </summary>
        public void UpdateArchive(string newArchivePath)
        {
            storageID = getStorageIDForLocation(newArchivePath, storageID);
            this.UpdateDataTableRecords(
                this.typedDS.FTBContainer,
                new string[]
                {
                    typedDS.FTBContainer.InitialStorageLocationColumn.ColumnName,
                    typedDS.FTBContainer.StorageIDColumn.ColumnName
                },
                new string[] {this.FormatLiteral(newArchivePath), this.FormatLiteral(this.storageID)},
                new string[] {typedDS.FTBContainer.ContainerIDColumn.ColumnName},
                new string[] {this.FormatLiteral(this.ObjectID)});
        }

        /// <summary>
        /// Returns storageid unchanged when location already equals that storage's path. Otherwise
        /// a non-empty location is looked up through Storage.GetStorageID, and an empty one yields
        /// the parent's storage ID. For example, current path P with location Q gives Q's ID, and
        /// location "" gives the parent row's StorageID.
        /// </summary>
        protected Guid getStorageIDForLocation(string location, Guid storageid)
        {
            Storage newStorage = new Storage(DB, storageid);
            if (location != newStorage.Path)
            {
                if (!string.IsNullOrEmpty(location))
                {
                    storageid = newStorage.GetStorageID(location);
                }
                else
                {
                    storageid = GetParentFolderStorageID(this.parentID);
                }
            }
            return storageid;
        }
        /// <summary>
        /// With an empty parent ID, this reads StorageID of the row whose ParentID is empty, the
        /// top-level container; otherwise it reads the parent row's own StorageID column, so a
        /// parent that itself inherits yields whatever it stores.
        /// </summary>
        private Guid GetParentFolderStorageID(Guid parentFolderID)
        {
            if (parentFolderID == System.Guid.Empty)
            {
                return this.GetID(typedDS.FTBContainer,
                    typedDS.FTBContainer.StorageIDColumn, typedDS.FTBContainer.ParentIDColumn,
                    this.FormatLiteral(parentFolderID));
            }
            else
            {
                return this.GetID(typedDS.FTBContainer,
                    typedDS.FTBContainer.StorageIDColumn, typedDS.FTBContainer.ContainerIDColumn,
                    this.FormatLiteral(parentFolderID));
            }
        }

        /// <summary>
        /// createNew=true compares from Guid.Empty, as CreateContainer uses it; false compares
        /// against the current storageID, as UpdateContainerBase uses it.
        /// </summary>
        protected Guid SetStorage(ContainerProperties objContainerProps, bool createNew)
        {
            Guid containerStorageID;
            if (createNew)
            {
                containerStorageID = Guid.Empty;
            }
            else
            {
                containerStorageID = storageID;
            }
            return getStorageIDForLocation(objContainerProps.InitialStorageLocation, containerStorageID);
        }

        /// <summary>
        /// Documents may be added by callers with Add permission on the container; subclasses can
        /// override this rule.
        /// </summary>
        internal virtual bool CanAddDocuments()
        {
            return this.HasPermission(ACL.Permission.Add);
        }

        /// <summary>
        /// Counts once and caches the total of documents, queries and live viewable child
        /// containers; for example, 5 documents, 2 queries and 3 subfolders give 10. Later calls
        /// return the cached value even if the contents have changed since.
        /// </summary>
        protected int GetItemCount()
        {
            if (this.itemCount == -1)
            {
                Document document = new Document(DB);
                this.itemCount = document.GetNumberInContainer(ID);
                Query query = new Query(DB);
                this.itemCount += query.GetNumberInContainer(ID);
                this.itemCount += this.GetNumberInContainer(ID);
                // Stores the object, with its count, back into the matching factory cache.
                if (ObjectType == DORLERIAObjectType.Folder)
                {
                    // might as well cache it for later
                    FolderFactory.GetFactory().UpdateObjectInCache(ID, this);
                }
                else
                {
                    InboxFactory.GetFactory().UpdateObjectInCache(ID, this);
                }
            }
            return this.itemCount;
        }

        /// <summary>
        /// Counts children of id that are not marked deleted and that the caller can view, joining
        /// the two equality conditions with AND.
        /// </summary>
        protected int GetNumberInContainer(Guid id)
        {
            return this.GetViewableCount(typedDS.FTBContainer, new DataColumn[] { this.typedDS.FTBContainer.ParentIDColumn, this.typedDS.FTBContainer.MarkedAsDeletedColumn }, new string[] { base.FormatLiteral(id), base.FormatLiteral(false) }, new string[] { Logical.And.ToString() }, new string[] { "=", "=" }, false);
        }

        /// <summary>
        /// Returns every container ID in the table, with no filter.
        /// </summary>
        public Guid[] GetContainerIDs()
        {
            return this.GetIDs(this.typedDS.FTBContainer, this.typedDS.FTBContainer.ContainerIDColumn);
        }

        /// <summary>
        /// Returns the container whose ParentID is Guid.Empty.
        /// </summary>
        internal Guid GetTopLevelContainerID()
        {
            return this.GetID(typedDS.FTBContainer, typedDS.FTBContainer.ContainerIDColumn, this.typedDS.FTBContainer.ParentIDColumn, base.FormatLiteral(System.Guid.Empty));
        }

        /// <summary>
        /// Exact match on both name and parent; GetID decides what a missing match returns.
        /// </summary>
        public virtual Guid GetIDByName(string objectName, Guid parentContainerID)
        {
            DataColumn[] condColumns = new DataColumn[]
            {
                this.typedDS.FTBContainer.NameColumn, this.typedDS.FTBContainer.ParentIDColumn
            };
            string[] condValues = new string[] { base.FormatLiteral(objectName), base.FormatLiteral(parentContainerID) };
            return this.GetID((System.Data.DataTable)this.typedDS.FTBContainer, this.typedDS.FTBContainer.ContainerIDColumn, condColumns, condValues);
        }

        /// <summary>
        /// Snapshot of this container as ContainerProperties, the same shape that
        /// UpdateContainerBase and UpdateRequired accept.
        /// </summary>
        protected ContainerProperties GetContainer()
        {
            ContainerProperties containerProp = new ContainerProperties();
            containerProp.ContainerID = this.ObjectID;
            containerProp.TypeID = this.TypeID;
            containerProp.ParentID = this.parentID;
            containerProp.ContainerName = this.ObjectName;
            containerProp.InitialStorageLocation = this.InitialStorageLocation;
            containerProp.Description = this.ObjectDescription;
            containerProp.DateCreated = this.ObjectDateCreated;
            containerProp.DateModified = this.ObjectDateModified;
            // An empty owner becomes null, which UpdateRequired maps back to the empty GUID text.
            containerProp.Owner = OwnerID == Guid.Empty ? null : OwnerID.ToString();
            containerProp.DefaultInboxPath = (this.containerAttributes & 32) == 32;
            containerProp.ObjectPath = this.GetPath();
            containerProp.SecPolicyID = this.ACL_ID;
            containerProp.UsersEffPerms = this.ACLPermissions;
            containerProp.DatabaseID = this.DB.ID;

            // Items are counted only for administrators, database admins, holders of
            // ManagePermissions or the owner; others get -1, the same value used internally for
            // "not counted".
            if (DB.User.IsAdministrator || DB.IsUserDBAdmin || HasPermission(ACL.Permission.ManagePermissions) || DB.User.ID == OwnerID)
                containerProp.ItemCount = GetItemCount();
            else
                containerProp.ItemCount = -1;
            containerProp.ProjectContainer = IsProjectFolder;
            containerProp.TransferData = this.TransferData;
            containerProp.ContainerClose = this.IsClosed;
            containerProp.OnLegalHold = this.OnLegalHold;
            containerProp.InheritACL = this.InheritACL;
            containerProp.GlobalVariableID = this.globalVariableID;
            containerProp.Timestamp = Timestamp;
            containerProp.CacheTime = TimeAdded;
            // Only support Index data on a folder. 
            if (IsProjectFolder)
            {
                // Field data from the existing record is loaded only for project folders; other
                // containers leave DataIndexObject unset.
                DataIndex di = new DataIndex();
                di.typeID = base.TypeID;
                di.containerID = base.ObjectID;
                di.name = base.Name;
                di.description = base.Description;
                // Set up the data fields, based on the existing record.
                base.SetupFieldDataForExistingObject(base.Data, out di.dataFields, out di.fieldData);
                containerProp.DataIndexObject = di;
            }
            containerProp.ActiveProcess = ActiveProcess;

            return containerProp;
        }

        /// <summary>
        /// Deletes the type-table row whose ContainerID column matches folderID.
        /// </summary>
        internal void DeleteFromUserTable(Guid folderID, FortisType type)
        {
            this.DeleteDataTableRecords(new string[]
            {
                type.TableName
            }, new string[]
            {
                typedDS.FTBContainer.ContainerIDColumn.ColumnName
            }, new string[]
            {
                this.FormatLiteral(folderID)
            });
        }

        /// <summary>
        /// Permanently removes this container and everything under it: queries (unless only
        /// contents are purged), then documents, then child containers recursively, collecting
        /// full-text file info from each. The container row, security record, type record and name
        /// are deleted in one transaction only when every step succeeded; otherwise the method
        /// throws PurgeFolderErr.
        /// </summary>
        protected int PurgeContainer(PurgeOptions purgeOption)
        {
            // The lists are reset for each purge, so they hold only this run's files plus those
            // copied up from children.
            _fullTextFilesInfoCollection = new List<FullTextIndexFileInfo>();
            _fullTextTypeFileInfo = new List<Guid>();
            FortisType type = null;
            // Delete user's project type record.
            Guid typeId = GetID(typedDS.FTBContainer,
                typedDS.FTBContainer.TypeIDColumn,
                typedDS.FTBContainer.ContainerIDColumn, FormatLiteral(ObjectID));

            // The type is read from the stored row, so the user-type record can still be removed
            // after the container row is gone.
            if (!typeId.Equals(Guid.Empty))
            {
                type = TypeFactory.GetFactory().GetType(DB, typeId);
            }


            // With PurgeOptions.Contents the flag starts false, so the container row itself is
            // kept; any other option starts it true, and failures below clear it.
            bool purgeValue = (purgeOption == PurgeOptions.Contents) ? false : true;


            if (purgeOption != PurgeOptions.Contents)
            {
                Query q = new Query(DB);
                Guid[] queryIDs = q.GetQueryIDs(this.ID, true);
                foreach (Guid queryId in queryIDs)
                {
                    try
                    {
                        Query query = QueryFactory.GetFactory().GetQuery(DB, queryId);
                        query.Purge();
                    }
                    catch (Exception e)
                    {
                        LogManager.LogError((e));
                        purgeValue = false;
                    }
                }
            }

            Document d = new Document(DB);
            Guid[] documentIDs = d.GetDocumentIDsInFolder(ID, false);
            try
            {
                //if any of these fail, pump on to child folders
                d.FullTextFiles = new List<FullTextIndexFileInfo>();
                d.FullTextTypeIDs = new List<Guid>();
                // Documents are first marked deleted and then purged, and both calls continue past
                // errors on individual documents.
                d.DeleteUndelete(documentIDs, true, MultiSelectOptions.ContinueOnError, true);
                d.Purge(documentIDs, true, MultiSelectOptions.ContinueOnError, null, purgeOption);

                // Full-text info is copied only when the document call left a list.
                if (d.FullTextFiles != null)
                {

                    _fullTextFilesInfoCollection.AddRange(d.FullTextFiles);
                    _fullTextTypeFileInfo.AddRange(d.FullTextTypeIDs);

                }

            }
            catch (Exception e)
            {
                LogManager.LogError((e));
                purgeValue = false;
            }

            // Fetches the direct children, deleted or not; each one purges its own subtree before
            // this container's row is removed.
            var containerIDs = GetIDs(typedDS.FTBContainer, typedDS.FTBContainer.ContainerIDColumn,
                typedDS.FTBContainer.ParentIDColumn,
                FormatLiteral(ID));
            foreach (Guid containerId in containerIDs)
            {
                try
                {
                    if (this is Folder)
                    {
                        Folder f = FolderFactory.GetFactory().GetFolder(DB, containerId);
                        // Each child's Purge fills that child's own lists, which are then merged
                        // into this container's lists.
                        f.Purge(purgeOption);
                        if (f._fullTextFilesInfoCollection != null)
                        {

                            _fullTextFilesInfoCollection.AddRange(f._fullTextFilesInfoCollection);
                            _fullTextTypeFileInfo.AddRange(f._fullTextTypeFileInfo);

                        }
                    }
                    else
                    {
                        Inboxes i = InboxFactory.GetFactory().GetInbox(DB, containerId);
                        i.Purge(purgeOption);
                        if (i._fullTextFilesInfoCollection != null)
                        {
                            _fullTextFilesInfoCollection.AddRange(i._fullTextFilesInfoCollection);
                            _fullTextTypeFileInfo.AddRange(i._fullTextTypeFileInfo);
                        }
                    }

                }
                catch (Exception e)
                {
                    LogManager.LogError((e));
                    purgeValue = false;
                }
            }

            if (purgeValue)
            {
                try
                {
                    // The path is captured before the row is deleted, so the delete audit can
                    // still record it.
                    var path = GetPath();
                    using (TransactionScope scope = new TransactionScope(scopeOption, options))
                    {
                        int num = this.DeleteDataTableRecords(new string[] {this.typedDS.FTBContainer.TableName},
                            new string[] {this.typedDS.FTBContainer.ContainerIDColumn.ColumnName},
                            new string[] {this.FormatLiteral(this.ID)})[0];

                        // The rest runs only if exactly one container row was deleted; otherwise
                        // the scope is disposed without Complete and the method falls through to
                        // the final throw.
                        if (num == 1)
                        {
                            ObjectSecurity objectSecurity = new ObjectSecurity(this.DB);
                            objectSecurity.DeleteSecurityRecord(this.ID, UseSystemDatabase);


                            // Only folders keep user-type records.
                            if (this is Folder && type != null)
                            {
                                this.DeleteFromUserTable(this.ID, type);
                            }

                            this.RemoveName(ID);
                            auditContainerDelete(path);
                            // The cache entry is evicted inside the scope, before Complete.
                            if (ObjectType == DORLERIAObjectType.Folder)
                            {
                                FolderFactory.GetFactory().DeleteObjectFromCache(ID);
                            }
                            else
                            {
                                InboxFactory.GetFactory().DeleteObjectFromCache(ID);
                            }

                            scope.Complete();
                            return 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new OALException(
                        DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("PurgeFolderErr"), ex);
                }
            }
            // Reached when any step failed or the container row was not deleted.
            throw new OALException(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("PurgeFolderErr"));
        }

        // Audit a container delete event
        private void auditContainerDelete(string path)
        {
            ObjectTypes auditObjectType;
            AuditEvent auditEvent;

            // Writes a folder or inbox delete audit using the path captured before deletion.
            if (this is Folder)
            {
                auditObjectType = ObjectTypes.Folder;
                auditEvent = DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.DeleteFolder;
            }
            else
            {
                auditObjectType = ObjectTypes.InBox;
                auditEvent = DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.DeleteInbox;

            }
            AuditDBEvent(auditObjectType, path, auditEvent);
        } // End Method auditContainerDelete
    } // End Class ContainerBase
} // End Namespace OAL.Internal
