/*
 * Loads one folder row from a database's container table and carries out folder operations on it:
 * path and permission checks, creating subfolders, soft delete, undelete and purge, moving and
 * copying whole folder trees with their documents and queries, and listings of subfolders, typed
 * folder data, queries and document versions. EstablishObject fills the fields every other member
 * reads, so a folder built without an ID must be established before use. Most writes run inside a
 * TransactionScope that is completed only as the last step. Tree walks recurse through ParentID
 * lookups and fetch each folder through FolderFactory, whose cache entry is dropped after a delete
 * or undelete.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.InteropServices;

using DORLERIA.Fortis.OAL.Internal;

using DORLERIA.FortisBlue.Server.DataContracts;

using System.Transactions;
using System.Messaging;

using System.Collections.Generic;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// The class represents a FORTIS Folder object stored in a database.
    /// </summary>
    public class Folder : ContainerBase
    {
        /// <summary>
        /// Common constructor code.
        /// </summary>
        /// <param name="db">The Database in which this folder will be contained.</param>
        /// <param name="containerDS">The Container dataset used by this folder.</param>
        private Folder(Database db, ContainerDS containerDS)
            : base(db, containerDS)
        {
            // Keeps a typed reference to the same dataset handed to the base class, so the base
            // helpers and this class work on one set of tables.
            typedDS = (ContainerDS)containerDS;
            // Points the inherited timestamp and object ID columns at the container table's
            // Timestamp and ContainerID columns, so inherited members read those columns for this
            // object.
            TimestampColumn = typedDS.FTBContainer.TimestampColumn;
            ObjectIDColumn = typedDS.FTBContainer.ContainerIDColumn;
            ObjectType = DORLERIAObjectType.Folder;
        }

        /// <summary>
        /// Creates a folder object for the given database without loading a folder record.
        /// </summary>
        /// <param name="db">The Database in which this folder will be contained.</param>
        internal Folder(Database db)
            : this(db, new ContainerDS())
        {
        }

        /// <summary>
        /// Creates a folder object and loads the folder with the given ID.
        /// </summary>
        /// <param name="db"></param>
        /// <param name="ContainerId"></param>
        internal Folder(Database db, System.Guid ContainerId)
            : this(db, new ContainerDS())
        {
            // Loading happens inside the constructor, so constructing with an ID that matches no
            // row throws FolderNotFound rather than returning an empty folder.
            EstablishObject(ContainerId);
        }

        /// <summary>
        /// Loads the folder record and, for typed folders, its type data.
        /// </summary>
        internal void EstablishObject(Guid id)
        {
            // An empty ID filters on ParentID instead of ContainerID, which loads every row whose
            // ParentID is the empty Guid; the object then takes its fields from the first row left
            // after the fixed row below is dropped, in whatever order the query returns them.
            if (id == System.Guid.Empty)
            {
                // For performance reasons, some of the code may want to create an OALFolder object to call
                // methods such as GetFolders.  In such cases, using a Guid.Empty ID is an acceptable
                // method for the OALFolder to obtain information.
                this.GetDataSetRecords(typedDS, new System.Data.DataTable[] { typedDS.FTBContainer }, typedDS.FTBContainer.ParentIDColumn, this.FormatLiteral(id));
                //Remove inbox FolderRow from Typed DataSet after populating; for backwards compatibility purposes
                if (typedDS.FTBContainer.FindByContainerID(new Guid("{28755AE5-20EE-4E29-B11E-7E0E5189733A}")) != null)
                {
                    // The row is looked up by a fixed ContainerID and removed from the in-memory
                    // table before row zero is read, so that row can never become the object
                    // loaded for an empty ID.
                    typedDS.FTBContainer.RemoveFTBContainerRow(typedDS.FTBContainer.FindByContainerID(new Guid("{28755AE5-20EE-4E29-B11E-7E0E5189733A}")));
                }
            }
            else
            {
                // A real ID filters on ContainerID, the key that FindByContainerID searches, so at
                // most one row lands in the table.
                this.GetDataSetRecords(typedDS, new System.Data.DataTable[] { typedDS.FTBContainer }, typedDS.FTBContainer.ContainerIDColumn, this.FormatLiteral(id));
            }

            // No rows, whether because the ID is unknown or because the empty-ID query found
            // nothing else, ends the load here with an OALSafeException, before any field is
            // assigned.
            if (typedDS.FTBContainer.Rows.Count == 0)
            {
                throw new OALSafeException(rsMgr.GetText("FolderNotFound"));
            }

            // Every field below comes from row zero; for an ID load that is the single matching
            // row.
            this.ObjectID = typedDS.FTBContainer[0].ContainerID;
            this.OwnerID = typedDS.FTBContainer[0].OwnerID;
            this.ObjectName = typedDS.FTBContainer[0].Name;
            // The stored Timestamp bytes are cast to Rowver; UpdateFolderRef casts this value back
            // to byte[] when it rebuilds the row.
            this.ObjectTimestamp = (Rowver)typedDS.FTBContainer[0].Timestamp;
            this.markedAsDeleted = typedDS.FTBContainer[0].MarkedAsDeleted;
            // Nullable columns are mapped to sentinel values instead of null: a null DateDeleted
            // becomes DateTime.MinValue, StorageID and GlobalVariableID become Guid.Empty,
            // Description and InitialStorageLocation become empty strings, and ActiveProcess
            // becomes false. Code that reads these fields must test for the sentinels.
            if (typedDS.FTBContainer[0].IsDateDeletedNull())
            {
                this.dateDeleted = DateTime.MinValue;
            }
            else
            {
                this.dateDeleted = typedDS.FTBContainer[0].DateDeleted;
            }
            this.parentID = typedDS.FTBContainer[0].ParentID;
            this.containerAttributes = typedDS.FTBContainer[0].Attributes;
            this.ObjectDateCreated = typedDS.FTBContainer[0].DateCreated;
            this.ObjectDateModified = typedDS.FTBContainer[0].DateModified;
            if (typedDS.FTBContainer[0].IsStorageIDNull())
            {
                // An empty storage ID is passed as it stands to the Storage constructor in
                // UpdateStorageLocation.
                this.storageID = System.Guid.Empty;
            }
            else
            {
                this.storageID = typedDS.FTBContainer[0].StorageID;
            }

            if (typedDS.FTBContainer[0].IsDescriptionNull())
            {
                this.ObjectDescription = "";
            }
            else
            {
                this.ObjectDescription = typedDS.FTBContainer[0].Description;
            }
            if (typedDS.FTBContainer[0].IsInitialStorageLocationNull())
            {
                this.initialstorageLocation = "";
            }
            else
            {
                this.initialstorageLocation = typedDS.FTBContainer[0].InitialStorageLocation;
            }
            // TypeID is read without a null test; Guid.Empty here marks an untyped folder and
            // skips the type data load at the end of this method.
            this.typeID = typedDS.FTBContainer[0].TypeID;

            // If the field is null then use System.Guid.Empty.
            if(typedDS.FTBContainer[0].IsGlobalVariableIDNull())
            {
                this.globalVariableID = System.Guid.Empty;
            }
            else
            {
                this.globalVariableID = typedDS.FTBContainer[0].GlobalVariableID;
            }
            
            // WF:  Active Workflows
            if (typedDS.FTBContainer[0].IsActiveProcessNull())
            {
                this.activeProcess = false;
            }
            else
            {
                this.activeProcess = typedDS.FTBContainer[0].ActiveProcess;
            }

            // Runs only after the row fields are set and before the type data load; HasPermission
            // later reads the Permissions value this prepares.
            InitObjectPermissions();

            // For a typed folder, the type is fetched from TypeFactory and its view is created
            // once if the type reports it missing. All of the type's columns for this ContainerID
            // are then read into objectData, which must hold exactly one row: zero rows or several
            // rows both raise FolderNotFound.
            if (typeID != Guid.Empty)
            {
                fortisType = TypeFactory.GetFactory().GetType(this.DB, typeID);
                if (!fortisType.ViewExists)
                {
                    CreateView(fortisType);
                    fortisType.ViewExists = true;
                }
                // Permission.None is passed as the column filter here, while the listing methods
                // below pass Permission.View.
                DataColumn[] AllColumns = GetColumnArray(fortisType, ACL.Permission.None);
                objectData = new DataSet(fortisType.Name);
                GetObjectRecords(objectData, fortisType.ViewName, fortisType.Name, AllColumns, typedDS.FTBContainer.ContainerIDColumn, this.FormatLiteral(this.ObjectID), false);
                if (objectData.Tables[0].Rows.Count != 1)
                {
                    throw new OALSafeException(rsMgr.GetText("FolderNotFound"));
                }
            }
        }

        /// <summary>
        /// Gets the extra columns that describe folder rows in result sets.
        /// </summary>
        protected override System.Data.DataColumn[] GetColumnData(DataTable table)
        {
            // Builds three new, unattached columns: the object type as Int32, the owning database
            // as Guid, and the container TypeID as Guid. Each call returns fresh DataColumn
            // objects, so the array can be added to a table without clashing with an earlier call.
            System.Data.DataColumn[] mappingColumns = new System.Data.DataColumn[] {  new System.Data.DataColumn(ObjectBase.objectTypeColumnName, System.Type.GetType("System.Int32")),
	                                                                                  new System.Data.DataColumn(ObjectBase.objectDBColumnName, System.Type.GetType("System.Guid")),
	                                                                                  new System.Data.DataColumn(typedDS.FTBContainer.TypeIDColumn.ColumnName, System.Type.GetType("System.Guid"))
                                                                                   };
            return mappingColumns;
        }

        /// <summary>
        /// Retrieves the path for this folder where folder values are in the form of "/folder".
        /// </summary>
        public override string GetPath()
        {
            // check permission; if no view exit...
            if (!this.HasPermission(ACL.Permission.View))
                return "";

            // The path is built recursively through FolderFactory, one folder fetch per ancestor,
            // until a folder with an empty ParentID returns the database display name instead of
            // its own name. Example: database "Archive", folder Reports under the top folder, Q1
            // under Reports gives "Archive/Reports/Q1". An ancestor without View returns "", so
            // the result would then begin with "/".
            if (parentID != System.Guid.Empty)
            {
                Folder folder = FolderFactory.GetFactory().GetFolder(this.DB, this.parentID);
                return folder.GetPath() + "/" + this.Name;
            }
            else
                return DB.DisplayName;
        }

        /**
        * Check if the destination folder is not a child folder of the source folder,
        * at any depth.
        * @param folderID Guid of the folder that is dragged.
        * @param destinationFolderID Guid of the folder where the folderID folder will be dropped.
        */
        public void isChildFolder(Guid folderID, Guid destinationFolderID)
        {
            // Walks the source folder's subtree depth first through FolderFactory and throws as
            // soon as any descendant equals the destination; it returns normally otherwise.
            // Example: A contains B and B contains C; isChildFolder(A, C) finds B, which is not C,
            // recurses into B, finds C and throws. This object only supplies the database.
            Folder srcFolder = (Folder)FolderFactory.GetFactory().GetFolder(this.DB, folderID);  // Use the factory method to create the folder object.
            Guid[] childIDs = srcFolder.getChildFolderIDs();
            foreach (Guid id in childIDs)
            {
                if (id == destinationFolderID)
                {
                    throw new OALSafeException("Cannot move folder. The destination folder is a subfolder of the source folder.");
                }
                isChildFolder(id, destinationFolderID);
            }
        }

        /// <summary>
        /// The top-folder delete refusal comes before the admin test, so even a database admin is
        /// denied Delete on a folder whose ParentID is empty; every other permission is granted to
        /// admins outright.
        /// </summary>
        internal override bool HasPermission(ACL.Permission permission)
        {
            // No one has delete access to the root folder
            if (parentID == Guid.Empty && permission == ACL.Permission.Delete)
                return false;

            //if user is DB admin, they get all permissions
            if (DB.IsUserDBAdmin)
                return true;

            // Non-admins are checked against this folder's permission bits; Manage and
            // ManagePermissions both map to HasFolderManagePermissions, and any other permission
            // value returns false.
            switch (permission)
            {
                case ACL.Permission.Add:
                    return ACL.HasFolderAdd(this.Permissions);
                case ACL.Permission.Modify:
                    return ACL.HasFolderModify(this.Permissions);
                case ACL.Permission.Delete:
                    return ACL.HasFolderDelete(this.Permissions);
                case ACL.Permission.View:
                    return ACL.HasFolderView(this.Permissions);
                case ACL.Permission.ManagePermissions:
                    return ACL.HasFolderManagePermissions(this.Permissions);
                case ACL.Permission.Manage:
                    return ACL.HasFolderManagePermissions(this.Permissions);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Extract attributes and set flags in objContainerProps
        /// </summary>
        private void ExtractFolderAttribBits(ContainerProperties objContainerProps)
        {
            // The attributes value is a bit mask: 1 is project container, 2 is closed, 4 is
            // inherit ACL and 8 is transfer data. Example: 13 = 1 + 4 + 8 gives ProjectContainer
            // true, ContainerClose false, InheritACL true and TransferData true.
            objContainerProps.ProjectContainer = (((containerAttributes & 1) == 1) ? true : false);
            if (objContainerProps.ProjectContainer)
            {
                objContainerProps.TransferData = (((containerAttributes & 8) == 8) ? true : false);
            }
            else
            {
                objContainerProps.TransferData = false;
            }

            // Bit 2 is the same bit that AddColumnData turns into the ClosedFolder column.
            objContainerProps.ContainerClose = (((containerAttributes & 2) == 2) ? true : false);
            objContainerProps.InheritACL = (((containerAttributes & 4) == 4) ? true : false);
            objContainerProps.TransferData = (((containerAttributes & 8) == 8) ? true : false);
        }


        /// <summary>
        /// Create a folder or a subfolder.
        /// </summary>
        /// <param name="containerProps">The properties of the new folder.</param>
        /// <param name="isProcess">True when the folder is created by a process.</param>
        /// <returns>The ID of the new folder.</returns>
        public Guid CreateFolder(ContainerProperties containerProps, bool isProcess)
        {
            // verify that this is not the inbox folder
            // we don't permit adding subfolders to the inbox.
            // if that rule changes, we'll just have to rework this code.
            if (!isProcess)
            {
                // Folders created by a process skip all three checks below: the inbox database
                // test, the Add permission and the rule that a project folder needs a type.
                if (this.DB.ID == InboxFactory.GetInboxDatabaseID())
                {
                    throw new OALException(rsMgr.GetText("InboxFolderViolation"));
                }

                // default is user must have folder-add
                // see Jira bug FTv3-153
                if (!this.HasPermission(ACL.Permission.Add))
                    throw new OALSafeException(rsMgr.GetText("NoFldrAddPerm"));

                // A project folder without a type ID is rejected before anything is written.
                if (containerProps.ProjectContainer && containerProps.TypeID == Guid.Empty)
                {
                    throw new OALException(rsMgr.GetText("ProjFldReqTypeID"));
                }
            }

            // The container row, its security record and the audit event share one transaction
            // scope. If any of them throws, or CreateContainer returns Guid.Empty and the method
            // leaves early, the scope is disposed without Complete and nothing is committed.
            using (TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
            {
                Guid objectId = this.CreateContainer(containerProps, System.Guid.Empty, System.Guid.Empty);
                if (System.Guid.Empty == objectId)
                    return System.Guid.Empty;

                ObjectSecurity objSecurity = new ObjectSecurity(this.DB);
                // The security record is given this folder's OwnerID, the owner of the parent,
                // together with the policy chosen in the new folder's properties.
                objSecurity.AddSecurityRecord(objectId, containerProps.SecPolicyID, this.OwnerID, DORLERIAObjectType.Folder, this.UseSystemDatabase);
                string aclName = GetACLName(containerProps.SecPolicyID);
                // The audited path is the parent's path plus the new name; when the parent's path
                // is "" for lack of View, the audited path starts with "/".
                string objectPath = GetPath() + "/" + containerProps.ContainerName;
                // Process-created folders are audited as a process starting a project container,
                // and all others as an ordinary container creation.
                if (isProcess)
                    Auditing.AuditEvent(this.DB.User, this.DB, objectId, aclName, DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes.eProcess, containerProps.ContainerName, objectPath, null, null, null, DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.eStartProjectContainer, null, true, null);
                else
                    Auditing.AuditEvent(this.DB.User, this.DB, objectId, aclName, DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes.eFolder, containerProps.ContainerName, objectPath, null, null, null, DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.eCreateContainer, null, true, null);
                scope.Complete();
                return objectId;
            }
        }

        public void DeleteFolder(Guid folderID)
        {
            // Acts on the folder this object holds: a soft delete through the AnyError option,
            // followed by a full purge. Purge repeats the closed and ManagePermissions checks that
            // the delete has already passed.
            DeleteUndeleteContainer(true, false, MultiSelectOptions.AnyError);
            Purge(PurgeOptions.eAll);
        }

        /// <summary>
        /// With MultiSelectOptions.None, any exception is rewrapped as an OALException whose
        /// message is chosen by priority: delete first, then undelete with contents, then plain
        /// undelete. With any other option, exceptions pass through unwrapped, and only a -1 result
        /// is turned into a partial-failure exception.
        /// </summary>
        public void DeleteUndeleteContainer(bool delete, bool undeleteContents, MultiSelectOptions option)
        {
            // if no select option is set, use old behavior
            if (option == MultiSelectOptions.None)
            {
                // if no select option is set, use old behavior
                try
                {
                    // The private worker below does the checks and the work; this wrapper only
                    // chooses how failures are reported.
                    deleteUndeleteContainer(delete, undeleteContents, option);
                }
                catch (Exception e)
                {
                    if (delete)
                    {
                        throw new OALException(rsMgr.GetText("DeleteFolderError"), e);
                    }
                    if (undeleteContents)
                    {
                        throw new OALException(rsMgr.GetText("UndeleteFolderContentsError"), e);
                    }
                    throw new OALException(rsMgr.GetText("UndeleteFolderError"), e);
                }
            }
            else
            {
                // otherwise, use updated behavior
                int returnCode = this.deleteUndeleteContainer(delete, undeleteContents, option);
                // -1 is the value DeleteUndeleteSubContainers produces when any direct subfolder
                // reports a failure.
                if (returnCode == -1)
                {
                    if (delete)
                    {
                        throw new OALException(rsMgr.GetText("PartialContainerDeleteError"));
                    }
                    else
                    {
                        throw new OALException(rsMgr.GetText("PartialContainerUnDeleteError"));
                    }
                }
            }
        }

        /// <summary>
        /// Performs the checks for both delete and undelete: a closed folder cannot be changed, and
        /// ManagePermissions is required, not Delete.
        /// </summary>
        private int deleteUndeleteContainer(bool delete, bool undeleteContents, MultiSelectOptions option)
        {
            if (this.IsClosed)
            {
                throw new OALException(rsMgr.GetText("NoClsFldrDel"));
            }
            if (!this.HasPermission(ACL.Permission.ManagePermissions))
            {
                throw new OALSafeException(rsMgr.GetText("NoManagePerm"));
            }

            // An undelete is refused while the parent is still marked as deleted, so a deleted
            // tree has to be restored from the top down. For a folder with an empty ParentID, the
            // parent fetched is whatever EstablishObject resolves for Guid.Empty.
            if (!delete)
            {
                Folder parent = FolderFactory.GetFactory().GetFolder(this.DB, this.parentID);
                if (parent.MarkedAsDeleted)
                {
                    throw new OALException(rsMgr.GetText("FldMstFrtUndeleteFolder"));
                }
            }

            // if no select option is set, use old behavior
            // to support callers which do not use the select options
            if (option == MultiSelectOptions.None)
            {
                // The old behaviour wraps the base delete or undelete in its own scope and
                // completes it. The newer options run without a scope of their own, so the work
                // joins whatever ambient transaction the caller has.
                using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(this.scopeOption, this.options))
                {
                    // pass current transaction as transaction parameter
                    System.Transactions.TransactionInterop.GetTransmitterPropagationToken(System.Transactions.Transaction.Current);

                    // The factory cache entry for this folder is dropped only after the base call
                    // returns, so a failed delete leaves the cached object in place.
                    base.DeleteUndeleteContainer(delete, undeleteContents, option);
                    FolderFactory.GetFactory().DeleteObjectFromCache(this.ID);
                    scope.Complete();
                    return 0;
                }
            }
            else
            {
                base.DeleteUndeleteContainer(delete, undeleteContents, option);
                FolderFactory.GetFactory().DeleteObjectFromCache(this.ID);
                return 0;
            }
        }

        /// <summary>
        /// Deletes or undeletes every direct subfolder of this folder; returns -1 if any of them failed.
        /// </summary>
        protected override int DeleteUndeleteSubContainers(bool delete, bool undeleteContents, MultiSelectOptions option)
        {
            // retrieve all direct sub-containers of the current container
            int returnCode = 0;
            // Reads the IDs of the direct children only, loads each through the factory and runs
            // the private worker on it, so every child is checked for closed state and
            // ManagePermissions in its own right. An exception from a child stops the loop and
            // propagates. OR-ing with -1 keeps the result at -1 once set: 0 | -1 = -1 and -1 | -1
            // = -1, so the method returns 0 or -1.
            DataTable dt = GetObjectRecords(typedDS.FTBContainer, new DataColumn[] { typedDS.FTBContainer.ContainerIDColumn }, typedDS.FTBContainer.ParentIDColumn, this.FormatLiteral(ID)).Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                Folder childFolder = FolderFactory.GetFactory().GetFolder(this.DB, (Guid)row[0]);
                if (childFolder.deleteUndeleteContainer(delete, undeleteContents, option) != 0)
                {
                    returnCode = returnCode | -1;
                }
            }
            return returnCode;
        }

        public int Purge(PurgeOptions purgeOption)
        {
            // eAll is the only purge option accepted; any other value throws InvParam before the
            // closed and permission checks are made.
            if (purgeOption != PurgeOptions.eAll)
            {
                throw new OALException(rsMgr.GetText("InvParam"));
            }

            if (this.IsClosed)
            {
                throw new OALException(rsMgr.GetText("NoClsFldrDel"));
            }
            // A missing ManagePermissions right throws a plain OALException here, whereas the
            // delete path throws OALSafeException for the same case.
            if (!this.HasPermission(ACL.Permission.ManagePermissions))
            {
                throw new OALException(rsMgr.GetText("NoManagePerm"));
            }

            return PurgeContainer(purgeOption);
        }

        /// <summary>
        /// Gets database folder id of first folder in FolderID Column of FTBContainer. Skips the root.
        /// </summary>
        internal Guid GetDatabaseFolderID()
        {
            // Lists the IDs of all containers whose ParentID is empty and returns the first one
            // that differs from Process.rootID. If every such ID is the root, or there are none,
            // RootDatabaseFolderNotFound is thrown.
            Guid[] idPresent = GetIDs(this.typedDS.FTBContainer, this.typedDS.FTBContainer.ContainerIDColumn, this.typedDS.FTBContainer.ParentIDColumn, FormatLiteral(Guid.Empty));

            // Removing the Root from the result set
            foreach (Guid x in idPresent)
            {
                if (x != Process.rootID)
                {
                    return x;
                }
            }
            throw new OALException(Server.ResourceMgr.ResourceMgr.GetInstance().GetText("RootDatabaseFolderNotFound"));
        }

        /// <summary>
        /// Moves the source folder with its subfolders and documents under the destination parent folder
        /// in the same database. If MoveFiles is true, the copied files of the documents are removed afterwards.
        /// </summary>
        /// <param name="failureOptions"></param>
        /// <param name="MoveFiles"></param>
        public bool MoveFolder(System.Guid SourceDbID, System.Guid DestDbID, System.Guid SourceFldrID, System.Guid DestParentFldrID, MultiSelectOptions failureOptions, bool MoveFiles)
        {
            // Moving a folder onto itself is rejected first, then isChildFolder throws if the
            // destination lies anywhere inside the source tree; both checks run before the
            // transaction scope is opened.
            if (SourceFldrID == DestParentFldrID)
                throw new OALSafeException("Cannot move folder. The destination folder is the same as the source folder.");

            isChildFolder(SourceFldrID, DestParentFldrID);

            bool FileMoveError = false;
            using (TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
            {
                System.Collections.ArrayList copiedFiles = new System.Collections.ArrayList();
                int FileError = 0;
                // MoveInDB checks and moves the documents of the whole source tree and collects
                // the copied file paths. UpdateFolderRef then reparents the row this object holds,
                // not SourceFldrID. An empty destination is replaced by the first database folder
                // from GetDatabaseFolderID.
                this.MoveInDB(SourceFldrID, failureOptions, MoveFiles, copiedFiles, out FileMoveError);
                if (DestParentFldrID.Equals(System.Guid.Empty))
                {
                    DestParentFldrID = GetDatabaseFolderID();
                }

                this.UpdateFolderRef(DestParentFldrID);

                // Deleting the copied files runs inside the scope, but its exception is swallowed
                // and only counted, so a file cleanup failure cannot undo the database move unless
                // the option below turns it into a throw.
                if (MoveFiles)
                {
                    try
                    {
                        Document tempDoc = new Document(this.DB);
                        tempDoc.DeleteCopiedFiles(false, copiedFiles);

                    }
                    catch (System.Exception)
                    {
                        FileError++;
                    }

                }

                // With MultiSelectOptions.None, a file cleanup error throws and the scope is left
                // without Complete, so the move is rolled back; with any other option the move is
                // committed and the method returns false.
                if (FileError > 0)
                {
                    if (failureOptions == MultiSelectOptions.None)
                        throw new OALException("FileMoveException");
                    else
                        FileMoveError = true;
                }
                scope.Complete();
            }
            return !FileMoveError;
        }

        private void UpdateFolderRef(System.Guid DestParentFldrID)
        {
            // The destination folder is loaded first so the moved folder's name can be made unique
            // among the destination's children; the cleaned name replaces ObjectName before the
            // row is rebuilt.
            Folder destinationFolder = FolderFactory.GetFactory().GetFolder(this.DB, DestParentFldrID);
            this.ObjectName = this.TestUniquenessAndCleanName(destinationFolder, this.ObjectName, false);

            // Clear table because GetFolder loaded it.
            typedDS.FTBContainer.Clear();
            // The row is rebuilt from the object's fields after the table is cleared. DateDeleted
            // is reset to DBNull for a folder not marked deleted, because EstablishObject stored
            // the DateTime.MinValue sentinel in place of the original null.
            ContainerDS.FTBContainerRow newRow = typedDS.FTBContainer.AddFTBContainerRow(this.ObjectID, this.TypeID, this.parentID, this.OwnerID, this.containerAttributes, this.markedAsDeleted, this.Name, (byte[])this.ObjectTimestamp, this.InitialStorageLocation, this.storageID, this.DateCreated, this.DateModified, this.dateDeleted, this.Description, this.globalVariableID, System.Guid.Empty, this.activeProcess);
            if (!this.markedAsDeleted)
                newRow[typedDS.FTBContainer.DateDeletedColumn.Ordinal] = System.DBNull.Value;
            // AcceptChanges makes the rebuilt row count as unchanged before ParentID is set, so
            // ParentID is the only column that differs from the original values when the row is
            // written.
            typedDS.AcceptChanges();
            typedDS.FTBContainer[0].ParentID = DestParentFldrID;

            // Writes only ParentID, keyed on ContainerID; ResetLocation then receives the new
            // parent and the possibly renamed name.
            this.UpdateDataTableRecords(
                new System.Data.DataTable[] { typedDS.FTBContainer },
                new string[] { typedDS.FTBContainer.TableName },
                new System.Data.DataColumn[] { typedDS.FTBContainer.ParentIDColumn },
                new System.Data.DataColumn[] { typedDS.FTBContainer.ContainerIDColumn });
            ResetLocation(this.ObjectID, DestParentFldrID, DORLERIAObjectType.Folder, this.ObjectName);
        }


        /// <summary>
        /// Used in the move folder method this is a recursive method that move a folder function
        /// between folders in the same DB. This function moves the documents along with the 
        /// folders.
        /// </summary>
        /// <param name="SourceFldrID">The ID of the Folder to Move</param>
        /// <param name="failureOptions">The option for continuing on failure or not to exit.</param>
        /// <param name="MoveFiles">Indicates whether or not files on the file system should be moved.</param>
        private void MoveInDB(System.Guid SourceFldrID, MultiSelectOptions failureOptions, bool MoveFiles, System.Collections.ArrayList copiedFiles, out bool fileMoveException)
        {
            // Recurses through the source tree and moves no folder rows of its own. For each
            // folder it checks closed state and Folder_Manage_Permissions, moves that folder's
            // documents, then descends into the children. Because a folder's documents move before
            // its subfolders are checked, a closed or forbidden subfolder throws after earlier
            // documents have moved; the caller's scope then ends without Complete.
            fileMoveException = false;

            object[][] trows;
            System.Data.DataColumn[] TableColumnArray;
            Folder folder = FolderFactory.GetFactory().GetFolder(this.DB, SourceFldrID);
            if (folder.IsClosed)
            {
                OALException Ex = new OALException(rsMgr.GetText("NoClsFldrMove"));
                throw new OALSafeException(rsMgr.GetText("CannotMoveFldr"), Ex);
            }

            if (!folder.ACLPermissions.Folder_Manage_Permissions)
            {
                OALException Ex = new OALException(rsMgr.GetText("NoMoveFldrPerm"));
                throw new OALSafeException(rsMgr.GetText("CannotMoveFldr"), Ex);
            }

            // Move the documents of the folder
            Document doc = new Document(this.DB);
            // MoveDocsInFolder assigns fileMoveException, which replaces the false set above; the
            // children's flags are then OR-ed in, so one failure anywhere in the subtree makes the
            // result true.
            doc.MoveDocsInFolder(SourceFldrID, System.Guid.Empty, this.DB.ID, failureOptions, copiedFiles, MoveFiles, out fileMoveException);

            TableColumnArray = new DataColumn[] {
						this.typedDS.FTBContainer.ContainerIDColumn};
            trows = this.GetRows(this.typedDS.FTBContainer, TableColumnArray, this.typedDS.FTBContainer.ParentIDColumn, this.FormatLiteral(SourceFldrID));
            foreach (object[] trow in trows)
            {
                bool childFileMoveException;
                this.MoveInDB((System.Guid)trow[0], failureOptions, MoveFiles, copiedFiles, out childFileMoveException);
                fileMoveException = fileMoveException || childFileMoveException;
            }
        }


        /// <summary>
        /// Used in the move folder method for moving a folder across the Database. This 
        /// function moves the documents along with the folders.
        /// </summary>
        /// <param name="SourceFldrID">The ID of the Folder to Move</param>
        /// <param name="DestParentFldrID">The Destination parent Folder ID</param>
        /// <param name="destDB">The Database object of the target Database</param>
        /// <param name="failureOptions">The option for continuing on failure or not to exit.</param>
        /// <param name="MoveFiles">Indicates whether or not files on the file system should be moved.</param>
        private void MoveAcrossDBs(System.Guid SourceFldrID, System.Guid DestParentFldrID, Database destDB, MultiSelectOptions failureOptions, System.Collections.ArrayList copiedFiles, bool MoveFiles, out bool fileMoveException, ref int FileError)
        {
            // Builds a copy of each source folder under the destination parent in another
            // database, moves its documents and queries, recurses into the children with the new
            // folder as their parent, and only then purges the source folder. Source folders are
            // therefore purged bottom up, deepest first.
            fileMoveException = false;
            object[][] trows;
            System.Data.DataColumn[] TableColumnArray;
            Folder srcFolder = new Folder(this.DB, SourceFldrID);
            Folder destFolder = new Folder(destDB, DestParentFldrID);
            ContainerProperties folderProps = srcFolder.GetContainerProperties();

            ContainerDS typedfldrDS = srcFolder.typedDS;

            // The flag is set on the destination folder object before CreateFolder is called on
            // it.
            destFolder.useOldContainerID = true;

            // The closed and permission checks run before CreateFolder, so a refused folder leaves
            // nothing created at the destination.
            if (srcFolder.IsClosed)
            {
                OALException Ex = new OALException(rsMgr.GetText("NoClsFldrMove"));
                throw new OALSafeException(rsMgr.GetText("CannotMoveFldr"), Ex);
            }

            if (!srcFolder.ACLPermissions.Folder_Manage_Permissions)
            {
                OALException Ex = new OALException(rsMgr.GetText("NoMoveFldrPerm"));
                throw new OALSafeException(rsMgr.GetText("CannotMoveFldr"), Ex);
            }

            // CreateFolder is called as a non-process creation, so the destination must not be the
            // inbox database and the current user needs Add permission on the destination parent.
            System.Guid newFolderID = destFolder.CreateFolder(folderProps, false);

            Document doc = new Document(this.DB);

            // Both lists are set to empty before the move so that the AddRange calls afterwards
            // always have a list to read, even when MoveDocsInFolder adds nothing.
            doc.FullTextFiles = new List<FullTextIndexFileInfo>();
            doc.FullTextTypeIDs = new List<Guid>();

            // Move the documents from source db to destination database
            doc.MoveDocsInFolder(SourceFldrID, newFolderID, destDB.ID, failureOptions, copiedFiles, MoveFiles, out fileMoveException);

            // Full-text file and type information gathered for each folder is accumulated on this
            // object across the whole recursion.
            this._fullTextFilesInfoCollection.AddRange(doc.FullTextFiles);
            this._fullTextTypeFileInfo.AddRange(doc.FullTextTypeIDs);

            // Move queries to destination DB
            Query queryFactory = new Query(this.DB);
            System.Guid[] QueriesIDs = queryFactory.GetQueryIDs(SourceFldrID);
            if (QueriesIDs.Length > 0)
            {
                // A query object fetched with the empty ID serves only to move the whole batch of
                // query IDs to the destination database in a single Move call.
                Query qobj = (Query)QueryFactory.GetFactory().GetQuery(this.DB, System.Guid.Empty);
                qobj.Move(QueriesIDs, SourceFldrID, destDB);
            }

            //End of query handling.
            TableColumnArray = new DataColumn[] {
						typedfldrDS.FTBContainer.ContainerIDColumn};
            // The children are read using the source folder's own dataset tables, filtered on
            // ParentID equal to the source folder.
            trows = this.GetRows(typedfldrDS.FTBContainer, TableColumnArray, typedfldrDS.FTBContainer.ParentIDColumn, this.FormatLiteral(SourceFldrID));
            foreach (object[] trow in trows)
            {
                bool childFileMoveException;
                this.MoveAcrossDBs((System.Guid)trow[0], newFolderID, destDB, failureOptions, copiedFiles, MoveFiles, out childFileMoveException, ref FileError);
                fileMoveException = fileMoveException || childFileMoveException;
            }
            // Removes the documents from the nessecary DBs, and removes the Container and any subcontainers
            // from the source DB.
            try
            {
                // Any failure while purging the source folder, removing its name or dropping the
                // cache entry is rewrapped as RecordMoveException. The cache entry dropped is this
                // object's ID, not the source folder's ID.
                srcFolder.Purge(PurgeOptions.eAll);
                srcFolder.RemoveName(srcFolder.ObjectID);
                FolderFactory.GetFactory().DeleteObjectFromCache(this.ID);
            }
            catch (System.Exception ex)
            {
                throw new OALException("RecordMoveException", ex);
            }
        }


        /// <summary>
        /// Copies the folder to the destination folder.
        /// </summary>
        public bool CopyFolder(System.Guid SourceDbID, System.Guid DestDbID, System.Guid SourceFldrID, System.Guid DestParentFldrID, MultiSelectOptions failureOptions, bool CopyFile, UserGrp user)
        {
            // The self and subfolder checks match MoveFolder, including the move wording of the
            // message.
            if (SourceFldrID == DestParentFldrID)
                throw new OALSafeException("Cannot move folder. The destination folder is the same as the source folder.");

            isChildFolder(SourceFldrID, DestParentFldrID);

            bool fileMoveException = false;
            using (TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
            {
                System.Collections.ArrayList copiedFiles = new System.Collections.ArrayList();
                int FileError = 0;

                // The destination database is fetched for the current user, and without CopyFile
                // the copied-file list is set to null; CopyObject only hands the list to document
                // copying when CopyFile is true.
                Database destDB = DatabaseFactory.GetFactory().GetDatabase(DestDbID, this.DB.User);
                if (!CopyFile)
                {
                    copiedFiles = null;
                }

                CopyObject(SourceFldrID, DestParentFldrID, destDB, failureOptions, copiedFiles, CopyFile, out fileMoveException, ref FileError, user);
                // FileError is set by CopyObject whenever document copying reports a failure,
                // anywhere in the tree; the throw leaves the scope without Complete, so every
                // folder created so far is rolled back.
                if (FileError > 0)
                {
                    throw new OALSafeException(DORLERIA.Fortis.OAL.Internal.ObjectBase.rsMgr.GetText("documentCopyErrors"));
                }
                scope.Complete();
            }
            return !fileMoveException;
        }

        /// <summary>
        /// Recursive method that copies a folder with its documents, queries and subfolders
        /// under the destination parent folder.
        /// </summary>
        /// <param name="SourceFldrID">The ID of the Folder to copy</param>
        /// <param name="DestParentFldrID">The Destination Parent Folder ID</param>
        /// <param name="failureOptions">The option for continuing on failure or not to exit.</param>
        /// <param name="CopyFile">Indicates whether or not the documents should be copied.</param>
        private void CopyObject(System.Guid SourceFldrID, System.Guid DestParentFldrID, Database destDB, MultiSelectOptions failureOptions, System.Collections.ArrayList copiedFiles, bool CopyFile, out bool fileMoveException, ref int FileError, UserGrp user = null)
        {
            // Creates a new folder under the destination parent for each source folder, copies its
            // documents and queries, and then recurses into the children with the new folder as
            // their parent.
            fileMoveException = false;
            object[][] trows;
            System.Data.DataColumn[] TableColumnArray;
            Folder srcFolder = new Folder(this.DB, SourceFldrID);
            Folder destFolder = new Folder(destDB, DestParentFldrID);
            ContainerProperties folderProps = srcFolder.GetContainerProperties();

            ContainerDS typedfldrDS = srcFolder.typedDS;
            //Copying the folder within the same folder will add a "(Copy of _______)" on the folder
            //name need to check if new folder name is unique.
            folderProps.ContainerName = GetUniqueName(destFolder, folderProps.ContainerName);
            System.Guid newFolderID = destFolder.CreateFolder(folderProps, false);
            Folder newFolder = FolderFactory.GetFactory().GetFolder(destDB, newFolderID);// Use the factory method to get the created folder.
            // The activity total is the number of non-deleted master versions directly in the
            // source folder. A count of zero yields Guid.Empty, and the document copy below is
            // then skipped; for example, an empty folder creates no activity and copies no
            // documents.
            Guid activityID = this.createCopyFolderActivity(this.GetMasterVersionIDsCount(SourceFldrID), newFolder.Name);
            // The folder message queue is checked and created before documents are copied; errors
            // there are logged only and do not stop the copy.
            this.EnsureFolderQueue();

            Document doc = new Document(this.DB);
            if (CopyFile && (activityID != System.Guid.Empty))
            {
                doc.CopyDocsInFolder(SourceFldrID, newFolderID, destDB.ID, failureOptions, copiedFiles, CopyFile, out fileMoveException, activityID, user);
            }

            // A document copy failure sets FileError and returns before the queries and subfolders
            // of this folder are copied; CopyFolder then throws and the scope rolls back.
            if (fileMoveException)
            {
                FileError = 1;
                return;
            }

            //  Copy Query of CopyFolder
            Query queryFactory = new Query(this.DB);
            Guid[] QueriesIDs = queryFactory.GetQueryIDs(SourceFldrID);
            if (QueriesIDs.Length > 0)
            {
                // Queries are copied one by one into the new folder in the destination database,
                // each loaded through QueryFactory.
                foreach (Guid queryObject in QueriesIDs)
                {
                    Query q = (Query)QueryFactory.GetFactory().GetQuery(this.DB, queryObject);
                    q.CopyQuery(destDB.ID, newFolderID);
                }
            }
            //End of query handling.
            TableColumnArray = new DataColumn[] {
						typedfldrDS.FTBContainer.ContainerIDColumn};
            // The children are read using the source folder's dataset tables, and each recursion
            // reuses the same copied-file list, FileError counter and user.
            trows = this.GetRows(typedfldrDS.FTBContainer, TableColumnArray, typedfldrDS.FTBContainer.ParentIDColumn, this.FormatLiteral(SourceFldrID));
            foreach (object[] trow in trows)
            {
                bool childFileMoveException;
                this.CopyObject((System.Guid)trow[0], newFolderID, destDB, failureOptions, copiedFiles, CopyFile, out childFileMoveException, ref FileError, user);
                fileMoveException = fileMoveException || childFileMoveException;
            }
        }

        /// <summary>
        /// Fills an active document-copy activity record with zero items complete and a total of
        /// itemsCount. The activity object is fetched from the factory in every case, but Set is
        /// called only when itemsCount is greater than zero, and only then is a real activity ID
        /// returned.
        /// </summary>
        private Guid createCopyFolderActivity(int itemsCount, string folderName)
        {
            ActivityInfo actInfo = new ActivityInfo();
            actInfo.TotalItems = itemsCount;
            actInfo.Name = folderName;
            actInfo.ItemsComplete = 0;
            actInfo.ActType = DORLERIA.FortisBlue.Server.DataContracts.ActivityType.aDocCopy;
            actInfo.State = DORLERIA.FortisBlue.Server.DataContracts.ActivityState.aActive;

            Activity act = ActivityFactory.GetFactory().GetActivity(DB, Guid.Empty);
            // createing Activity for foldercopy
            if (itemsCount > 0)
            {
                Guid actID = act.Set(actInfo);

                return actID;
            }
            return Guid.Empty;

        }

        private void EnsureFolderQueue()
        {
            try
            {
                // Works on a local private queue. Create is called with transactional set to true;
                // in both branches the group Everyone is given full control, so every call
                // reapplies the permission to an existing queue.
                if (!(MessageQueue.Exists(@".\private$\FortisBlueFolder")))
                {
                    MessageQueue.Create(@".\private$\FortisBlueFolder", true);
                    MessageQueue MessageQ = new MessageQueue(@".\private$\FortisBlueFolder");
                    MessageQ.SetPermissions("Everyone", MessageQueueAccessRights.FullControl);
                }
                else
                {
                    MessageQueue MessageQ = new MessageQueue(@".\private$\FortisBlueFolder");
                    MessageQ.SetPermissions("Everyone", MessageQueueAccessRights.FullControl);
                }

            }
            catch (Exception e)
            {
                // Any queue error is logged and swallowed, so callers continue whether or not the
                // queue exists.
                LogManager.LogError(e);
            }
        }
        #region SearchFolderCopy

        protected override void getList(DataTable dt, DataTable querydt, DORLERIA.FortisBlue.Server.DataContracts.Container containerInfo)
        {
            // Builds a child tree from one flat table: DataTable.Select picks the rows whose
            // ParentID equals this folder, and the ChildFolders array is sized to exactly that
            // number of rows. containerInfo must be a Folder contract; with any other type the as
            // cast gives null and the next assignment throws.
            string Colname = FormatSelectColumnname(typedDS.FTBContainer.ParentIDColumn.ColumnName);
            string format = Colname + "=" + this.FormatLiteral(this.ID);
            DataRow[] drows = dt.Select(format);
            DORLERIA.FortisBlue.Server.DataContracts.Folder folder = containerInfo as DORLERIA.FortisBlue.Server.DataContracts.Folder;
            folder.ChildFolders = new DORLERIA.FortisBlue.Server.DataContracts.Folder[drows.Length];
            int i = 0;
            foreach (DataRow drow in drows)
            {
                Guid containerId = (Guid)drow[typedDS.FTBContainer.ContainerIDColumn.ColumnName];
                Folder f = FolderFactory.GetFactory().GetFolder(this.DB, containerId);        // Use the factory method to create the folder object.
                folder.ChildFolders[i] = new DORLERIA.FortisBlue.Server.DataContracts.Folder();
                // Each child contract is filled with setContainerInfo(false), whereas GetFolder
                // passes true for a single folder; the child then recurses with the same tables to
                // fill its own subtree.
                f.setContainerInfo(folder.ChildFolders[i], false);

                f.getList(dt, querydt, folder.ChildFolders[i]);
                i++;
            }
            {
                // When a query table is supplied, the queries whose ParentFolderID matches the
                // contract's ID are attached, and IsFederated is taken from each query loaded
                // through QueryFactory.
                if (querydt != null)
                {
                    // do query search 
                    QueryDS typedqryDS = new QueryDS();
                    Colname = FormatSelectColumnname(typedqryDS.FTBQuery.ParentFolderIDColumn.ColumnName);
                    format = Colname + "=" + this.FormatLiteral(((DORLERIA.FortisBlue.Server.DataContracts.Base)folder).ID);
                    DataRow[] qrows = querydt.Select(format);
                    folder.Queries = Query.GetQueriesFromTable(qrows);
                    for (int j = 0; j < folder.Queries.Length; j++)
                    {
                        Query q = QueryFactory.GetFactory().GetQuery(DB, folder.Queries[j].ID); // Use the factory to create the query object.
                        folder.Queries[j].IsFederated = q.IsFederated;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Gets the folder tree starting at this folder.
        /// </summary>
        public DORLERIA.FortisBlue.Server.DataContracts.Folder[] GetFolderList()
        {
            // Returns a one-element array holding this folder and its tree. The ChildFolders array
            // is replaced by an empty one when null, only at this top level, so callers get an
            // empty array rather than null there.
            DORLERIA.FortisBlue.Server.DataContracts.Folder[] results = new DORLERIA.FortisBlue.Server.DataContracts.Folder[1];

            results[0] = new DORLERIA.FortisBlue.Server.DataContracts.Folder();
            GetContainerList(results[0]);

            if (results[0].ChildFolders == null)
                results[0].ChildFolders = new DORLERIA.FortisBlue.Server.DataContracts.Folder[0];

            return results;
        }

        /// <summary>
        /// Gets the folder from this OALFolder object.  If the user does not have View permission on the folder
        /// or its type, an exception is thrown; otherwise the folder information is populated.
        /// </summary>
        public DORLERIA.FortisBlue.Server.DataContracts.Folder GetFolder()
        {
            // Check Folder permissions and check Fortis Type
            // permissions
			if (!this.HasPermission(ACL.Permission.View)  || !this.TestTypeViewPermission())
			{
                // Both View on the folder and TestTypeViewPermission must pass; either failure
                // raises the same NoViewPerm exception.
                throw new OALSafeException(rsMgr.GetText("NoViewPerm"));
            }
            DORLERIA.FortisBlue.Server.DataContracts.Folder results = new DORLERIA.FortisBlue.Server.DataContracts.Folder();
            setContainerInfo(results, true);
            return results;
        }

        /// <summary>
        /// Inserts a new folder in the FORTIS Document Server using the DataContracts.Folder object.
        /// </summary>
        /// <param name="folder">The folder to add.</param>
        /// <returns>The ID of the folder added.</returns>
        public System.Guid CreateFolder(DORLERIA.FortisBlue.Server.DataContracts.Folder folder)
        {
            // Contract-based creation always makes an untyped, open, non-project folder that
            // inherits its ACL and has no global variable; only the name, description, storage
            // location and security policy come from the contract.
            ContainerProperties containerProps = new ContainerProperties();
            containerProps.ContainerName = folder.Name;
            containerProps.Description = folder.Description;
            containerProps.InitialStorageLocation = folder.StorageLocation;
            containerProps.SecPolicyID = folder.SecurityPolicyID;
            containerProps.TypeID = System.Guid.Empty;
            containerProps.ContainerClose = false;
            containerProps.ProjectContainer = false;
            containerProps.InheritACL = true;
            // Blank out the global variable id during creation.
            containerProps.GlobalVariableID = System.Guid.Empty;

            // The storage location is checked only when it is not inherited. Path.GetFullPath
            // throws on a null, empty or malformed path, and any such exception becomes
            // InvalidPath; it does not check that the directory exists.
            if (!folder.StorageLocationIsInherited)
            {
                // check to see if the path is a valid Windows path
                try
                {
                    System.IO.Path.GetFullPath(folder.StorageLocation);
                }
                catch (Exception)
                {
                    throw new OALSafeException(rsMgr.GetText("InvalidPath"));
                }
            }

            // The folder is created as a non-process creation, so the inbox database and Add
            // permission checks apply.
            return CreateFolder(containerProps, false);
        }

        #region TypedDataSet
        /// <summary>
        /// Retrieves the typed subfolders of this folder, one table per type.
        /// </summary>
        public DataSet GetTypedFolders()
        {
            // RowLimit is forced to 0 for the queries below and restored in finally, so the
            // caller's limit comes back even when an exception is thrown. Every exception,
            // including the permission failure, is rewrapped as GetTypedFolders.
            int origRowLimit = this.RowLimit;
            try
            {

                // Check Folder permissions
                if (!HasPermission(ACL.Permission.View) || !this.TestTypeViewPermission())
                {
                    throw new OALException(rsMgr.GetText("NoFldrViewPerm"));
                }

                RowLimit = 0;
                DataSet dsTypeIDs = new DataSet("TypeIDs");
                DataColumn[] typeIDColumn = new DataColumn[] { typedDS.FTBContainer.TypeIDColumn };
                // The first query collects the TypeID values of this folder's direct children;
                // untyped children, whose TypeID is Guid.Empty, are skipped in the loop and do not
                // appear in the result.
                GetObjectRecords(dsTypeIDs, typedDS.FTBContainer.TableName, null, typeIDColumn, typedDS.FTBContainer.ParentIDColumn, this.FormatLiteral(this.ObjectID), true);

                DataSet dsResults = new DataSet("GetFolders");
                foreach (DataRow row in dsTypeIDs.Tables[0].Rows)
                {
                    Guid typeID = (Guid)row[typedDS.FTBContainer.TypeIDColumn.ColumnName];
                    if (!typeID.Equals(Guid.Empty))
                    {
                        FortisType fortisType = TypeFactory.GetFactory().GetType(this.DB, typeID);
                        // A type's view is created at most once per type object, and only here,
                        // before its rows are read.
                        if (!fortisType.ViewExists)
                        {
                            CreateView(fortisType);
                            fortisType.ViewExists = true;
                        }
                        DataColumn[] ColumnArray = GetColumnArray(fortisType, ACL.Permission.View);

                        string viewName;
                        string tableName;
                        if (typeID == Guid.Empty)
                        {
                            viewName = typedDS.FTBContainer.TableName;
                            tableName = "Folder";
                        }
                        else
                        {
                            viewName = fortisType.ViewName;
                            tableName = fortisType.Name;
                        }

                        RowLimit = 0;
                        long rowCount;
                        // Each type's viewable child rows go into a table named after the type,
                        // with only the columns the user may view. A type that occurs twice in the
                        // first query's result would make the second ExtendedProperties.Add for
                        // that table throw.
                        GetViewableRecords(dsResults, viewName, tableName, ColumnArray, typedDS.FTBContainer.ParentIDColumn, this.FormatLiteral(ObjectID), typedDS.FTBContainer.MarkedAsDeletedColumn, null, false, null, false, out rowCount);

                        string primaryFieldName = "";
                        if (typeID != Guid.Empty)
                        {
                            // The primary field is exposed only when it is the Name column or the
                            // user can view it; otherwise the PrimaryField property is set to "".
                            if (fortisType.PrimaryField.ColumnViewName == typedDS.FTBContainer.NameColumn.ColumnName || fortisType.PrimaryField.HasPermission(ACL.Permission.View))
                            {
                                primaryFieldName = fortisType.PrimaryField.ColumnViewName;
                            }
                        }
                        {
                            dsResults.Tables[tableName].ExtendedProperties.Add("PrimaryField", primaryFieldName);
                        }

                        AddColumnData(dsResults, fortisType.Name, FortisObjectType.Folder);
                        SetColumnProperties(dsResults, fortisType);
                    }
                }

                return dsResults;
            }
            catch (Exception e)
            {
                throw new OALException(rsMgr.GetText("GetTypedFolders"), e);
            }
            finally
            {
                this.RowLimit = origRowLimit;
            }
        }
        /// <summary>
        /// Retrieves the typed subfolders of this folder that are marked as deleted, one table per type.
        /// </summary>
        public DataSet GetMarkedAsDeletedTypedFolders()
        {
            // Same flow as GetTypedFolders, with RowLimit restored in finally and every exception
            // rewrapped as GetTypedFolders, but the rows come from
            // GetViewableMarkedAsDeletedRecords and no missing view is created first.
            int origRowLimit = this.RowLimit;
            try
            {
                // Check Folder permissions
                if (!HasPermission(ACL.Permission.View) || !this.TestTypeViewPermission())
                {
                    throw new OALException(rsMgr.GetText("NoFldrViewPerm"));
                }

                RowLimit = 0;
                DataSet dsTypeIDs = new DataSet("TypeIDs");
                DataColumn[] typeIDColumn = new DataColumn[] { typedDS.FTBContainer.TypeIDColumn };
                GetObjectRecords(dsTypeIDs, typedDS.FTBContainer.TableName, null, typeIDColumn, typedDS.FTBContainer.ParentIDColumn, this.FormatLiteral(this.ObjectID), true);

                DataSet dsResults = new DataSet("GetFolders");
                foreach (DataRow row in dsTypeIDs.Tables[0].Rows)
                {
                    Guid typeID = (Guid)row[typedDS.FTBContainer.TypeIDColumn.ColumnName];
                    if (!typeID.Equals(Guid.Empty))
                    {
                        FortisType fortisType = TypeFactory.GetFactory().GetType(this.DB, typeID);
                        DataColumn[] ColumnArray = GetColumnArray(fortisType, ACL.Permission.View);

                        string viewName;
                        string tableName;
                        if (typeID == Guid.Empty)
                        {
                            viewName = typedDS.FTBContainer.TableName;
                            tableName = "Folder";
                        }
                        else
                        {
                            viewName = fortisType.ViewName;
                            tableName = fortisType.Name;
                        }

                        RowLimit = 0;
                        GetViewableMarkedAsDeletedRecords(dsResults, viewName, tableName, ColumnArray, typedDS.FTBContainer.ParentIDColumn, this.FormatLiteral(ObjectID), typedDS.FTBContainer.MarkedAsDeletedColumn, null);
                        if (typeID != Guid.Empty)
                        {
                            // The PrimaryField rule matches GetTypedFolders: the field's view name
                            // when it is the Name column or viewable, otherwise "".
                            if (fortisType.PrimaryField.ColumnViewName == typedDS.FTBContainer.NameColumn.ColumnName || fortisType.PrimaryField.HasPermission(ACL.Permission.View))
                            {
                                dsResults.Tables[tableName].ExtendedProperties.Add("PrimaryField", fortisType.PrimaryField.ColumnViewName);
                            }
                            else
                            {
                                dsResults.Tables[tableName].ExtendedProperties.Add("PrimaryField", "");
                            }

                        }
                        else
                        {
                            dsResults.Tables[tableName].ExtendedProperties.Add("PrimaryField", "");
                        }

                        // SetColumnProperties runs before AddColumnData here, the reverse of the
                        // order used in GetTypedFolders.
                        SetColumnProperties(dsResults, fortisType);
                        AddColumnData(dsResults, fortisType.Name, FortisObjectType.Folder);
                    }
                }

                return dsResults;
            }
            catch (Exception e)
            {
                throw new OALException(rsMgr.GetText("GetTypedFolders"), e);
            }
            finally
            {
                this.RowLimit = origRowLimit;
            }
        }

        /// <summary>
        /// Retrieves ContainerProperties
        /// </summary>
        public ContainerProperties GetContainerProperties()
        {
            // Delete is always cleared from the effective permissions of a folder with an empty
            // ParentID, which matches HasPermission refusing Delete on such a folder.
            ContainerProperties results = GetContainer();

            // don't allow any operations on main database folder.
            if (this.parentID == Guid.Empty)
                results.UsersEffPerms.Folder_Delete = false;

            return results;
        }
        #endregion
        public DataSet GetFolders()
        {
            // Check Folder permissions
            if (!HasPermission(ACL.Permission.View) || !this.TestTypeViewPermission())
            {
                throw new OALException(rsMgr.GetText("NoFldrViewPerm"));
            }
            // Reads the viewable direct children from the plain container table with all of its
            // columns, excluding rows marked as deleted through the MarkedAsDeleted column, and
            // then adds the three hidden or derived columns.
            DataSet results = GetViewableRecords(typedDS.FTBContainer.TableName, typedDS.FTBContainer.TableName, null, typedDS.FTBContainer.ParentIDColumn, this.FormatLiteral(ObjectID), typedDS.FTBContainer.MarkedAsDeletedColumn, typedDS.FTBContainer.NameColumn.ColumnName);
            AddColumnData(results, typedDS.FTBContainer.TableName, FortisObjectType.Folder);

            return results;
        }

        public DataSet GetMarkedAsDeletedFolders()
        {
            // Check Folder permissions
            if (!HasPermission(ACL.Permission.View) || !this.TestTypeViewPermission())
            {
                throw new OALException(rsMgr.GetText("NoFldrViewPerm"));
            }
            // GetMarkedAsDeletedContainers supplies the rows; AddColumnData then adds the same
            // columns as GetFolders, provided the result contains a table with the container
            // table's name.
            DataSet results = GetMarkedAsDeletedContainers();
            AddColumnData(results, typedDS.FTBContainer.TableName, FortisObjectType.Folder);

            return results;
        }

        internal Guid[] GetFolderIDsInType(Guid typeID)
        {
            // Returns the IDs of every container in this database whose TypeID equals the given
            // type, regardless of parent.
            return GetIDs(typedDS.FTBContainer, typedDS.FTBContainer.ContainerIDColumn, typedDS.FTBContainer.TypeIDColumn, FormatLiteral(typeID));
        }
        internal Guid[] GetFolderIDs(bool includeSubfolders)
        {
            ArrayList IDList = new ArrayList();
            // Collects this object's folder and all descendants in depth-first pre-order: a folder
            // is added before its children. Example: A with children B and C, where B holds D,
            // gives A, B, D, C; sibling order follows GetIDs.
            GetFolderIDs(IDList, ObjectID);
            int IDCount = IDList.Count;
            int i = 0;
            Guid[] FolderIDs = new Guid[IDCount];
            foreach (Guid FolderID in IDList)
            {
                FolderIDs[i] = FolderID;
                i++;
            }
            return FolderIDs;
        }

        private void GetFolderIDs(ArrayList folderIDList, Guid folderID)
        {
            // Each level costs one query for the direct children; the folder itself is added
            // before it recurses into them.
            Guid[] ids = GetIDs(typedDS.FTBContainer, typedDS.FTBContainer.ContainerIDColumn, typedDS.FTBContainer.ParentIDColumn, FormatLiteral(folderID));
            folderIDList.Add(folderID);
            foreach (Guid tempGuid in ids)
            {
                GetFolderIDs(folderIDList, tempGuid);
            }
        }

        internal Guid[] GetFolderIDsInDB()
        {
            // Returns every ContainerID in the table, with no filter on parent, type or deletion.
            return GetIDs(typedDS.FTBContainer, typedDS.FTBContainer.ContainerIDColumn);
        }


        protected override void AddColumnData(DataSet dataSet, string tablename, FortisObjectType objectType)
        {
            // Does nothing if the table is absent. Otherwise it adds three columns, fills them row
            // by row, and only then marks them read-only, because writing to a read-only column
            // would throw. Calling it twice on the same table would throw on the duplicate column
            // names.
            if (dataSet.Tables.Contains(tablename))
            {
                DataTable dt = dataSet.Tables[tablename];

                System.Data.DataColumn colObjType, colObjDB, colClosedFld;
                colObjType = dt.Columns.Add(ObjectBase.objectTypeColumnName, System.Type.GetType("System.Int32"));
                colObjDB = dt.Columns.Add(ObjectBase.objectDBColumnName, System.Type.GetType("System.Guid"));
                colClosedFld = dt.Columns.Add("ClosedFolder", System.Type.GetType("System.Boolean"));

                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // ClosedFolder is bit 2 of Attributes; for example, Attributes 6 gives 6 & 2 =
                    // 2, so ClosedFolder is true. The table must carry the Attributes column.
                    dr[colClosedFld] = (((int)dr[typedDS.FTBContainer.AttributesColumn.ColumnName] & 2) == 2) ? true : false;
                    dr[colObjType] = objectType;
                    dr[colObjDB] = DB.ID;
                }

                colObjType.ReadOnly = true;
                colObjType.ExtendedProperties.Add("Hidden", true);
                colObjDB.ReadOnly = true;
                colObjDB.ExtendedProperties.Add("Hidden", true);
                colClosedFld.ReadOnly = true;

                // AcceptChanges on the whole dataset makes the added values count as unchanged, so
                // they never show up as pending edits.
                dataSet.AcceptChanges();
            }
        }

        /// <summary>
        /// Retrieves the Query list as a dataset from a database.
        /// </summary>
        public DataSet GetQueries()
        {
            // Check Folder permissions
            if (!HasPermission(ACL.Permission.View) || !this.TestTypeViewPermission())
            {
                // Both folder View and type view are required before the query list for this
                // folder is read.
                throw new OALException(rsMgr.GetText("NoFldrViewPerm"));
            }
            Query qobj = new Query(this.DB);
            return qobj.GetQueries(this.ObjectID);
        }

        /// <summary>
        /// Retrieves the list of queries marked as deleted as a dataset from a database.
        /// </summary>
        public DataSet GetMarkedAsDeletedQueries()
        {
            // Check Folder permissions
            if (!HasPermission(ACL.Permission.View) || !this.TestTypeViewPermission())
            {
                throw new OALException(rsMgr.GetText("NoFldrViewPerm"));
            }
            Query qobj = new Query(this.DB);
            return qobj.GetMarkedAsDeletedQueries(this.ObjectID);
        }
        public DataSet GetMarkedAsDeletedDocuments()
        {
            // Check Folder permissions
            if (!HasPermission(ACL.Permission.View) || !this.TestTypeViewPermission())
            {
                throw new OALException(rsMgr.GetText("NoFldrViewPerm"));
            }
            Document docObj = new Document(this.DB);
            return docObj.GetMarkedAsDeletedDocuments(this.ObjectID);
        }

        /// <summary>
        /// Retrieves the document version id list for the master or latest versions in the folder(s).
        /// </summary>
        public Guid[] GetDocumentVersions(Guid folderID, bool IncludeSubFolders, bool MasterVersion)
        {

            // Works on the folderID argument, not on this object's ID. Master or latest versions
            // are gathered into a list and then copied into a Guid array.
            ArrayList docVersionIDList = new ArrayList();
            Document doc = new Document(this.DB);
            if (MasterVersion)
            {
                GetMasterDocVersions(doc, docVersionIDList, folderID, IncludeSubFolders);
            }
            else
            {
                GetLatestDocVersions(doc, docVersionIDList, folderID, IncludeSubFolders);
            }
            Guid[] guidDocVerIDs = new Guid[docVersionIDList.Count];
            int i = 0;
            foreach (Guid guidDocVer in docVersionIDList)
            {
                guidDocVerIDs[i] = guidDocVer;
                i++;
            }
            return guidDocVerIDs;
        }

        //gets all the master version for all the folders along with their subfolders.
        private void GetMasterDocVersions(Document doc, ArrayList docVersionList, Guid folderID, bool IncludeSubFolders)
        {
            // With subfolders included, every child is visited first, so its versions are added
            // before the folder's own: for A with child B, B's versions come before A's. Without
            // subfolders only the given folder is read.
            if (IncludeSubFolders)
            {
                Guid[] folderIDList = GetIDs(typedDS.FTBContainer, typedDS.FTBContainer.ContainerIDColumn, typedDS.FTBContainer.ParentIDColumn, FormatLiteral(folderID));
                foreach (Guid fID in folderIDList)
                {
                    GetMasterDocVersions(doc, docVersionList, fID, IncludeSubFolders);
                }
            }

            {
                Guid[] docVersionIDs = null;
                docVersionIDs = doc.GetMasterVersionIDsInFolder(folderID);
                foreach (Guid docVerID in docVersionIDs)
                {
                    docVersionList.Add(docVerID);
                }
            }

        }

        //gets all the latest version for all the folders along with their subfolders.
        private void GetLatestDocVersions(Document doc, ArrayList docVersionList, Guid folderID, bool IncludeSubFolders)
        {
            // Same post-order walk as the master variant, but collecting the latest version IDs of
            // each folder.
            if (IncludeSubFolders)
            {
                Guid[] folderIDList = GetIDs(typedDS.FTBContainer, typedDS.FTBContainer.ContainerIDColumn, typedDS.FTBContainer.ParentIDColumn, FormatLiteral(folderID));

                foreach (Guid fID in folderIDList)
                {
                    GetLatestDocVersions(doc, docVersionList, fID, IncludeSubFolders);
                }
            }


            {
                Guid[] docVersionIDs = null;

                docVersionIDs = doc.GetLatestVersionIDsInFolder(folderID);
                foreach (Guid docVerID in docVersionIDs)
                {
                    docVersionList.Add(docVerID);
                }
            }
        }

        internal int GetMasterVersionIDsCount(System.Guid folderID)
        {
            DocumentDS typedDocDS = new DocumentDS();
            DocumentDS.fvw_DocumentsDataTable vw_DocumentsTable = typedDocDS.fvw_Documents;
            DataColumn Field = typedDocDS.fvw_Documents.VersionIDColumn;

            DataColumn[] WhereFieldArray = new DataColumn[] { typedDocDS.fvw_Documents.FolderIDColumn,
                                                          typedDocDS.fvw_Documents.MasterColumn,
                                                          typedDocDS.fvw_Documents.MarkedAsDeletedColumn
                                                        };
            // Counts non-deleted master versions whose FolderID equals the given folder, read from
            // the documents view; subfolders are not counted. CopyObject uses this count as the
            // activity total.
            Guid[] VersionIDs = GetIDs(vw_DocumentsTable, Field, WhereFieldArray, new string[] { FormatLiteral(folderID), FormatLiteral(1), FormatLiteral(false) }, null);

            return VersionIDs.Length;
        }

        internal System.Collections.ArrayList GetFolderByGV(System.Guid guidGVID)
        {
            System.Collections.ArrayList alUsage = new System.Collections.ArrayList();

            DataColumn[] columnArray = new DataColumn[] { typedDS.FTBContainer.ContainerIDColumn,
                                                          typedDS.FTBContainer.NameColumn};
            // Selects the folders that reference the given global variable and builds one usage
            // entry for each. Every entry's path costs a full ancestor walk through GetPath, and a
            // path begins with "/" when an ancestor is not viewable.
            object[][] rows = this.GetRows(this.typedDS.FTBContainer, columnArray, this.typedDS.FTBContainer.GlobalVariableIDColumn, this.FormatLiteral(guidGVID));

            for (int i = 0; i < rows.GetLength(0); i++)
            {
                Usage usage = new Usage();
                usage.ObjectID = (System.Guid)rows[i][0];
                usage.ObjectName = (System.String)rows[i][1];
                usage.ObjectPath = (FolderFactory.GetFactory().GetFolder(this.DB,(Guid)rows[i][0])).GetPath();
                usage.ObjectType = rsMgr.GetText("FolderObject");
                usage.objDataBaseID = this.DB.ID;

                alUsage.Add(usage);
            }
            return alUsage;
        }

        internal int UpdateName(string name)
        {
            // The name is made unique among the parent's children before the scope opens. The row
            // update is keyed on ContainerID, and ResetName runs only when exactly one row was
            // updated; the scope is completed either way and the update count is returned.
            name = TestUniquenessAndCleanName(this.ParentFolder, name, false);
            int returnCodeUpdate;
            using (TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
            {
                returnCodeUpdate = this.UpdateDataTableRecords(this.typedDS.FTBContainer,
                     new string[] { this.typedDS.FTBContainer.NameColumn.ColumnName },
                     new string[] { this.FormatLiteral(name) },
                     new string[] { this.typedDS.FTBContainer.ContainerIDColumn.ColumnName },
                     new string[] { this.FormatLiteral(this.ObjectID) });

                if (returnCodeUpdate == 1)
                {
                    this.ResetName(this.ID, name, DORLERIAObjectType.Folder, this.ParentFolderID);
                }

                scope.Complete();

                return returnCodeUpdate;
            }
        }

        /// <summary>
        /// Updates the storage location in the Storage Locations table
        /// </summary>
        public void UpdateStorageLocation(string path)
        {
            using (TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
            {
                // The storage row is found through storageID, which is Guid.Empty when the folder
                // row had no StorageID. The storage update and the timestamp update commit
                // together or not at all.
                Storage store = new Storage(this.DB, this.storageID);
                store.UpdateStorageLocation(path);
                UpdateTimestamp();
                scope.Complete();
            }
        }

        /// <summary>
        /// Updates the global variable id associated with this folder.
        /// </summary>
        /// <param name="guidGlobalVariableID">The global variable that will change.</param>
        public void UpdateGlobalVariable(System.Guid guidGlobalVariableID)
        {
            using (TransactionScope scope = new TransactionScope(this.scopeOption, this.options))
            {
                // Writes only the GlobalVariableID column of this folder's row, keyed on
                // ContainerID; the update count is not checked before Complete.
                this.UpdateDataTableRecords(
                    this.typedDS.FTBContainer,
                    new string[] { this.typedDS.FTBContainer.GlobalVariableIDColumn.ColumnName },
                    new string[] { this.FormatLiteral(guidGlobalVariableID) },
                    new string[] { this.typedDS.FTBContainer.ContainerIDColumn.ColumnName },
                    new string[] { this.FormatLiteral(this.ObjectID) });
                scope.Complete();
            }
        }
        
        private System.Guid[] getChildFolderIDs()
        {
            // Returns only the direct children of this folder, not deeper descendants.
            return GetIDs(typedDS.FTBContainer, typedDS.FTBContainer.ContainerIDColumn, typedDS.FTBContainer.ParentIDColumn, FormatLiteral(this.ID));
        }

        public void ProcessDelayedDocuments(bool includeSubfolders)
        {
            // Children are processed before the folder's own documents, so delayed documents are
            // handled bottom up through the whole subtree when subfolders are included.
            if (includeSubfolders)
            {
                Guid[] idPresent = getChildFolderIDs();

                foreach (Guid x in idPresent)
                {
                    Folder folder = (Folder)FolderFactory.GetFactory().GetFolder(this.DB, x);  // Use the factory method to create the object.
                    folder.ProcessDelayedDocuments(true);
                }
            }
            Document doc = new Document(this.DB);
            doc.ProcessDelayedFolderDocuments(this.ID);
            return;
        }

        internal System.Collections.ArrayList GetFolderTypeUsage(System.Guid guidTypeID)
        {
            System.Collections.ArrayList alUsage = new System.Collections.ArrayList();

            DataColumn[] columnArray = new DataColumn[] { typedDS.FTBContainer.ContainerIDColumn,
                                                          typedDS.FTBContainer.NameColumn};
            // Same usage building as GetFolderByGV, but selecting folders by TypeID, with one
            // GetPath walk for each row.
            object[][] rows = this.GetRows(this.typedDS.FTBContainer, columnArray, this.typedDS.FTBContainer.TypeIDColumn, this.FormatLiteral(guidTypeID));

            for (int i = 0; i < rows.GetLength(0); i++)
            {
                Usage usage = new Usage();
                usage.ObjectID = (System.Guid)rows[i][0];
                usage.ObjectName = (System.String)rows[i][1];
                usage.ObjectPath = (FolderFactory.GetFactory().GetFolder(this.DB, (Guid)rows[i][0])).GetPath();
                usage.ObjectType = rsMgr.GetText("FolderObject");
                usage.objDataBaseID = this.DB.ID;

                alUsage.Add(usage);
            }
            return alUsage;
        }

        internal Guid[] GetFolderIDsByType(Guid guidTypeID)
        {
            // Returns the IDs of every container in this database whose TypeID equals the given
            // type, regardless of parent or deletion state.
            return GetIDs(typedDS.FTBContainer, typedDS.FTBContainer.ContainerIDColumn, typedDS.FTBContainer.TypeIDColumn, FormatLiteral(guidTypeID));
        }
    }
}
