/*
 * Wraps inbox containers on top of ContainerBase. EstablishObject loads one inbox row into fields.
 * The other methods then answer permission checks, build paths by walking parent inboxes, and
 * create, update, delete, undelete, purge, reindex or relocate inboxes. Queries go through
 * inherited helpers against the FTBContainer table of typedDS, which the constructor hands to the
 * base class as its dataset. A row with an empty ParentID is an account root: it can never be
 * deleted and is dropped from most listings. HasPermission and GetPath read parentID and
 * Permissions, which EstablishObject fills.
 */
using System;
using System.Data;
using System.Transactions;
using System.IO;
using System.Reflection;
using System.Threading;
using System.ComponentModel;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Util;
using DORLERIA.Fortis.Server.ResourceMgr;
using Type = System.Type;
using ObjectAccessLayer;


namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Serializable inbox object; each instance stands for one container row, plus the lists it
    /// builds from its children.
    /// </summary>
    [Serializable]
    public class Inboxes : ContainerBase
    {
        /// <summary>
        /// Set by getList during GetContainerList and returned by GetInboxList; it holds only the
        /// direct children of this inbox.
        /// </summary>
        private FortisBlue.Server.DataContracts.Inbox[] inboxList;
        /// <summary>
        /// Returns ObjectName, which EstablishObject copies from the row's Name column.
        /// </summary>
        public string GetName
        {
            get { return this.ObjectName; }
        }
        #region Constructor
        /// <summary>
        /// Creates an empty object with its own ContainerDS; no row is loaded until EstablishObject
        /// runs.
        /// </summary>
        internal Inboxes(Database objDatabase)
            : this (objDatabase, new ContainerDS())
        {
        }
        /// <summary>
        /// Only records the ID; the data and permissions still come from a later EstablishObject
        /// call.
        /// </summary>
        internal Inboxes(Database objDatabase, Guid guid)
            : this(objDatabase, new ContainerDS())
        {
            this.ObjectID = guid;
        }

        /// <summary>
        /// Shared constructor: typedDS and the base class get the same ContainerDS, so rows the
        /// base helpers load are the rows this class reads through typedDS.
        /// </summary>
        Inboxes(Database objDatabase, ContainerDS containerDS)
            : base(objDatabase, containerDS)
        {
            this.typedDS = containerDS;
            // UseSystemDatabase is passed on to the ObjectSecurity calls in CreateInbox and
            // UpdateContainer.
            this.UseSystemDatabase = false;

            // Registers the timestamp and ID columns with the base class, which reads them through
            // these properties.
            this.TimestampColumn = this.typedDS.FTBContainer.TimestampColumn;
            this.ObjectIDColumn = this.typedDS.FTBContainer.ContainerIDColumn;
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Loads one inbox into this object's fields. Any exception in here, including the
        /// not-found one, is rethrown as OALException "IBX:001" with the original as its inner
        /// exception.
        /// </summary>
        internal void EstablishObject(Guid guid)
        {
            try
            {
                //Clear the data
                this.typedDS.FTBContainer.Clear();
                //Get the inboxes
                if (guid == System.Guid.Empty)
                {
                    // An empty guid selects the rows whose ParentID is empty, that is the
                    // account-level rows. The row with the fixed container ID is then dropped, and
                    // the first row left becomes this object.
                    this.GetDataSetRecords(typedDS, new DataTable[] { this.typedDS.FTBContainer }, this.typedDS.FTBContainer.ParentIDColumn, this.FormatLiteral(guid));
                    //Remove system folder
                    if (this.typedDS.FTBContainer.FindByContainerID(new System.Guid("28755ae5-20ee-4e29-b11e-7e0e5189733a")) != null)
                        this.typedDS.FTBContainer.RemoveFTBContainerRow(this.typedDS.FTBContainer.FindByContainerID(new System.Guid("28755ae5-20ee-4e29-b11e-7e0e5189733a")));
                }
                else
                {

                    // A non-empty guid loads the single row whose ContainerID matches.
                    this.GetDataSetRecords(typedDS, new DataTable[] { this.typedDS.FTBContainer }, this.typedDS.FTBContainer.ContainerIDColumn, this.FormatLiteral(guid));
                }
                // No matching row gives this exception, which the catch below wraps in "IBX:001".
                if (this.typedDS.FTBContainer.Rows.Count == 0)
                {
                    throw new OALException(ResourceMgr.GetInstance().GetText("InboxNotFound"));
                }

                //Copy the data to private members
                this.ObjectID = this.typedDS.FTBContainer[0].ContainerID;
                // Only row 0 is read; when the empty-guid query returns several root rows, the
                // rest are ignored.
                this.ObjectName = this.typedDS.FTBContainer[0].Name;
                this.OwnerID = this.typedDS.FTBContainer[0].OwnerID;
                // The stored row version is kept as a Rowver in ObjectTimestamp.
                this.ObjectTimestamp = (Rowver)this.typedDS.FTBContainer[0].Timestamp;
                this.ObjectType = DORLERIAObjectType.Inbox;
                this.markedAsDeleted = this.typedDS.FTBContainer[0].MarkedAsDeleted;
                // A null DateDeleted becomes DateTime.MinValue, so the field never holds a null.
                if (this.typedDS.FTBContainer[0].IsDateDeletedNull())
                    this.dateDeleted = DateTime.MinValue;
                else
                    this.dateDeleted = this.typedDS.FTBContainer[0].DateDeleted;

                this.parentID = this.typedDS.FTBContainer[0].ParentID;
                this.containerAttributes = this.typedDS.FTBContainer[0].Attributes;
                this.ObjectDateCreated = this.typedDS.FTBContainer[0].DateCreated;
                this.ObjectDateModified = this.typedDS.FTBContainer[0].DateModified;

                // A null StorageID becomes Guid.Empty.
                if (!this.typedDS.FTBContainer[0].IsStorageIDNull())
                    this.storageID = this.typedDS.FTBContainer[0].StorageID;
                else
                    this.storageID = System.Guid.Empty;

                if (!this.typedDS.FTBContainer[0].IsDescriptionNull())
                    this.ObjectDescription = this.typedDS.FTBContainer[0].Description;
                else
                    this.ObjectDescription = string.Empty;
                if (this.typedDS.FTBContainer[0].IsInitialStorageLocationNull())
                    this.initialstorageLocation = string.Empty;
                else
                    this.initialstorageLocation = this.typedDS.FTBContainer[0].InitialStorageLocation;
                // typeID is set to Guid.Empty for every inbox; the row's TypeID column is not read
                // here.
                this.typeID = System.Guid.Empty;
                if (this.typedDS.FTBContainer[0].IsActiveProcessNull())
                    this.activeProcess = false;
                else
                    this.activeProcess = this.typedDS.FTBContainer[0].ActiveProcess;

                // Permissions are computed last, after ObjectID, OwnerID and parentID are set,
                // because HasPermission and the ACL lookup use them.
                this.InitObjectPermissions();
            }
            catch (Exception objException)
            {
                // Callers always see "IBX:001", whatever the inner failure was.
                throw new OALException("IBX:001", objException);
            }
        }

        /// <summary>
        /// Override that GetContainerList calls. It filters the supplied table in memory down to
        /// the direct children of this inbox, loads each child through InboxFactory and converts it
        /// with setContainerInfo into inboxList.
        /// </summary>
        protected override void getList(DataTable dt, DataTable qdt, DORLERIA.FortisBlue.Server.DataContracts.Container containerInfo)
        {
            // Builds a DataTable.Select expression comparing ParentID with this inbox's ID,
            // formatted by the same helpers used for database queries.
            string strFilter = FormatSelectColumnname(this.typedDS.FTBContainer.ParentIDColumn.ColumnName) + "=" + FormatLiteral(this.ID);
            DataRow[] dra = dt.Select(strFilter);
            // The array is sized to the number of matches, so an inbox with no children yields an
            // empty array, not null.
            this.inboxList = new DORLERIA.FortisBlue.Server.DataContracts.Inbox[dra.Length];
            int i = 0;
            foreach (DataRow dr in dra)
            {
                Guid guidInboxID = (Guid)dr[this.typedDS.FTBContainer.ContainerIDColumn.ColumnName];
                // Each child is a separately loaded Inboxes object, so its own permissions feed
                // setContainerInfo.
                Inboxes objInbox = InboxFactory.GetFactory().GetInbox(this.DB, guidInboxID);
                this.inboxList[i] = new DORLERIA.FortisBlue.Server.DataContracts.Inbox();
                objInbox.setContainerInfo(this.inboxList[i], true);
                i++;
            }
        }

        /// <summary>
        /// This method gets all the inboxes that the user has access to
        /// in the account.
        /// </summary>
        /// <returns></returns>
        public FortisBlue.Server.DataContracts.Inbox[] GetInboxList()
        {
            // The result is the inboxList field that getList assigns during GetContainerList, not
            // this rootInbox object.
            FortisBlue.Server.DataContracts.Inbox rootInbox = new DORLERIA.FortisBlue.Server.DataContracts.Inbox();
            this.GetContainerList(rootInbox);
            return this.inboxList;
        }

        /// <summary>
        /// 
        /// This method gets this inbox if the user has access to it
        /// 
        /// </summary>
        /// <returns></returns>
        /// 
        public FortisBlue.Server.DataContracts.Inbox GetInbox()
        {
            // Both this inbox's View permission and the type-level view test must pass; either
            // failing throws the localized "NoViewPerm" text.
            if (this.HasPermission(ACL.Permission.View) == false || this.TestTypeViewPermission() == false)
            {
                throw new OALSafeException(ObjectBase.rsMgr.GetText("NoViewPerm"));
            }

            FortisBlue.Server.DataContracts.Inbox inbox = new DORLERIA.FortisBlue.Server.DataContracts.Inbox();
            this.setContainerInfo(inbox, true);
            return inbox;
        }

        /// <summary>
        /// Maps the data contract to ContainerProperties with fixed defaults: no type, not closed,
        /// not a project container, ACL inherited and no global variable. The overload then does
        /// the permission check and the transaction.
        /// </summary>
        public Guid CreateInbox(FortisBlue.Server.DataContracts.Inbox inbox)
        {
            ContainerProperties props = new ContainerProperties();
            props.ContainerName = inbox.Name;
            props.Description = inbox.Description;
            props.InitialStorageLocation = inbox.StorageLocation;
            props.SecPolicyID = inbox.SecurityPolicyID;
            props.TypeID = System.Guid.Empty;
            props.ContainerClose = false;
            props.ProjectContainer = false;
            props.InheritACL = true;
            props.GlobalVariableID = System.Guid.Empty;
            return this.CreateInbox(props);
        }
        /// <summary>
        /// Rebuilds the full-text index of every document version in this inbox whose type has the
        /// Fulltext flag. The lowered thread priority stays on the calling thread after the method
        /// returns.
        /// </summary>
        public void FTReindexInbox()
        {
            //first turn on low priority thread
            System.Threading.Thread CurrentThread = System.Threading.Thread.CurrentThread;
            CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
            Document doc = new Document(this.DB);

            //get versionids in the inbox.
            System.Guid[] objVersionIDList = doc.GetVersionIDsInInbox(this.ID);
            // Counts documents whose reindexing started. The first exception stops the whole loop
            // and is logged, and the finally block reports the count in either case.
            int count = 0;
            try
            {
                foreach (Guid guidVersionID in objVersionIDList)
                {

                    Document reindexdoc = DocumentFactory.GetFactory().GetDocument(this.DB, guidVersionID);
                    //first need to check if this document type has fulltext attribute
                    if (reindexdoc.FortisTYPE.Fulltext)
                    {
                        // Counted before clearing and indexing, so a document that throws part-way
                        // is included in the logged total.
                        count++;
                        //first remove old fulltext index entries
                        reindexdoc.FullTextIndexClear();
                        //then update the full text index in Master
                        reindexdoc.FullTextIndex();
                    }

                }
            }
            catch (Exception generalException)
            {
                LogManager.LogError(generalException);
            }
            finally
            {
                LogManager.LogInformation(count.ToString() + " documents re-indexed");
            }
        }
        /// <summary>
        /// Moves every inbox flagged with attribute bit 32 under strInboxPath\Name. Container rows
        /// and storage records are updated and files moved inside one transaction scope. The
        /// directory is created even when no inbox needs moving.
        /// </summary>
        public void SetDefaultInboxPath(string strInboxPath)
        {
            //Get all the inbox listings where new inbox path is to be set.
            ContainerProperties[] objInboxListingArray = GetDefaultPathInboxes();

            // Used only to look up the file names held by each storage ID.
            Document objDoc = new Document(this.DB);

            //Continue to make changes if required. i.e. If there is atlest one inbox to be moved to new location.
            if (objInboxListingArray != null && objInboxListingArray.Length > 0)
            {
                // Loads into typedDS the rows matching Attributes = 32, the same criterion
                // GetDefaultPathInboxes used, so that they can be edited and written back.
                this.GetDataSetRecords(this.typedDS, new DataTable[] { this.typedDS.FTBContainer }, this.typedDS.FTBContainer.AttributesColumn, this.FormatLiteral(32));
                string[] strFileNameArray = null;
                //Start the transaction.
                using (TransactionScope myScope = new TransactionScope(scopeOption, options))
                {
                    //For each inbox that need to be modified
                    foreach (ContainerDS.FTBContainerRow row in this.typedDS.FTBContainer.Rows)
                    {
                        //Check whether not account root inbox. i.e. Inbox do not have a parent.
                        if ((Guid)row[this.typedDS.FTBContainer.ParentIDColumn.ColumnName] != Guid.Empty)
                        {
                            //Contruct the new path
                            string strChildInboxPath = strInboxPath + "\\" + row[this.typedDS.FTBContainer.NameColumn.ColumnName];
                            //Update the path in the object
                            row[this.typedDS.FTBContainer.InitialStorageLocationColumn.ColumnName] = strChildInboxPath;
                            // The storage ID of the inbox whose path changes; its storage record
                            // and files follow the new path.
                            Guid guidStorage = (Guid)row[this.typedDS.FTBContainer.StorageIDColumn];

                            // File names from all inboxes are collected into one array.
                            // MoveInboxToNewLocation later tries every collected name in every old
                            // folder.
                            Storage objStorage = new Storage(this.DB, guidStorage);

                            //Update the tbstorage table with the new path
                            objStorage.UpdateStorageLocation(strChildInboxPath);
                            //Get the the current storage name
                            strFileNameArray = AppendFileNames(strFileNameArray, objDoc.GetFileName(guidStorage));
                        }
                    }
                    //Update the database
                    UpdateDataTableRecords(this.typedDS.FTBContainer);
                    // File system calls do not take part in the TransactionScope. If a move
                    // throws, the database changes roll back because Complete is never reached,
                    // but files already moved stay moved.
                    if (!System.IO.Directory.Exists(strInboxPath))
                    {
                        //Create the directory if it doesn't exists
                        System.IO.Directory.CreateDirectory(strInboxPath);
                    }
                    //Move the files from the old location to the new location.
                    MoveInboxToNewLocation(objInboxListingArray, strInboxPath, strFileNameArray);
                    //Commit the transaction.
                    myScope.Complete();
                }
            }
            else
            {
                //Create the directory if it doesn't exists even if there are no inboxes for the inbox to store files
                if (!System.IO.Directory.Exists(strInboxPath))
                {
                    // With no flagged inboxes only the target directory is ensured; no rows or
                    // files change.
                    System.IO.Directory.CreateDirectory(strInboxPath);
                }
            }
        }

        /// <summary>
        /// Uses the listings read before SetDefaultInboxPath changed the rows, so
        /// InitialStorageLocation here is still the old folder. The new folder is built the same
        /// way SetDefaultInboxPath built it.
        /// </summary>
        private void MoveInboxToNewLocation(ContainerProperties[] objInboxListingArray, string strInboxPath, string[] FileName)
        {
            for (int i = 0; i < objInboxListingArray.Length; i++)
            {
                //If the inbox in the inbox listing is not a account root and is listed to use the Default path then proceed to move file to the new Inbox MyfilesSource path.
                if (objInboxListingArray[i].DefaultInboxPath && objInboxListingArray[i].ParentID != System.Guid.Empty)
                {
                    // Root listings (empty ParentID) and listings without DefaultInboxPath are
                    // skipped, matching the root check in SetDefaultInboxPath.
                    string strInboxName = (string)objInboxListingArray[i].ContainerName;
                    string strOldFolderPath = (string)objInboxListingArray[i].InitialStorageLocation;
                    string strNewFolderPath = strInboxPath + "\\" + strInboxName;
                    GetDirectoryDetails(strOldFolderPath, strNewFolderPath, FileName);
                }
            }
        }

        /// <summary>
        /// Concatenates two name arrays, for example ["a","b"] and ["c"] give ["a","b","c"]. A null
        /// existing returns the added array itself, and added must not be null once existing is
        /// not.
        /// </summary>
        private static string[] AppendFileNames(string[] existing, string[] added)
        {
            if (existing == null)
                return added;
            string[] merged = new string[existing.Length + added.Length];
            Array.Copy(existing, merged, existing.Length);
            Array.Copy(added, 0, merged, existing.Length, added.Length);
            return merged;
        }

        //Function to get all Inboxes.
        private ContainerProperties[] GetDefaultPathInboxes()
        {
            // Stays null when no row matches, which is why SetDefaultInboxPath checks for null
            // before Length.
            ContainerProperties[] objInboxPropertiesArray = null;

            object[][] objValues = null;

            // GetRows returns each row as an object array by column position. The indexes below (0
            // ID, 1 type, 2 parent, 3 owner, 4 attributes, 6 name, 8 storage location, 10 and 11
            // dates, 13 description, 14 global variable) depend on the table's column order.
            objValues = this.GetRows(this.typedDS.FTBContainer, null, typedDS.FTBContainer.AttributesColumn, this.FormatLiteral(32));

            if (objValues.Length > 0)
            {
                objInboxPropertiesArray = new ContainerProperties[objValues.Length];
                for (int i = 0; i < objValues.Length; i++)
                {
                    ContainerProperties objInboxProperties = new ContainerProperties();
                    objInboxProperties.ContainerID = (Guid)objValues[i][0];
                    objInboxProperties.TypeID = (Guid)objValues[i][1];
                    objInboxProperties.ParentID = (Guid)objValues[i][2];
                    objInboxProperties.Owner = objValues[i][3].ToString();
                    // Bit test on the attributes value: 33 & 32 = 32 gives true, while 16 & 32 = 0
                    // gives false.
                    if (((int)objValues[i][4] & 32) == 32)
                    {
                        objInboxProperties.DefaultInboxPath = true;
                    }
                    else
                    {
                        objInboxProperties.DefaultInboxPath = false;
                    }
                    objInboxProperties.ContainerName = (string)objValues[i][6];
                    objInboxProperties.InitialStorageLocation = (string)objValues[i][8];
                    // The dates go through ToString and DateTime.Parse, so they round-trip via the
                    // current culture's text format.
                    objInboxProperties.DateCreated = DateTime.Parse(objValues[i][10].ToString());
                    objInboxProperties.DateModified = DateTime.Parse(objValues[i][11].ToString());
                    objInboxProperties.Description = objValues[i][13] is DBNull ? string.Empty : (string)objValues[i][13];
                    objInboxProperties.GlobalVariableID = (Guid)objValues[i][14];
                    // The path is always one level, database display name plus container name,
                    // whatever the real nesting.
                    objInboxProperties.ObjectPath = this.DB.DisplayName + "/" + objInboxProperties.ContainerName;
                    objInboxPropertiesArray[i] = objInboxProperties;
                }
            }
            return objInboxPropertiesArray;
        }

        //Function to get the listing details i.e. File to move from current to new path.
        private void GetDirectoryDetails(string strFolderPath, string strDestinationPath, string[] FileName)
        {
            // Moves each named file from the old folder to the new one. Nothing happens if the old
            // folder does not exist. CreateDirectory does nothing when the destination already
            // exists.
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(strFolderPath);
            if (di.Exists)
            {
                System.IO.Directory.CreateDirectory(strDestinationPath);
                for (int i = 0; i < FileName.Length; i++)
                {
                    //First check whether destination path contains that file already if not then only move the file.
                    if (!System.IO.File.Exists(strDestinationPath + "\\" + FileName[i]) && System.IO.File.Exists(strFolderPath + "\\" + FileName[i]))
                    {
                        // Copy with overwrite followed by Delete acts as the move; if Delete
                        // fails, the file exists in both places.
                        System.IO.File.Copy(strFolderPath + "\\" + FileName[i], strDestinationPath + "\\" + FileName[i], true);
                        System.IO.File.Delete(strFolderPath + "\\" + FileName[i]);
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Lists the non-deleted inboxes owned by the given user as Usage entries with ID, name,
        /// path and a localized type label.
        /// </summary>
        internal Usage[] GetUserUsage(Guid guidUserID)
        {
            //Initialize return variable
            Usage[] objUsageArray = null;
            //Temporary variable to hold the guids that are returned from GetIDs
            Guid[] objGuidArray = null;
            // The two literals line up by position with the OwnerID and MarkedAsDeleted columns in
            // the GetIDs call, so only rows with MarkedAsDeleted = 0 match.
            string[] objValues = new string[2] { this.FormatLiteral(guidUserID), this.FormatLiteral(0) };
            //array for values and columns to check against 

            //Get the inboxes that have a owner column = guidUserID (passed in) and that are not marked as deleted
            objGuidArray = this.GetIDs(this.typedDS.FTBContainer, this.typedDS.FTBContainer.ContainerIDColumn, new DataColumn[] { this.typedDS.FTBContainer.OwnerIDColumn, this.typedDS.FTBContainer.MarkedAsDeletedColumn }, objValues, null);
            //Instantiate the array to have the same number of entries as objGuidArray
            objUsageArray = new Usage[objGuidArray.Length];
            //variable to handle the location in the objGuidArray array
            int i = 0;

            //iterate over the guids
            foreach (Guid inboxID in objGuidArray)
            {
                //instantiate the inbox with the given guid
                Inboxes objInbox = InboxFactory.GetFactory().GetInbox(DB, inboxID);
                //in the Usage array instantiate a new usage
                objUsageArray[i] = new Usage();
                objUsageArray[i].ObjectID = inboxID;
                objUsageArray[i].ObjectName = objInbox.Name;
                // GetPath returns an empty string when the current user lacks View on that inbox,
                // so such entries carry no path.
                objUsageArray[i].ObjectPath = objInbox.GetPath();
                objUsageArray[i].ObjectType = ResourceMgr.GetInstance().GetText("InboxesObject");
                i++;
            }
            return objUsageArray;
        }

        /// <summary>
        /// Permission rules: deleting a root inbox is refused before anything else, even for a
        /// database admin. Admins get every other permission. Everyone else gets the ACL helper
        /// result for the mapped permission.
        /// </summary>
        internal override bool HasPermission(ACL.Permission objPermission)
        {

            //Never give anyone the permission to delete an account inbox
            if ((parentID == System.Guid.Empty) && (objPermission == ACL.Permission.Delete))
            {
                // Because this runs before the admin check, Purge and deletion of a root inbox
                // always fail.
                return false;
            }

            //check the FortisUser
            if (this.DB.IsUserDBAdmin == true)
            {
                return true;
            }

            // Permission values without a case here, such as ACL.Permission.Manage, fall to
            // default and return false for non-admins. In UpdateContainer that leaves
            // ManagePermissions as their only route to ACL changes.
            switch (objPermission)
            {
                case ACL.Permission.Add:
                    return ACL.HasInboxAdd(this.Permissions);
                case ACL.Permission.Modify:
                    return ACL.HasInboxModify(this.Permissions);
                case ACL.Permission.Delete:
                    return ACL.HasInboxDelete(this.Permissions);
                case ACL.Permission.DeleteContent:
                    return ACL.HasInboxDeleteContent(this.Permissions);
                case ACL.Permission.View:
                    return ACL.HasInboxView(this.Permissions);
                case ACL.Permission.ManagePermissions:
                    return ACL.HasInboxManagePermissions(this.Permissions);
                default:
                    return false;
            }
        }


        /// <summary>
        /// This method is used to retreive the inbox path for the container/inbox.
        /// </summary>
        /// <returns>The inbox path.</returns>
        public override string GetPath()
        {
            // Builds the path recursively: each ancestor is loaded through the factory and uses
            // its own View check. A root named Acct with child A and grandchild B gives
            // "Acct/A/B". An ancestor without View contributes "", so the path then begins with
            // "/".
            if (this.HasPermission(ACL.Permission.View))
            {
                if (parentID != Guid.Empty)
                {
                    Inboxes parentInbox = InboxFactory.GetFactory().GetInbox(this.DB, parentID);
                    return parentInbox.GetPath() + "/" + this.Name;
                }
                else
                {
                    // The root level uses the database display name instead of its own container
                    // name.
                    return this.DB.DisplayName;
                }
            }
            //returns empty string if user does not have View permission.
            return "";
        }

        /// <summary>
        /// This method provides the possibility to create inbox objects
        /// </summary>
        /// <param name="containerProps">The container properties</param>
        /// <returns>Guid of the newly created inbox object</returns>
        public Guid CreateInbox(ContainerProperties containerProps)
        {
            // The Add permission is checked on this object, not on the container being created.
            if (this.HasPermission(ACL.Permission.Add) == false)
            {
                throw new OALSafeException(ObjectBase.rsMgr.GetText("NoInboxAddPerm"));
            }
            using (TransactionScope myScope = new TransactionScope(scopeOption, options))
            {
                Guid newContainerID = this.CreateContainer(containerProps, System.Guid.Empty, System.Guid.Empty);
                // An empty ID from CreateContainer returns Guid.Empty without Complete, so
                // disposing the scope rolls back anything done in it. Callers must test for
                // Guid.Empty.
                if (newContainerID == System.Guid.Empty)
                {
                    //the record already exists
                    return System.Guid.Empty;
                }
                else
                {
                    //ACL stuff
                    ObjectSecurity objObjectSec = new ObjectSecurity(this.DB);

                    // The new container's security record is given this object's OwnerID, not the
                    // caller's ID.
                    objObjectSec.AddSecurityRecord(newContainerID, containerProps.SecPolicyID, this.OwnerID, DORLERIAObjectType.Inbox, this.UseSystemDatabase);

                    //Acl name
                    string strSecurityName = this.GetACLName(containerProps.SecPolicyID);
                    //Object path
                    string strPath = this.GetPath() + "/" + containerProps.ContainerName;
                    //Audit event
                    Auditing.AuditEvent(this.DB.User, this.DB, newContainerID, strSecurityName, FortisBlue.Server.DataContracts.ObjectTypes.Inbox, containerProps.ContainerName, strPath, null, null, null, FortisBlue.Server.DataContracts.AuditEvent.CreateInbox, null, true, null);

                    // Complete runs only after the security record and the audit event both
                    // succeed, so a failure in either rolls back the new container.
                    myScope.Complete();

                    return newContainerID;
                }

            }
        }

        /// <summary>
        /// When UpdateRequired reports changes, Modify is required and UpdateContainerBase applies
        /// them. Otherwise only the security policy is rewritten, if Manage or ManagePermissions is
        /// held. Without either permission nothing changes and no error is raised.
        /// </summary>
        public void UpdateContainer(ContainerProperties objContainerProperties, bool closeUncloseSubFolders)
        {
            using (TransactionScope myScope = new TransactionScope(scopeOption, options))
            {
                //verify what was actually changed
                if (this.UpdateRequired(objContainerProperties) == true)
                {
                    //if we have the Update permission, we can do everything
                    if (this.HasPermission(ACL.Permission.Modify) == false)
                    {
                        throw new OALException(ResourceMgr.GetInstance().GetText("NoInboxModifyPerm"));
                    }

                    this.UpdateContainerBase(objContainerProperties, closeUncloseSubFolders);
                }
                else
                {
                    //if we only need to change ACLs, is it parmitted?
                    if ((this.HasPermission(ACL.Permission.Manage) == true) ||
                        (this.HasPermission(ACL.Permission.ManagePermissions) == true))
                    {
                        ObjectSecurity objObjectSecurity = new ObjectSecurity(this.DB);
                        objObjectSecurity.UpdateSecurityRecord(this.ObjectID, objContainerProperties.SecPolicyID, this.OwnerID,
                            DORLERIAObjectType.Inbox, this.UseSystemDatabase);

                        // Updates the timestamp after an ACL-only change.
                        this.UpdateTimestamp();
                    }
                    //else - just continue
                }

                // Reached on every path that does not throw, including the one where nothing was
                // changed.
                myScope.Complete();
            }
        }
        /// <summary>
        /// In Default mode any exception is wrapped with a code for the operation: "IBX:004"
        /// delete, "IBX:005" undelete with contents, "IBX:006" plain undelete. In bulk mode
        /// exceptions pass through unwrapped, and only a -1 result maps to "IBX:007" or "IBX:008".
        /// </summary>
        public void DeleteUndeleteContainer(bool delete, bool undeleteContents, MultiSelectOptions option)
        {
            if (option == MultiSelectOptions.Default)
            {
                //not bulk mode
                try
                {
                    this.deleteUndeleteContainer(delete, undeleteContents, option);
                }
                catch (Exception objException)
                {
                    if (delete == true)
                    {
                        //when deleting
                        throw new OALException("IBX:004", objException);
                    }
                    else if (undeleteContents == true)
                    {
                        //when undeleting contents
                        throw new OALException("IBX:005", objException);
                    }
                    else
                    {
                        //when undeleting
                        throw new OALException("IBX:006", objException);
                    }
                }
            }
            else
            {
                //bulk mode
                if (this.deleteUndeleteContainer(delete, undeleteContents, option) == -1)
                {
                    if (delete == true)
                    {
                        throw new OALException("IBX:007");
                    }
                    else
                    {
                        throw new OALException("IBX:008");
                    }
                }
            }
        }

        /// <summary>
        /// Delete permission is required for deleting and for undeleting alike. Checked-out
        /// documents are released first; then, in one transaction, the base class applies the
        /// change and Purge runs. Finally the archival directory is removed.
        /// </summary>
        private int deleteUndeleteContainer(bool delete, bool undeleteContents, MultiSelectOptions option)
        {
            if (this.HasPermission(ACL.Permission.Delete) == false)
            {
                //if user is trying to delete contents
                if (delete == true)
                {
                    throw new OALSafeException(ResourceMgr.GetInstance().GetText("NoInboxContentDeletePerm"));
                }
                //if user is trying to undelete
                else
                {
                    throw new OALSafeException(ResourceMgr.GetInstance().GetText("NoinboxContentUndeletePerm"));
                }
            }

            Document objDoc = new Document(DB);
            // All document versions in this inbox are fetched once and each checked-out one has
            // its checkout undone.
            Guid[] objVersionIDList = objDoc.GetVersionIDsInInbox(this.ID);


            try
            {
                foreach (Guid guidVersionID in objVersionIDList)
                {
                    Document doc = DocumentFactory.GetFactory().GetDocument(DB, guidVersionID);
                    if (doc.IsCheckedOut)
                    {
                        doc.UndoCheckout(true, true, false);
                    }
                }
            }
            catch (System.Exception generalException)
            {
                // A failed undo is only logged; the first failure ends the loop, and the delete or
                // undelete still goes ahead.
                LogManager.LogError(generalException);
            }

            using (TransactionScope myScope = new TransactionScope(scopeOption, options))
            {
                // Purge follows in the same transaction and also runs on undelete. It needs
                // DeleteContent and Delete, so a missing permission throws and rolls back the base
                // change.
                base.DeleteUndeleteContainer(delete, undeleteContents, option);

                this.Purge(PurgeOptions.CaseVitalDataOnly);
                // Complete is called before the directory removal, so a failure there cannot undo
                // the database work; that failure is only logged.
                myScope.Complete();

                try
                {
                    // Deletes the archival directory and everything under it; this runs for
                    // undelete as well as delete.
                    System.IO.Directory.Delete(this.ArchivalPath, true);
                }
                catch (Exception deleteException)
                {
                    //Directory did not delete
                    LogManager.LogError(deleteException);
                }

                return 0;
            }
        }

        /// <summary>
        /// This methods fetches all  system Inboxes
        /// </summary>
        /// <param name="blnAllInbox">When true, inboxes marked as deleted are included as well.</param>
        /// <returns></returns>
        public ContainerProperties[] GetSystemInboxes(bool blnAllInbox)
        {
            // Returns the viewable children of this inbox sorted by name, with deleted ones
            // included only when blnAllInbox is true. Without View an empty array is returned.
            DataSet objDSInboxes = null;
            if (this.HasPermission(ACL.Permission.View))
            {
                if (blnAllInbox)
                {
                    // The null in the deleted-filter position is what lets deleted inboxes
                    // through; the other branch passes the MarkedAsDeleted column.
                    objDSInboxes = this.GetViewableRecords(this.typedDS.FTBContainer.TableName, this.typedDS.FTBContainer.TableName, null,
                        this.typedDS.FTBContainer.ParentIDColumn, this.FormatLiteral(this.ObjectID), null,
                        this.typedDS.FTBContainer.NameColumn.ColumnName + GetDescription(SortingFormat.Asc));
                }
                else
                {
                    objDSInboxes = this.GetViewableRecords(this.typedDS.FTBContainer.TableName, this.typedDS.FTBContainer.TableName, null,
                        this.typedDS.FTBContainer.ParentIDColumn, this.FormatLiteral(this.ObjectID), this.typedDS.FTBContainer.MarkedAsDeletedColumn,
                        this.typedDS.FTBContainer.NameColumn.ColumnName + GetDescription(SortingFormat.Asc));
                }
                // Root rows are dropped by the conversion, so the result never contains an account
                // root.
                return this.convertDataSetToContainerProperties(objDSInboxes);
            }
            return new ContainerProperties[0];
        }

        /// <summary>
        /// Two passes: the first counts root rows (empty ParentID), and the second fills an array
        /// sized exactly for the rest. For 5 rows with 1 root the array has 4 slots, and k ends at
        /// 4. A null dataset, or one without tables, gives an empty array.
        /// </summary>
        private ContainerProperties[] convertDataSetToContainerProperties(DataSet objDSInboxes)
        {
            if (objDSInboxes == null || objDSInboxes.Tables.Count < 1)
            {
                return new ContainerProperties[0];
            }
            System.Data.DataTable dt = objDSInboxes.Tables[0];
            if (dt == null)
            {
                return new ContainerProperties[0];
            }
            int cnt = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow loopRow = dt.Rows[i];
                // ParentID is cast straight to Guid, so a DBNull ParentID throws
                // InvalidCastException here.
                if ((Guid)loopRow[this.typedDS.FTBContainer.ParentIDColumn.ColumnName] == System.Guid.Empty)
                {
                    cnt++;
                }
            }
            // Sized by the first pass; both passes must use the same test or the indexing below
            // overruns or leaves null slots.
            ContainerProperties[] arrContainers = new ContainerProperties[dt.Rows.Count - cnt];
            int k = 0;
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                DataRow loopRow = dt.Rows[j];
                if ((Guid)loopRow[this.typedDS.FTBContainer.ParentIDColumn.ColumnName] != System.Guid.Empty)
                {
                    ContainerProperties objContainerProperties = new ContainerProperties();
                    objContainerProperties.ContainerID = (Guid)loopRow[this.typedDS.FTBContainer.ContainerIDColumn.ColumnName];
                    objContainerProperties.TypeID = (Guid)loopRow[this.typedDS.FTBContainer.TypeIDColumn.ColumnName];
                    objContainerProperties.ParentID = (Guid)loopRow[this.typedDS.FTBContainer.ParentIDColumn.ColumnName];
                    // The casts below assume InitialStorageLocation and the other columns are not
                    // DBNull, because a null value would throw InvalidCastException. A null
                    // Description becomes an empty string.
                    objContainerProperties.Owner = loopRow[this.typedDS.FTBContainer.OwnerIDColumn.ColumnName].ToString();
                    if (((int)loopRow[this.typedDS.FTBContainer.AttributesColumn.ColumnName] & 32) == 32)
                    {
                        objContainerProperties.DefaultInboxPath = true;
                    }
                    else
                    {
                        objContainerProperties.DefaultInboxPath = false;
                    }
                    objContainerProperties.ContainerName = (string)loopRow[this.typedDS.FTBContainer.NameColumn.ColumnName];
                    objContainerProperties.InitialStorageLocation = (string)loopRow[this.typedDS.FTBContainer.InitialStorageLocationColumn.ColumnName];
                    objContainerProperties.DateCreated = (DateTime)loopRow[this.typedDS.FTBContainer.DateCreatedColumn.ColumnName];
                    objContainerProperties.DateModified = (DateTime)loopRow[this.typedDS.FTBContainer.DateModifiedColumn.ColumnName];
                    objContainerProperties.Description = loopRow.IsNull(this.typedDS.FTBContainer.DescriptionColumn.ColumnName) ? string.Empty : (string)loopRow[this.typedDS.FTBContainer.DescriptionColumn.ColumnName];
                    objContainerProperties.GlobalVariableID = (Guid)loopRow[this.typedDS.FTBContainer.GlobalVariableIDColumn.ColumnName];
                    // The path is one level, display name plus container name, like the one built
                    // in GetDefaultPathInboxes.
                    objContainerProperties.ObjectPath = this.DB.DisplayName + "/" + objContainerProperties.ContainerName;

                    // k advances only for kept rows, so the array has no gaps.
                    arrContainers[k++] = objContainerProperties;
                }
            }

            return arrContainers;
        }

        /// <summary>
        /// Returns GetContainer's properties, but turns off Inbox_Delete for a root inbox so that
        /// it matches the root-delete rule in HasPermission.
        /// </summary>
        public ContainerProperties GetInboxDetailsByID()
        {
            ContainerProperties objContainerProperties = this.GetContainer();
            if (this.parentID == System.Guid.Empty)
            {
                objContainerProperties.UsersEffPerms.Inbox_Delete = false;
            }
            return objContainerProperties;
        }

        /// <summary>
        /// Returns dataset of all the available inboxes.
        /// </summary>
        /// <returns> DataSet objDSInboxes</returns>
        /// 
        public DataSet GetInboxes()
        {
            DataSet objDSInboxes = null;
            if (this.HasPermission(ACL.Permission.View))
            {
                // Loads the non-deleted viewable children of this inbox, sorted by name ascending.
                objDSInboxes = this.GetViewableRecords(this.typedDS.FTBContainer.TableName, this.typedDS.FTBContainer.TableName, null,
                    this.typedDS.FTBContainer.ParentIDColumn, this.FormatLiteral(this.ObjectID), this.typedDS.FTBContainer.MarkedAsDeletedColumn, this.typedDS.FTBContainer.NameColumn.ColumnName + GetDescription(SortingFormat.Asc));

                // Selects the child rows owned by the current user so that they can be removed;
                // the DataSet returned lists only children owned by others.
                DataRow[] records = objDSInboxes.Tables[0].Select("OwnerID = '" + this.DB.User.ID.ToString() + "'");

                for (int i = 0; i < records.Length; i++)
                {
                    // Select returns a separate array, so removing rows from the table does not
                    // disturb this loop.
                    objDSInboxes.Tables[0].Rows.Remove(records[i]);
                }

                return objDSInboxes;
            }
            else
            {
                // Without View this throws "IBX:001" with no inner exception, where
                // GetSystemInboxes returns an empty array instead.
                throw new OALException("IBX:001");
            }
        }

        /// <summary>
        /// Returns the DescriptionAttribute text on an enum member, or null when it has none. The
        /// callers append it to a column name as the sort direction. A null appended to a string
        /// adds nothing, leaving the bare column name.
        /// </summary>
        private string GetDescription(Enum enumeration)
        {
            Type type = enumeration.GetType();
            MemberInfo[] memInfo = type.GetMember(enumeration.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
                // Only the attribute declared directly on the member is read (inherit false), and
                // only the first one found is used.
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attrs != null && attrs.Length > 0)
                {
                    return ((DescriptionAttribute)attrs[0]).Description;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Needs View, then returns the base class's deleted containers with extra column data
        /// added for the inbox object type. Note that the "IBX:019" key is passed through GetText
        /// rather than used as the error code.
        /// </summary>
        public DataSet GetMarkedAsDeletedInboxes()
        {
            //check permissions
            if (this.HasPermission(ACL.Permission.View) == false)
            {
                //this inbox doesn't have View right
                throw new OALException(ResourceMgr.GetInstance().GetText("IBX:019"));
            }
            DataSet objDSInboxes = this.GetMarkedAsDeletedContainers();
            this.AddColumnData(objDSInboxes, this.typedDS.FTBContainer.TableName, FortisObjectType.Inbox);
            return objDSInboxes;
        }

        /// <summary>
        /// Checks run in a fixed order, each with its own code: an unsupported option gives
        /// "IBX:015", missing DeleteContent "IBX:016" and missing Delete "IBX:017". A root inbox
        /// always ends at "IBX:017" because Delete is refused for roots.
        /// </summary>
        public int Purge(PurgeOptions purgeOption)
        {
            //this option is the only one supported for the OAL,
            //and the only one appropriate for an Inbox
            if (purgeOption != PurgeOptions.CaseVitalDataOnly)
            {
                throw new OALException("IBX:015");
            }

            //verify the permission to delete Inbox content
            if (this.HasPermission(ACL.Permission.DeleteContent) == false)
            {
                throw new OALException("IBX:016");
            }

            //verify the permission to delete the Inbox itself
            if (this.HasPermission(ACL.Permission.Delete) == false)
            {
                throw new OALException("IBX:017");
            }

            // Returns whatever count PurgeContainer reports.
            return this.PurgeContainer(purgeOption);
        }

        /// <summary>
        /// Lists the viewable, non-deleted inboxes the current user owns, excluding roots, each
        /// stamped with the given database ID and renamed to the localized "MyInbox" text. Without
        /// View it returns null, not an empty array.
        /// </summary>
        public ContainerProperties[] GetUserSpecificInboxes(System.Guid guidDatabaseID)
        {
            DataSet objDSInboxes = null;
            if (this.HasPermission(ACL.Permission.View))
            {
                objDSInboxes = this.GetViewableRecords(this.typedDS.FTBContainer.TableName, this.typedDS.FTBContainer.TableName, null,
                    this.typedDS.FTBContainer.OwnerIDColumn, this.FormatLiteral(this.DB.User.ID), this.typedDS.FTBContainer.MarkedAsDeletedColumn,
                    this.typedDS.FTBContainer.NameColumn.ColumnName + GetDescription(SortingFormat.Asc));
                ContainerProperties[] containerProps = convertDataSetToContainerProperties(objDSInboxes);
                string strMyInbox = ObjectBase.rsMgr.GetText("MyInbox");
                foreach (ContainerProperties containerProp in containerProps)
                {
                    containerProp.DatabaseID = guidDatabaseID;
                    // The rename happens after conversion, so ObjectPath still carries each
                    // inbox's real name.
                    containerProp.ContainerName = strMyInbox;
                }
                return containerProps;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the first column of the row GetRow finds for a non-deleted inbox owned by the
        /// current user, taken as the container ID. Guid.Empty means there is none.
        /// </summary>
        public System.Guid GetOwnerInboxID()
        {
            object[] objValues = null;

            // Lines up by position with the OwnerID and MarkedAsDeleted columns below, so only
            // rows with MarkedAsDeleted = 0 match.
            string[] objCriteria = new string[2] { this.FormatLiteral(this.DB.User.ID), this.FormatLiteral(0) };

            objValues = GetRow(this.typedDS.FTBContainer, null,
                new DataColumn[] { this.typedDS.FTBContainer.OwnerIDColumn, this.typedDS.FTBContainer.MarkedAsDeletedColumn },
                objCriteria);

            if (objValues == null)
            {
                return System.Guid.Empty;
            }

            // The cast assumes column 0 of the returned row is the ContainerID, as in
            // GetDefaultPathInboxes.
            return (Guid)objValues[0];
        }

        #endregion
    }
}
