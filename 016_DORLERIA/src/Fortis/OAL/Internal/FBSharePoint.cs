/*
 * Stores and reads SharePoint site registrations and the mappings between SharePoint content types
 * and FortisBlue document types, using the ObjectBase data helpers and a typed SharePointDS
 * dataset. The dataset serves both as the source of table and column names and as a staging area
 * for rows. A site row is loaded by key through EstablishObject, listed or fetched into
 * SharePointRepository contracts with the stored admin password decrypted, and saved through Set,
 * which inserts when the incoming SPID is empty and otherwise updates after a row-version check.
 * Both the insert and update paths first connect to the site with the client object model using
 * the supplied credentials. The insert path takes the record key from the site's own ID. Mapping
 * methods keep one type mapping row plus child field mapping rows, replace the field rows
 * wholesale on update, and delete child rows before their parents inside a TransactionScope.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.Net;
using Microsoft.SharePoint.Client;

using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.DataContracts;
using SharePointRepository = DORLERIA.FortisBlue.Server.DataContracts.SharePointRepository;
using DORLERIA.FortisBlue.Util;
using DORLERIA.Fortis.OAL.Internal;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Data access object for one SharePoint site record, keyed by ObjectID, plus the type and
    /// field mapping rows that hang off a site. The update path compares against values cached by
    /// EstablishObject, so an instance meant for updating must be built with the site's ID and have
    /// EstablishObject called first.
    /// </summary>
    public class FBSharePoint : ObjectBase
    {
        #region Data Members

        /// <summary>
        /// One dataset instance is shared by every method on this object. add,
        /// CreateSharePointMapping and UpdateSharePointMapping clear the tables they stage rows in,
        /// so rows left over from an earlier call are not inserted again.
        /// </summary>
        private SharePointDS _objSharePointDS = null;
        /// <summary>
        /// Stored site address cached by EstablishObject. update compares it with the incoming
        /// address and refuses any change.
        /// </summary>
        private string spAddress;
        /// <summary>
        /// Stored login name cached by EstablishObject. It is compared in update to decide whether
        /// the admin name column is rewritten.
        /// </summary>
        private string spAdminName;
        /// <summary>
        /// Holds the password column exactly as stored, because EstablishObject does not decrypt
        /// it. In update it is compared with the newly encrypted incoming password.
        /// </summary>
        private string spAdminPassword;
        private string spIntegrationEPAddress;
        /// <summary>
        /// Version and shared folder values cached by EstablishObject. DBNull is turned into an
        /// empty string so that update compares strings rather than nulls.
        /// </summary>
        private string spVersion;
        private string spSharedFolder;
        /// <summary>
        /// Compared with the incoming server ID in update to decide whether the server ID column is
        /// written.
        /// </summary>
        private Guid serverID;
        /// <summary>
        /// Compared with the incoming port number in update to decide whether the port column is
        /// written.
        /// </summary>
        private string portNumber;

        #endregion

        #region Constructors

        /// <summary>
        /// Hands the typed dataset to the base class and keeps a typed reference to it. It also
        /// tells the base class which columns of the site table hold the row version and the record
        /// key.
        /// </summary>
        private FBSharePoint(Database db, SharePointDS ds)
            : base(db, ds)
        {
            _objSharePointDS = ds;
            UseSystemDatabase = true;
            // Registers the row-version column and the key column with the base class, which the
            // base helpers such as GetTimestamp work from.
            TimestampColumn = _objSharePointDS.FTBExternalRepositorySharePoint.TimeStampColumn;
            ObjectIDColumn = _objSharePointDS.FTBExternalRepositorySharePoint.SPIDColumn;
        }

        /// <summary>
        /// Sets only the key and does no database read. Call EstablishObject to load the cached
        /// fields, or Get to build a contract from the stored row.
        /// </summary>
        internal FBSharePoint(Database db, Guid id)
            : this(db, new SharePointDS())
        {
            this.ObjectID = id;
        }

        /// <summary>
        /// Loads the site row whose key equals ObjectID into the base object properties and the
        /// private cache fields. It throws OALException with the FBSPSiteNotFound text when no row
        /// matches.
        /// </summary>
        internal void EstablishObject()
        {
            object[] objRow = null;
            // No column list is passed, so the positional indexes below assume the table's column
            // order: 0 key, 1 name, 2 description, 3 address, 4 endpoint, 5 version, 6 shared
            // folder, 7 row version, 8 and 9 dates, 11 login name, 12 password. Positions 10 and
            // 13 are not read here.
            objRow = this.GetRow(_objSharePointDS.FTBExternalRepositorySharePoint, null, _objSharePointDS.FTBExternalRepositorySharePoint.SPIDColumn, FormatLiteral(ObjectID));
            if (objRow == null)
            {
                throw new OALException(rsMgr.GetText("FBSPSiteNotFound"));
            }
            else
            {
                // The key is parsed back from its string form, so ObjectID takes the stored value
                // even if it came in written differently.
                ObjectID = new Guid(objRow[0].ToString()); //spid
                ObjectName = (string)objRow[1]; //name
                // Nullable text columns become string.Empty on DBNull. A later update therefore
                // sees "" where the database holds NULL.
                ObjectDescription = objRow[2] != System.DBNull.Value ? Convert.ToString(objRow[2]) : string.Empty; //description
                ObjectDateCreated = Convert.ToDateTime(objRow[8]); //DateCreated
                ObjectDateModified = Convert.ToDateTime(objRow[9]); //DateModified
                // This tests for null rather than DBNull. A missing row version yields a fresh
                // Rowver, and any other value is cast from byte[].
                ObjectTimestamp = objRow[7] != null ? (Rowver)((byte[])objRow[7]) : new Rowver();
                spAddress = objRow[3] != System.DBNull.Value ? Convert.ToString(objRow[3]) : string.Empty; //address
                spIntegrationEPAddress = objRow[4] != System.DBNull.Value ? Convert.ToString(objRow[4]) : string.Empty; //endpointaddr
                spVersion = objRow[5] != System.DBNull.Value ? Convert.ToString(objRow[5]) : string.Empty; //version
                spSharedFolder = objRow[6] != System.DBNull.Value ? Convert.ToString(objRow[6]) : string.Empty; //share folder
                spAdminName = objRow[11] != System.DBNull.Value ? Convert.ToString(objRow[11]) : string.Empty; //login name
                // The password stays in its stored, encrypted form. Only GetSharePointRepositories
                // and Get decrypt it.
                spAdminPassword = objRow[12] != System.DBNull.Value ? Convert.ToString(objRow[12]) : string.Empty; //login password
            }
        }
        #endregion

        #region SharePoint Retrieval Methods
        /// <summary>
        /// Returns every registered site as a contract. No filter column or value is passed, unlike
        /// Get, and each non-empty stored password is decrypted before return.
        /// </summary>
        public SharePointRepository[] GetSharePointRepositories()
        {
            //get all the sites that are available
            var objRows = GetRows(_objSharePointDS.FTBExternalRepositorySharePoint,
                                     new  DataColumn[] {_objSharePointDS.FTBExternalRepositorySharePoint.SPIDColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.NameColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.DescriptionColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPAddressColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPIntegrationEPAddressColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPVersionColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPSharedFolderColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.TimeStampColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.DateCreatedColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.DateModifiedColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPServerIDColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPAdminNameColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPAdminPasswordColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.PortNumberColumn}, null, null);

            // GetLength(0) is the row count, so an empty table gives an empty array rather than
            // null.
            SharePointRepository[] repositories = new SharePointRepository[objRows.GetLength(0)];
            for (int i = 0; i < repositories.Length; i++)
            {
                var objRow = objRows[i];
                // Name, address, endpoint address, row version and the two dates are cast
                // directly, so a DBNull in any of them throws InvalidCastException. Optional text
                // columns map to "" and a missing server ID maps to Guid.Empty.
                repositories[i] = new SharePointRepository()
                                      
                                      {
                                          SPID = (Guid)objRow[0],
                                          Name = (string)objRow[1],
                                          Description = objRow[2].GetType() == typeof(System.DBNull) ? "" : (string)objRow[2],
                                          SPAddress = (string)objRow[3],
                                          SPIntegrationEPAddress = (string)objRow[4],
                                          SPVersion = objRow[5].GetType() == typeof(System.DBNull) ? "" : (string)objRow[5],
                                          SPSharedFolder = objRow[6].GetType() == typeof(System.DBNull) ? "" : (string)objRow[6],
                                          TimeStamp = (byte[])objRow[7],
                                          DateCreated = (DateTime)objRow[8],
                                          DateModified = (DateTime)objRow[9],
                                          SPServerID = objRow[10].GetType() == typeof(System.DBNull) ? Guid.Empty : (Guid)objRow[10],
                                          SPAdminName = objRow[11].GetType() == typeof(System.DBNull) ? "" : (string)objRow[11],
                                          SPAdminPassword = objRow[12].GetType() == typeof(System.DBNull) ? "" : (string)objRow[12],
                                          SPServerPortNumber = objRow[13].GetType() == typeof(System.DBNull) ? "" : (string)objRow[13]
                                      };
                // Decrypt is called only for a non-empty value, so a site stored with no password
                // comes back as "" instead of being passed to Decrypt.
                if (repositories[i].SPAdminPassword.Length > 0)
                {
                    repositories[i].SPAdminPassword = EncryptionHelper.Decrypt(repositories[i].SPAdminPassword);
                }
            }
            return repositories;
        }

        /// <summary>
        /// Fetches the row whose key equals ObjectID with the same column order as
        /// GetSharePointRepositories. When no row matches, it returns a new, unfilled
        /// SharePointRepository instead of throwing, unlike EstablishObject.
        /// </summary>
        public SharePointRepository Get()
        {
            var objRows = GetRows(_objSharePointDS.FTBExternalRepositorySharePoint,
                                     new  DataColumn[] {_objSharePointDS.FTBExternalRepositorySharePoint.SPIDColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.NameColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.DescriptionColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPAddressColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPIntegrationEPAddressColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPVersionColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPSharedFolderColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.TimeStampColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.DateCreatedColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.DateModifiedColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPServerIDColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPAdminNameColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.SPAdminPasswordColumn
                            ,_objSharePointDS.FTBExternalRepositorySharePoint.PortNumberColumn}
                                     , _objSharePointDS.FTBExternalRepositorySharePoint.SPIDColumn, FormatLiteral(ObjectID));
            SharePointRepository repository = new SharePointRepository();
            // Only the first matching row is used. The key filter means at most one row is
            // expected.
            if (objRows.GetLength(0) > 0)
            {
                var objRow = objRows[0];
                repository.SPID = (Guid)objRow[0];
                repository.Name = (string)objRow[1];
                repository.Description = objRow[2].GetType() == typeof(System.DBNull) ? "" : (string)objRow[2];
                repository.SPAddress = (string)objRow[3];
                repository.SPIntegrationEPAddress = (string)objRow[4];
                repository.SPVersion = objRow[5].GetType() == typeof(System.DBNull) ? "" : (string)objRow[5];
                repository.SPSharedFolder = objRow[6].GetType() == typeof(System.DBNull) ? "" : (string)objRow[6];
                repository.TimeStamp = (byte[])objRow[7];
                repository.DateCreated = (DateTime)objRow[8];
                repository.DateModified = (DateTime)objRow[9];
                repository.SPServerID = objRow[10].GetType() == typeof(System.DBNull) ? Guid.Empty : (Guid)objRow[10];
                repository.SPAdminName = objRow[11].GetType() == typeof(System.DBNull) ? "" : (string)objRow[11];
                repository.SPAdminPassword = objRow[12].GetType() == typeof(System.DBNull) ? "" : (string)objRow[12];
                repository.SPServerPortNumber = objRow[13].GetType() == typeof(System.DBNull) ? "" : (string)objRow[13];
                // The same empty-string guard applies as in the list method, so only a stored,
                // non-empty password is decrypted.
                if (repository.SPAdminPassword.Length > 0)
                {
                    repository.SPAdminPassword = EncryptionHelper.Decrypt(repository.SPAdminPassword);
                }

            }
            return repository;
        }

        #endregion

        #region SharePoint Configuration Management

        /// <summary>
        /// Removes a site and everything mapped to it in one transaction: first the field mappings
        /// of each type mapping, then the type mappings, then the site row. If no site row is
        /// deleted, it throws before Complete, so the earlier child deletions are not committed.
        /// </summary>
        public void Delete(Guid spid)
        {
            using (var objTransaction = new TransactionScope(scopeOption, options))
            {
                DataSet recToDelete = new DataSet();
                // Fetches just the type mapping IDs for this site into a fresh DataSet. They are
                // needed because field mapping rows are keyed by type mapping ID, not by site.
                recToDelete = GetRecords(new DataSet(),
                    _objSharePointDS.FTBSharepointTypeMapping,
                    _objSharePointDS.FTBSharepointTypeMapping.TableName,
                    new DataColumn[] { _objSharePointDS.FTBSharepointTypeMapping.SharepointTypeMappingIDColumn },
                    new DataColumn[] {_objSharePointDS.FTBSharepointTypeMapping.SharepointSiteIDColumn},
                    new string[] {FormatLiteral(spid)}, null, null, false);

                // A site with no type mappings skips this loop. Each iteration deletes every field
                // row of one type mapping.
                foreach (DataRow objRow in recToDelete.Tables[0].Rows)
                {
                    DeleteDataTableRecords(_objSharePointDS.FTBSharepointFieldMapping.TableName,
                            _objSharePointDS.FTBSharepointFieldMapping.SharepointTypeMappingIDColumn.ColumnName,
                            FormatLiteral((Guid) objRow[_objSharePointDS.FTBSharepointTypeMapping.SharepointTypeMappingIDColumn.ColumnName]));
                }

                DeleteDataTableRecords(_objSharePointDS.FTBSharepointTypeMapping.TableName,
                        _objSharePointDS.FTBSharepointTypeMapping.SharepointSiteIDColumn.ColumnName,
                        FormatLiteral(spid));

                // The array form returns one count per table, so index 0 is the number of site
                // rows removed for this key.
                int[] objSaveResult = DeleteDataTableRecords(
                    new string[] { _objSharePointDS.FTBExternalRepositorySharePoint.TableName },
                    new string[] { _objSharePointDS.FTBExternalRepositorySharePoint.SPIDColumn.ColumnName },
                    new string[] { FormatLiteral(spid) });
                // A zero count means the key matched no site. The scope is then disposed without
                // Complete, and the transaction is not committed.
                if (objSaveResult[0] == 0)
                {
                    throw new OALSafeException(rsMgr.GetText("FBSPSiteNotFound"));
                }
                else
                {
                    objTransaction.Complete();
                }
            }
        }

        /// <summary>
        /// Chooses insert or update by whether SPID is Guid.Empty, inside one transaction. It
        /// returns ObjectID: for an insert this is the ID read from the site itself; for an update
        /// it is the key this instance was built with, not the argument's SPID.
        /// </summary>
        public Guid Set(SharePointRepository sharePointRepository)
        {
            using (TransactionScope objTransaction = new TransactionScope(scopeOption, options))
            {
                if (sharePointRepository.SPID == Guid.Empty)
                {
                    add(sharePointRepository);
                }
                else
                {
                    update(sharePointRepository);
                }
                // Complete is reached only if add or update returned without throwing; any
                // exception leaves the scope uncommitted.
                objTransaction.Complete();
                return ObjectID;
            }
        }

        /// <summary>
        /// Registers a new site. It connects with the given credentials to read the site's ID, uses
        /// that ID as the record key, rejects a key that is already stored, and then inserts one
        /// row with the password encrypted.
        /// </summary>
        private void add(SharePointRepository sharePointRepository)
        {
            NetworkCredential msCredential;
            string[] objLogonClean ;
            ClientContext objContext;
            
            try
            {
                // A login of the form "DOM\admin" splits into {"DOM", "admin"} and yields a
                // credential with domain DOM and user admin. A plain "admin" gives one element and
                // no domain. With "a\b\c", a is the domain, b the user, and c is ignored.
                objLogonClean = sharePointRepository.SPAdminName.Split('\\');
                if (objLogonClean.Length > 1)
                {
                    msCredential = new NetworkCredential(objLogonClean[1], sharePointRepository.SPAdminPassword, objLogonClean[0]);
                }
                else
                {
                    msCredential = new NetworkCredential(objLogonClean[0], sharePointRepository.SPAdminPassword);
                }
                // Only Site.Id is requested. ExecuteQuery sends the request, so a bad address or
                // rejected credentials surface here and are wrapped in an OALException naming the
                // address.
                objContext = new ClientContext(sharePointRepository.SPAddress);
                objContext.Credentials = msCredential;
                objContext.Load(objContext.Site, s => s.Id);
                objContext.ExecuteQuery();
                // The key of the new record is the site's own ID. Registering the same site a
                // second time therefore produces the same key, which the lookup below detects.
                this.ObjectID = objContext.Site.Id;
            }
            catch (Exception exp)
            {
                
                throw new OALException(String.Format("Error adding the site: {0}", sharePointRepository.SPAddress)
                            , exp);
            }

            // GetID returns Guid.Empty when no row has this key. Any other value means the site is
            // already registered, and the method throws before anything is inserted.
            if (GetID(_objSharePointDS.FTBExternalRepositorySharePoint,
                _objSharePointDS.FTBExternalRepositorySharePoint.SPIDColumn,
                _objSharePointDS.FTBExternalRepositorySharePoint.SPIDColumn,
                FormatLiteral(ObjectID)) != Guid.Empty)
            {
                throw new OALSafeException(string.Format("The site {0} already exists", sharePointRepository.SPAddress));
            }
            // A fresh row version is written with the new record. The caller needs the value read
            // back later for update's concurrency check.
            this.ObjectTimestamp  = new Rowver();

            this.ObjectName = sharePointRepository.Name;
            this.ObjectDescription = sharePointRepository.Description;
            this.ObjectDateCreated = DateTime.UtcNow;
            this.ObjectDateModified = DateTime.UtcNow;
            // Clearing removes rows staged by earlier calls on this object, so the insert below
            // writes only this site's row.
            _objSharePointDS.Clear();
            // This overwrites the caller's object: after add, its SPAdminPassword holds the
            // encrypted text, not the plain password.
            sharePointRepository.SPAdminPassword = EncryptionHelper.Encrypt(sharePointRepository.SPAdminPassword);
            SharePointDS.FTBExternalRepositorySharePointRow row = _objSharePointDS.FTBExternalRepositorySharePoint.NewFTBExternalRepositorySharePointRow();
            // The values must follow the table's column order.
            row.ItemArray = new object[] {ObjectID,
                                          ObjectName,
                                        ObjectDescription,
                                        sharePointRepository.SPAddress,
                                        sharePointRepository.SPIntegrationEPAddress,
                                        sharePointRepository.SPVersion,
                                        sharePointRepository.SPSharedFolder,
                                        (byte[])ObjectTimestamp,
                                        ObjectDateCreated,
                                        ObjectDateModified, 
                                        sharePointRepository.SPServerID, 
                                        sharePointRepository.SPAdminName,
                                        sharePointRepository.SPAdminPassword,
                                        sharePointRepository.SPServerPortNumber};
            _objSharePointDS.FTBExternalRepositorySharePoint.AddFTBExternalRepositorySharePointRow(row);
            // InsertDataTableRecords returns one count per table passed. Anything other than
            // exactly one inserted row throws with the InsertSharePoint text and leaves Set's
            // transaction uncommitted.
            int[] objSaveResult = InsertDataTableRecords(_objSharePointDS.FTBExternalRepositorySharePoint);
            if (objSaveResult[0] != 1)
            {
                throw new OALException(rsMgr.GetText("InsertSharePoint"));
            }
        }

        /// <summary>
        /// Saves changes to an existing site. It checks the row version, re-tests the connection
        /// with the supplied credentials, stages a row under this instance's key, and writes only
        /// the columns whose values differ from those cached by EstablishObject, plus DateModified.
        /// </summary>
        private void update(SharePointRepository sharePointRepository)
        {
            // Optimistic concurrency: the stored row version must equal the one the caller last
            // read. Otherwise it throws with the SharePointNotCurrent text before any connection
            // attempt or write.
            if (GetTimestamp() != (Rowver)sharePointRepository.TimeStamp)
            {
                throw new OALSafeException(rsMgr.GetText("SharePointNotCurrent"));
            }

            NetworkCredential msCredential;
            string[] objLogonClean;
            ClientContext objContext;
            try
            {
                // Same login split and connection test as in add. The site ID is fetched but not
                // compared or stored, so this step only proves that the address and credentials
                // work.
                objLogonClean = sharePointRepository.SPAdminName.Split('\\');
                if (objLogonClean.Length > 1)
                {
                    msCredential = new NetworkCredential(objLogonClean[1], sharePointRepository.SPAdminPassword, objLogonClean[0]);
                }
                else
                {
                    msCredential = new NetworkCredential(objLogonClean[0], sharePointRepository.SPAdminPassword);
                }
                objContext = new ClientContext(sharePointRepository.SPAddress);
                objContext.Credentials = msCredential;
                objContext.Load(objContext.Site, s => s.Id);
                objContext.ExecuteQuery();
            }
            catch (Exception exp)
            {

                throw new OALException(String.Format("Error adding the site: {0}", sharePointRepository.SPAddress)
                            , exp);
            }
            // Mutates the caller's object as add does. The encrypted value is what gets compared
            // with the cached stored password below.
            sharePointRepository.SPAdminPassword = EncryptionHelper.Encrypt(sharePointRepository.SPAdminPassword);
            _objSharePointDS.FTBExternalRepositorySharePoint.NewFTBExternalRepositorySharePointRow();
            // The staged row is keyed by ObjectID rather than the argument's SPID, so the update
            // targets the record this instance was built for. The endpoint address is staged as ""
            // and is not in the update column list.
            _objSharePointDS.FTBExternalRepositorySharePoint.AddFTBExternalRepositorySharePointRow(
                ObjectID,
                sharePointRepository.Name,
                sharePointRepository.Description,
                sharePointRepository.SPAddress,
                "",
                sharePointRepository.SPVersion,
                sharePointRepository.SPSharedFolder,
                (byte[])ObjectTimestamp,
                ObjectDateCreated,
                ObjectDateModified,
                sharePointRepository.SPServerID,
                sharePointRepository.SPAdminName,
                sharePointRepository.SPAdminPassword,
                sharePointRepository.SPServerPortNumber);
            // AcceptChanges marks the staged row as unchanged, so the assignments below become its
            // only pending edits. The columns actually written are the ones collected in
            // objUpdateFields.
            _objSharePointDS.FTBExternalRepositorySharePoint.AcceptChanges();
            // Each comparison below adds a column to this list and copies the new value into the
            // staged row. Columns whose values match the cache are left out of the UPDATE.
            ArrayList objUpdateFields = new ArrayList();
            if (ObjectName != sharePointRepository.Name)
            {
                objUpdateFields.Add(_objSharePointDS.FTBExternalRepositorySharePoint.NameColumn);
                _objSharePointDS.FTBExternalRepositorySharePoint[0].Name = sharePointRepository.Name;
            }
            if (ObjectDescription != sharePointRepository.Description)
            {
                objUpdateFields.Add(_objSharePointDS.FTBExternalRepositorySharePoint.DescriptionColumn);
                _objSharePointDS.FTBExternalRepositorySharePoint[0].Description = sharePointRepository.Description;
            }
            // The address cannot change, because the record key came from the site at that address
            // when it was added. A different address throws, and the caller has to register a new
            // site instead.
            if (spAddress != sharePointRepository.SPAddress)
            {
                throw new OALSafeException("Site Address cannot be changed a new SharePoint site must be created");
            }
            // The comparison uses the freshly encrypted value against the stored text cached by
            // EstablishObject.
            if (spAdminPassword != sharePointRepository.SPAdminPassword)
            {
                objUpdateFields.Add(_objSharePointDS.FTBExternalRepositorySharePoint.SPAdminPasswordColumn);
                _objSharePointDS.FTBExternalRepositorySharePoint[0].SPAdminPassword = sharePointRepository.SPAdminPassword;
            }
            if (spAdminName != sharePointRepository.SPAdminName)
            {
                objUpdateFields.Add(_objSharePointDS.FTBExternalRepositorySharePoint.SPAdminNameColumn);
                _objSharePointDS.FTBExternalRepositorySharePoint[0].SPAdminName = sharePointRepository.SPAdminName;
            }
            if (spVersion != sharePointRepository.SPVersion)
            {
                objUpdateFields.Add(_objSharePointDS.FTBExternalRepositorySharePoint.SPVersionColumn);
                _objSharePointDS.FTBExternalRepositorySharePoint[0].SPVersion = sharePointRepository.SPVersion;
            }
            if (spSharedFolder != sharePointRepository.SPSharedFolder)
            {
                objUpdateFields.Add(_objSharePointDS.FTBExternalRepositorySharePoint.SPSharedFolderColumn);
                _objSharePointDS.FTBExternalRepositorySharePoint[0].SPSharedFolder = sharePointRepository.SPSharedFolder;
            }
            if (serverID != sharePointRepository.SPServerID)
            {
                objUpdateFields.Add(_objSharePointDS.FTBExternalRepositorySharePoint.SPServerIDColumn);
                _objSharePointDS.FTBExternalRepositorySharePoint[0].SPServerID = sharePointRepository.SPServerID;
            }
            if (portNumber != sharePointRepository.SPServerPortNumber)
            {
                objUpdateFields.Add(_objSharePointDS.FTBExternalRepositorySharePoint.PortNumberColumn);
                _objSharePointDS.FTBExternalRepositorySharePoint[0].PortNumber = sharePointRepository.SPServerPortNumber;
            }
            // DateModified is added on every update, so the column list is never empty even when
            // nothing else changed.
            objUpdateFields.Add(_objSharePointDS.FTBExternalRepositorySharePoint.DateModifiedColumn);
            _objSharePointDS.FTBExternalRepositorySharePoint[0].DateModified = DateTime.UtcNow;
            DataColumn[] objUpdateFieldColumns = (DataColumn[])objUpdateFields.ToArray(typeof(DataColumn));
            // Writes the staged row's listed columns, matching on the key column. That value is
            // ObjectID, set when the row was staged.
            UpdateDataTableRecords(new DataTable[] {  _objSharePointDS.FTBExternalRepositorySharePoint  },
                new string[] { _objSharePointDS.FTBExternalRepositorySharePoint.TableName },
                objUpdateFieldColumns,
                new DataColumn[] { _objSharePointDS.FTBExternalRepositorySharePoint.SPIDColumn});
        }

        #endregion

        #region SharePoint Mapping Methods

        /// <summary>
        /// Returns every type mapping of one site, each with its field mappings. The field mappings
        /// are loaded with one extra query per type mapping, and a site with no mappings gives an
        /// empty array.
        /// </summary>
        public SharePointContentTypeMapping[] SharePointMappingsGetAll(Guid spSiteID)
        {
            List<SharePointContentTypeMapping> mappings = new List<SharePointContentTypeMapping>();
            var objRows = this.GetRows(_objSharePointDS.FTBSharepointTypeMapping,
                                                new DataColumn[] {_objSharePointDS.FTBSharepointTypeMapping.SharepointTypeMappingIDColumn,
                                                    _objSharePointDS.FTBSharepointTypeMapping.ContentTypeIDColumn,
                                                    _objSharePointDS.FTBSharepointTypeMapping.ContentTypeNameColumn,
                                                    _objSharePointDS.FTBSharepointTypeMapping.TypeIDColumn,
                                                    _objSharePointDS.FTBSharepointTypeMapping.TypeNameColumn},
                                                    _objSharePointDS.FTBSharepointTypeMapping.SharepointSiteIDColumn, FormatLiteral(spSiteID));

            // The row values come in the order of the five columns requested above. The existing
            // comment lists that order.
            foreach (object[] objRow in objRows)
            {
                //FTBSharepointTypeMappingID, ContentTypeID, ContentTypeName, TypeID, TypeName
                SharePointContentTypeMapping newMapping = new SharePointContentTypeMapping();
                newMapping.ID = (Guid)objRow[0];
                newMapping.SharePointSiteID = spSiteID;
                newMapping.SharePointContentTypeID = (string)objRow[1];
                newMapping.SharePointContentTypeName = (string)objRow[2];
                // Every value is cast directly, so a DBNull in any of these columns throws
                // InvalidCastException.
                newMapping.FortisBlueTypeID = (Guid)objRow[3];
                newMapping.FortisBlueTypeName = (string)objRow[4];
                // This query selects the field rows that belong to the current type mapping ID.
                var dsFieldMappings = GetRecords(_objSharePointDS.FTBSharepointFieldMapping, null, _objSharePointDS.FTBSharepointFieldMapping.SharepointTypeMappingIDColumn, FormatLiteral(newMapping.ID));
                // The array length equals the field row count, so a type mapping with no fields
                // gets an empty array, not null.
                newMapping.FieldMappings = new SharePointFieldMapping[dsFieldMappings.Tables[0].Rows.Count];
                for (int ndxMapping = 0; ndxMapping < dsFieldMappings.Tables[0].Rows.Count; ndxMapping++)
                {
                    newMapping.FieldMappings[ndxMapping] = new SharePointFieldMapping()
                    {
                        FortisBlueFieldID = (Guid)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.FbFieldIDColumn.ColumnName]
                        , FortisBlueFieldName = (string)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.FbFieldNameColumn.ColumnName]
                        , SharePointFieldID = (Guid)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.SpFieldIDColumn.ColumnName]
                        , SharePointFieldName = (string)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.SpFieldNameColumn.ColumnName]
                        , SharePointFieldType = (string)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.SpFieldTypeColumn.ColumnName]
                    };
                }
                mappings.Add(newMapping);
            }
            return mappings.ToArray();
        }

        /// <summary>
        /// Creates a type mapping and its field mappings. After the duplicate check it stages one
        /// type row under a new key and one field row per supplied field mapping, then inserts both
        /// tables in one call inside a transaction.
        /// </summary>
        public SharePointContentTypeMapping CreateSharePointMapping(SharePointContentTypeMapping mapping)
        {

            // Both staging tables are emptied so the insert below writes only the rows added by
            // this call.
            _objSharePointDS.FTBSharepointFieldMapping.Clear();
            _objSharePointDS.FTBSharepointTypeMapping.Clear();
            // The duplicate check matches on site, content type ID and document type ID, and it
            // runs before the transaction opens.
            Guid mappingID = GetID(_objSharePointDS.FTBSharepointTypeMapping,
                _objSharePointDS.FTBSharepointTypeMapping.SharepointTypeMappingIDColumn,
                new DataColumn[] { _objSharePointDS.FTBSharepointTypeMapping.SharepointSiteIDColumn, _objSharePointDS.FTBSharepointTypeMapping.ContentTypeIDColumn, _objSharePointDS.FTBSharepointTypeMapping.TypeIDColumn},
                new string[] { FormatLiteral(mapping.SharePointSiteID), FormatLiteral(mapping.SharePointContentTypeID), FormatLiteral(mapping.FortisBlueTypeID)});
            if (mappingID != Guid.Empty)
            {
                throw new OALSafeException(String.Format("A mapping for SharePoint Content Type '{0}' and FortisBlue Document Type '{1}' already exists",
                    mapping.SharePointContentTypeName, mapping.FortisBlueTypeName));
            }
            using (var dbTran = new TransactionScope(scopeOption, options))
            {
                // The key is generated here rather than by the database, which lets the field rows
                // reference it before anything is written.
                var newID = Guid.NewGuid();
                _objSharePointDS.FTBSharepointTypeMapping.AddFTBSharepointTypeMappingRow(newID
                                                                                            , mapping.SharePointSiteID, mapping.SharePointContentTypeID
                                                                                            , mapping.SharePointContentTypeName, mapping.FortisBlueTypeID
                                                                                            , mapping.FortisBlueTypeName);
                mapping.ID = newID; //needed for the calling method
                // Each field row points at the new type mapping ID. A null FieldMappings throws
                // NullReferenceException here, and an empty array stages no field rows.
                foreach (SharePointFieldMapping objFieldMapping in mapping.FieldMappings)
                {
                    _objSharePointDS.FTBSharepointFieldMapping.AddFTBSharepointFieldMappingRow(mapping.ID
                                                                                                , objFieldMapping.FortisBlueFieldID
                                                                                                , objFieldMapping.FortisBlueFieldName
                                                                                                , objFieldMapping.SharePointFieldID
                                                                                                , objFieldMapping.SharePointFieldName
                                                                                                , objFieldMapping.SharePointFieldType);
                }
                // The counts come back in argument order: index 0 for type mapping rows, index 1
                // for field mapping rows.
                int[] objSaveResult = InsertDataTableRecords(_objSharePointDS.FTBSharepointTypeMapping
                                                                                    , _objSharePointDS.FTBSharepointFieldMapping);
                if (objSaveResult[0] != 1 && objSaveResult[1] != mapping.FieldMappings.Length)
                {
                    throw new OALException("Error inserting records into SharePoint mapping table");
                }
                else
                {
                    dbTran.Complete();
                }
            }
            // The same object is returned with ID set to the new key. Its field mappings are
            // unchanged.
            return mapping;
        }

        /// <summary>
        /// Replaces a mapping's contents. It deletes all of the mapping's field rows, reloads the
        /// type row, rewrites the type ID and content type ID (with their names) only where they
        /// changed, and inserts the supplied field rows again, all in one transaction.
        /// </summary>
        public SharePointContentTypeMapping UpdateSharePointMapping(SharePointContentTypeMapping mapping)
        {

            _objSharePointDS.FTBSharepointFieldMapping.Clear();
            _objSharePointDS.FTBSharepointTypeMapping.Clear();
            Guid mappingID = GetID(_objSharePointDS.FTBSharepointTypeMapping,
                _objSharePointDS.FTBSharepointTypeMapping.SharepointTypeMappingIDColumn,
                new DataColumn[] { _objSharePointDS.FTBSharepointTypeMapping.SharepointSiteIDColumn, _objSharePointDS.FTBSharepointTypeMapping.ContentTypeIDColumn, _objSharePointDS.FTBSharepointTypeMapping.TypeIDColumn },
                new string[] { FormatLiteral(mapping.SharePointSiteID), FormatLiteral(mapping.SharePointContentTypeID), FormatLiteral(mapping.FortisBlueTypeID) });
            // A match on the same site, content type and document type is allowed only when it is
            // this mapping. For example, renaming the fields of mapping X finds X itself and
            // passes, but switching X to a triple that mapping Y already holds throws.
            if (mappingID != Guid.Empty && mappingID != mapping.ID)
            {
                //found a mapping other than this one - error
                throw new OALSafeException(String.Format("A mapping for SharePoint Content Type '{0}' and FortisBlue Document Type '{1}' already exists",
                    mapping.SharePointContentTypeName, mapping.FortisBlueTypeName));
            }

            using (var dbTran = new TransactionScope(scopeOption, options))
            {
                //delete the current fields in the mapping - simplified logic in update transaction if that is possible
                DeleteDataTableRecords(_objSharePointDS.FTBSharepointFieldMapping.TableName,
                        _objSharePointDS.FTBSharepointFieldMapping.SharepointTypeMappingIDColumn.ColumnName,
                        FormatLiteral(mapping.ID));

                // Reloads the type row by its key into a fresh DataSet, so the comparisons below
                // use stored values and not the caller's.
                var mappings = GetRecords(new DataSet(),
                        _objSharePointDS.FTBSharepointTypeMapping,
                        _objSharePointDS.FTBSharepointTypeMapping.TableName,
                        null,
                        new DataColumn[] { _objSharePointDS.FTBSharepointTypeMapping.SharepointTypeMappingIDColumn },
                        new string[] { FormatLiteral(mapping.ID) },
                        null, null, false, Logical.And);
                //this should always be 1 - implicit error otherwise
                if (mappings.Tables[0].Rows.Count != 1)
                {
                    // A missing row throws inside the scope, so the field deletions above are not
                    // committed.
                    throw new OALException("Unable to locate mapping, may have been deleted.");
                }
                else
                {
                    var objMapping = mappings.Tables[0].Rows[0];
                        List<DataColumn> columnList = new List<DataColumn>();
                        //now check the types and update if changed
                        if (mapping.FortisBlueTypeID !=  (Guid)objMapping[_objSharePointDS.FTBSharepointTypeMapping.TypeIDColumn.ColumnName])
                        {
                            objMapping[_objSharePointDS.FTBSharepointTypeMapping.TypeIDColumn.ColumnName] = mapping.FortisBlueTypeID;
                            objMapping[_objSharePointDS.FTBSharepointTypeMapping.TypeNameColumn.ColumnName] = mapping.FortisBlueTypeName;
                            columnList.Add(_objSharePointDS.FTBSharepointTypeMapping.TypeIDColumn);
                            columnList.Add(_objSharePointDS.FTBSharepointTypeMapping.TypeNameColumn);
                        }
                        if (mapping.SharePointContentTypeID != (string)objMapping[_objSharePointDS.FTBSharepointTypeMapping.ContentTypeIDColumn.ColumnName])
                        {
                            objMapping[_objSharePointDS.FTBSharepointTypeMapping.ContentTypeIDColumn.ColumnName] = mapping.SharePointContentTypeID;
                            objMapping[_objSharePointDS.FTBSharepointTypeMapping.ContentTypeNameColumn.ColumnName] = mapping.SharePointContentTypeName;
                            columnList.Add(_objSharePointDS.FTBSharepointTypeMapping.ContentTypeIDColumn);
                            columnList.Add(_objSharePointDS.FTBSharepointTypeMapping.ContentTypeNameColumn);
                        }
                        // Only the columns collected in columnList are written for this row,
                        // matched on its key.
                        UpdateDataTableRecords(new DataTable[] { mappings.Tables[0] },
                                               new string[] { _objSharePointDS.FTBSharepointTypeMapping.TableName }, 
                                               columnList.ToArray(), new DataColumn[] {_objSharePointDS.FTBSharepointTypeMapping.SharepointTypeMappingIDColumn});
                }


                // The field staging table was cleared at the start, so these rows are exactly the
                // supplied field mappings for this mapping ID.
                foreach (SharePointFieldMapping objFieldMapping in mapping.FieldMappings)
                {
                    _objSharePointDS.FTBSharepointFieldMapping.AddFTBSharepointFieldMappingRow(mapping.ID
                                                                                                , objFieldMapping.FortisBlueFieldID
                                                                                                , objFieldMapping.FortisBlueFieldName
                                                                                                , objFieldMapping.SharePointFieldID
                                                                                                , objFieldMapping.SharePointFieldName
                                                                                                , objFieldMapping.SharePointFieldType);
                }
                // The single count returned is for the field table. It must equal the number of
                // supplied field mappings before the transaction is completed.
                int[] objSaveResult = InsertDataTableRecords(_objSharePointDS.FTBSharepointFieldMapping);
                if (objSaveResult[0] != mapping.FieldMappings.Length)
                {
                    throw new OALException("Error inserting records into SharePoint mapping table");
                }
                else
                {
                    dbTran.Complete();
                }
            }
            return mapping;
        }

        /// <summary>
        /// Deletes one mapping's field rows and then the type row in one transaction. Only the
        /// type-row count decides success: if it is zero, the method throws and the field deletions
        /// are not committed.
        /// </summary>
        public void DeleteSharePointMapping(Guid mappingID)
        {
            using (var objTransaction = new TransactionScope(scopeOption, options))
            {
                var result = DeleteDataTableRecords(_objSharePointDS.FTBSharepointFieldMapping.TableName,
                        _objSharePointDS.FTBSharepointFieldMapping.SharepointTypeMappingIDColumn.ColumnName,
                        FormatLiteral(mappingID));
                // This overwrites the first result, so the number of field rows removed does not
                // affect the outcome.
                result = DeleteDataTableRecords(_objSharePointDS.FTBSharepointTypeMapping.TableName,
                        _objSharePointDS.FTBSharepointTypeMapping.SharepointTypeMappingIDColumn.ColumnName,
                        FormatLiteral(mappingID));
                if (result == 0)
                {
                    throw new OALSafeException("Mapping not found");
                }
                else
                {
                    objTransaction.Complete();
                }
            }

        }



        /// <summary>
        /// Finds the mappings of one site that target a given FortisBlue document type, with both
        /// conditions joined by Logical.And. Each result carries its field mappings from a separate
        /// per-mapping query, and no match returns an empty array.
        /// </summary>
        public SharePointContentTypeMapping[] GetFortisBlueToSharePointMapping(Guid fbTypeID, Guid spSiteID)
        {
            List<SharePointContentTypeMapping> mappings = new List<SharePointContentTypeMapping>();
            var objRows = this.GetRecords(new DataSet(),
                                                _objSharePointDS.FTBSharepointTypeMapping,
                                                _objSharePointDS.FTBSharepointTypeMapping.TableName,
                                                null,
                                                new DataColumn[] { _objSharePointDS.FTBSharepointTypeMapping.SharepointSiteIDColumn //SiteId
                                                        , _objSharePointDS.FTBSharepointTypeMapping.TypeIDColumn },
                                                new string[] { FormatLiteral(spSiteID), FormatLiteral(fbTypeID)},
                                                null, null, false, Logical.And);

            // Values are read by column name rather than position. A DBNull in any of these
            // columns throws InvalidCastException on the cast.
            foreach (DataRow objRow in objRows.Tables[0].Rows)
            {
                SharePointContentTypeMapping newMapping = new SharePointContentTypeMapping()
                {
                    ID = (Guid)objRow[_objSharePointDS.FTBSharepointTypeMapping.SharepointTypeMappingIDColumn.ColumnName],
                    FortisBlueTypeID = (Guid)objRow[_objSharePointDS.FTBSharepointTypeMapping.TypeIDColumn.ColumnName],
                    FortisBlueTypeName = (string)objRow[_objSharePointDS.FTBSharepointTypeMapping.TypeNameColumn.ColumnName],
                    SharePointSiteID = (Guid)objRow[_objSharePointDS.FTBSharepointTypeMapping.SharepointSiteIDColumn.ColumnName],
                    SharePointContentTypeID = (string)objRow[_objSharePointDS.FTBSharepointTypeMapping.ContentTypeIDColumn.ColumnName],
                    SharePointContentTypeName = (string)objRow[_objSharePointDS.FTBSharepointTypeMapping.ContentTypeNameColumn.ColumnName]
                };
                // This selects the field rows of the current type mapping, as in
                // SharePointMappingsGetAll.
                var dsFieldMappings = GetRecords(_objSharePointDS.FTBSharepointFieldMapping, null, _objSharePointDS.FTBSharepointFieldMapping.SharepointTypeMappingIDColumn, FormatLiteral(newMapping.ID));
                newMapping.FieldMappings = new SharePointFieldMapping[dsFieldMappings.Tables[0].Rows.Count];
                for (int ndxMapping = 0; ndxMapping < dsFieldMappings.Tables[0].Rows.Count; ndxMapping++)
                {
                    newMapping.FieldMappings[ndxMapping] = new SharePointFieldMapping()
                    {
                        FortisBlueFieldID = (Guid)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.FbFieldIDColumn.ColumnName],
                        FortisBlueFieldName = (string)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.FbFieldNameColumn.ColumnName],
                        SharePointFieldID = (Guid)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.SpFieldIDColumn.ColumnName],
                        SharePointFieldName = (string)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.SpFieldNameColumn.ColumnName],
                        SharePointFieldType = (string)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.SpFieldTypeColumn.ColumnName]
                    };
                }
                mappings.Add(newMapping);
            }
            return mappings.ToArray();
           
        }

        /// <summary>
        /// Finds the mappings of one site for a given SharePoint content type ID, with both
        /// conditions joined by Logical.And. The content type ID is a string, unlike the Guid
        /// document type key, and each result includes its field mappings.
        /// </summary>
        public SharePointContentTypeMapping[] GetSharePointToFortisBlueMapping(string spTypeID, Guid spSiteID)
        {
            List<SharePointContentTypeMapping> mappings = new List<SharePointContentTypeMapping>();
            var objRows = this.GetRecords(new DataSet(),
                                                _objSharePointDS.FTBSharepointTypeMapping,
                                                _objSharePointDS.FTBSharepointTypeMapping.TableName,
                                                null,
                                                new DataColumn[] { _objSharePointDS.FTBSharepointTypeMapping.SharepointSiteIDColumn
                                                        , _objSharePointDS.FTBSharepointTypeMapping.ContentTypeIDColumn },
                                                new string[] {  FormatLiteral(spSiteID), FormatLiteral(spTypeID)},
                                                null, null, false, Logical.And);

            // Each matching type row becomes one contract. Several document types can share a
            // content type, so more than one result is possible.
            foreach (DataRow objRow in objRows.Tables[0].Rows)
            {
                SharePointContentTypeMapping newMapping = new SharePointContentTypeMapping()
                {
                    ID =  (Guid)objRow[_objSharePointDS.FTBSharepointTypeMapping.SharepointTypeMappingIDColumn.ColumnName],
                    FortisBlueTypeID = (Guid)objRow[_objSharePointDS.FTBSharepointTypeMapping.TypeIDColumn.ColumnName],
                    FortisBlueTypeName = (string)objRow[_objSharePointDS.FTBSharepointTypeMapping.TypeNameColumn.ColumnName],
                    SharePointSiteID = (Guid)objRow[_objSharePointDS.FTBSharepointTypeMapping.SharepointSiteIDColumn.ColumnName],
                    SharePointContentTypeID = (string)objRow[_objSharePointDS.FTBSharepointTypeMapping.ContentTypeIDColumn.ColumnName],
                    SharePointContentTypeName = (string)objRow[_objSharePointDS.FTBSharepointTypeMapping.ContentTypeNameColumn.ColumnName]
                };
                // A type mapping with no field rows gets an empty FieldMappings array.
                var dsFieldMappings = GetRecords(_objSharePointDS.FTBSharepointFieldMapping, null, _objSharePointDS.FTBSharepointFieldMapping.SharepointTypeMappingIDColumn, FormatLiteral(newMapping.ID));
                newMapping.FieldMappings = new SharePointFieldMapping[dsFieldMappings.Tables[0].Rows.Count];
                for (int ndxMapping = 0; ndxMapping < dsFieldMappings.Tables[0].Rows.Count; ndxMapping++)
                {
                    newMapping.FieldMappings[ndxMapping] = new SharePointFieldMapping()
                    {
                        FortisBlueFieldID = (Guid)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.FbFieldIDColumn.ColumnName],
                        FortisBlueFieldName = (string)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.FbFieldNameColumn.ColumnName],
                        SharePointFieldID = (Guid)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.SpFieldIDColumn.ColumnName],
                        SharePointFieldName = (string)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.SpFieldNameColumn.ColumnName],
                        SharePointFieldType = (string)dsFieldMappings.Tables[0].Rows[ndxMapping][_objSharePointDS.FTBSharepointFieldMapping.SpFieldTypeColumn.ColumnName]
                    };
                }
                mappings.Add(newMapping);
            }
            return mappings.ToArray();

        }

        
        #endregion
    }
}
