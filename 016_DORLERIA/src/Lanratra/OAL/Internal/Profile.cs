/*
 * Manages profile records, each naming a database id and a query id, in the FTBProfile table,
 * along with the links between users and profiles in the FTBUsersProfile table of the system
 * database. ProfileFactory hands out a single shared factory whose CreateObject builds a Profile
 * and, for a non-empty id, loads its row into the instance's id, name, database id, query id and
 * timestamp. GetProfileByID reads that loaded state, while the list, link and delete methods query
 * by their own arguments and mostly work on freshly created ProfileDS instances. Link updates
 * delete a user's existing links before inserting the new set. None of these methods opens its own
 * TransactionScope, and lookups that find nothing return null instead of an empty array.
 */
using System;
using System.Data;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// The private constructor makes GetFactory the only way to get a factory.
    /// </summary>
    public class ProfileFactory : BaseFactory
    {
        static volatile ProfileFactory _factory = null;
        static object syncRoot = new object();

        private ProfileFactory()
        {
        }

        /// <summary>
        /// Double-checked locking on syncRoot; the volatile field keeps the unlocked check from
        /// seeing an unpublished instance.
        /// </summary>
        public static ProfileFactory GetFactory()
        {
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                        _factory = new ProfileFactory();
                }
            }
            return _factory;
        }

        public Profile GetProfile(Database objdb, Guid guidid)
        {

            Profile prof = (Profile)GetObject(objdb, guidid);

            return prof;
        }

        protected override object CreateObject(Database db, Guid id)
        {
            Profile prof = new Profile(db, id);

            // Guid.Empty gives an unloaded object, which UpdateProfileInfo treats as a request to
            // insert a new profile.
            if (id != Guid.Empty)
            {
                prof.EstablishObject();
            }
            return prof;
        }
    }


    [Serializable]

    public class Profile : ObjectBase
    {
        /// <summary>
        /// Dataset used for table and column names; GetProfile and the insert path of
        /// UpdateProfileInfo replace it with a new instance.
        /// </summary>
        private ObjectAccessLayer.ProfileDS _objProfileDS = null;
        /// <summary>
        /// Query id loaded by EstablishObject and returned by GetProfileByID.
        /// </summary>
        private Guid _guidQueryID;
        /// <summary>
        /// Database id loaded by EstablishObject and returned by GetProfileByID.
        /// </summary>
        private Guid _guidDbID;

        /// <summary>
        /// Profile
        /// </summary>
        private Profile(Database objDatabase, ObjectAccessLayer.ProfileDS objProfileDataSet)
            : base(objDatabase, objProfileDataSet)
        {
            _objProfileDS = objProfileDataSet;
            UseSystemDatabase = true;
            // Unlike ReasonCode, this also registers a timestamp column with ObjectBase.
            TimestampColumn = _objProfileDS.FTBProfile.TimeStampColumn;
            ObjectIDColumn = _objProfileDS.FTBProfile.ProfileIDColumn;
        }

        internal Profile(Database objDatabase, System.Guid id) : this(objDatabase, new ObjectAccessLayer.ProfileDS())
        {
            ObjectID = id;
        }

        internal void EstablishObject()
        {
            try
            {
                // A fresh dataset is used here only for the table schema; the instance's dataset
                // is left untouched.
                ObjectAccessLayer.ProfileDS _objProfileDataSet = new ObjectAccessLayer.ProfileDS();
                if (ObjectID.ToString() == string.Empty)
                {
                    string strToken = ResourceMgr.GetInstance().GetText("ErrProfileNotFound");
                    throw new OALException(strToken);
                }
                object[] objRow = GetRow(_objProfileDataSet.FTBProfile, null, _objProfileDataSet.FTBProfile.ProfileIDColumn,
                          FormatLiteral(ObjectID));
                // No matching row throws, and the catch below rewraps it as
                // ErrProfileEstablishObject.
                if (objRow.Length == 0)
                {
                    string strToken = ResourceMgr.GetInstance().GetText("ErrProfileNotFound");
                    throw new OALException( strToken);
                }
                // Column order is 0 = profile id, 1 = name, 2 = database id, 3 = query id, 4 =
                // timestamp bytes.
                ObjectID = new Guid(objRow[0].ToString());
                ObjectName = objRow[1].ToString();
                _guidDbID = new Guid(objRow[2].ToString());
                _guidQueryID = new Guid(objRow[3].ToString());
                // The timestamp must be a byte array; a NULL value fails the cast and surfaces as
                // ErrProfileEstablishObject.
                ObjectTimestamp = (Rowver)(byte[])objRow[4];
            }
            catch (Exception ex)
            {
                string strToken = ResourceMgr.GetInstance().GetText("ErrProfileEstablishObject");
                throw new OALException(strToken,ex);
            }

        }
        
        public ProfileField GetProfileByID()
        {
            try
            {

                // Built from the fields set by EstablishObject, with no database read.
                ProfileField prof = new ProfileField(ObjectID, ObjectName, _guidDbID, _guidQueryID);
                return prof;
            }
            catch (Exception ex)
            {
                string strToken = ResourceMgr.GetInstance().GetText("ErrProfileNotFoundById");
                throw new OALException(strToken,ex);
            }
            
        }
      
        public ProfileField[] GetProfile()
        {
            // Replaces the instance's dataset, which the update path of UpdateProfileInfo later
            // reads column names from.
            _objProfileDS = new ObjectAccessLayer.ProfileDS();

            ProfileField[] pField = null;

            object[][] profRecords = null;

            try
            {
                profRecords =
                              GetRows(
                                  _objProfileDS.FTBProfile,
                                  null, null, null);
                // With no profile rows the method returns null rather than an empty array.
                if (profRecords.Length > 0)
                {

                    pField = new ProfileField[profRecords.Length];

                    for (int i = 0; i < profRecords.Length; i++)
                    {
                        pField[i] = new ProfileField();
                        // Direct casts require each column to hold its exact type; a NULL in any
                        // column throws and is rewrapped as ErrGetProfile.
                        pField[i].ProfileID = (Guid)profRecords[i][0];
                        pField[i].Name = (string)profRecords[i][1];
                        pField[i].DatabaseID = (Guid)profRecords[i][2];
                        pField[i].QueryID = (Guid)profRecords[i][3];
                        pField[i].TimeStamp = (Rowver)(byte[])profRecords[i][4];
                    }
                    return pField;

                }
                return null;
            }
            catch (Exception ex)
            {
                string strToken = ResourceMgr.GetInstance().GetText("ErrGetProfile");
                throw new OALException(strToken, ex);
            }
        }
        public UserProfile[] GetUserAssociatedProfiles(Guid guidUserID)
        {
            try
            {

                ObjectAccessLayer.ProfileDS _objProfileDataSet = new ObjectAccessLayer.ProfileDS();
                object[][] objUPRecords = null;
                if (ObjectID.ToString() == string.Empty)
                {
                    string strToken = ResourceMgr.GetInstance().GetText("ErrProfileNotFound");
                    throw new OALException(strToken);
                }
                // The query filters only on the guidUserID argument, not on this profile's id.
                objUPRecords = GetRows(_objProfileDataSet.FTBUsersProfile, null, _objProfileDataSet.FTBUsersProfile.UserIDColumn,
                                                       FormatLiteral (guidUserID));
                if (objUPRecords == null)
                {
                    string strToken = ResourceMgr.GetInstance().GetText("ErrUserProfileNotFoundbyID");
                    throw new OALException(strToken);
                    //should not happen.   Even if there are no UPRecords we should get an empty array.
                }
                // No links for the user gives null; when rows exist, column 0 is the user id and
                // column 1 the profile id.
                if (objUPRecords.Length > 0)
                {
                    UserProfile[] up = new UserProfile[objUPRecords.Length];

                    for (int i = 0; i < objUPRecords.Length; i++)
                    {
                        up[i] = new UserProfile();
                        up[i].UserID = (Guid)objUPRecords[i][0];
                        up[i].ProfileID = (Guid)objUPRecords[i][1];
                    }
                    return up;
                    
                }
                return null;
            }
            catch (Exception ex)
            {
                string strToken = ResourceMgr.GetInstance().GetText("ErrUserProfileNotFoundbyID");
                throw new OALException(strToken, ex);
            }
        }

        public int GetUserProfileByID(Guid guidProfileId)

        {
            ObjectAccessLayer.ProfileDS _objProfileDataSet = new ObjectAccessLayer.ProfileDS();
           // Returns the number of users linked to the profile, 0 when none. With no try block,
           // failures propagate without a localized wrapper.
           object[][] objUPRecords = GetRows(_objProfileDataSet.FTBUsersProfile, null, _objProfileDataSet.FTBUsersProfile.ProfileIDColumn,
                                                  FormatLiteral(guidProfileId));
            return objUPRecords.Length;
          
        }
      

        public void DeleteUserAssociatedProfile(Guid[] objUserIDs)
        {
            try
            {
                ObjectAccessLayer.ProfileDS _objProfileDataSet = new ObjectAccessLayer.ProfileDS();
                // One delete call per user removes all of that user's links. An empty array does
                // nothing, and affected counts are ignored, so a user with no links is not an
                // error.
                for (int i = 0; i < objUserIDs.Length; i++)
                {
                    string[] objTableNames = new String[] { _objProfileDataSet.FTBUsersProfile.TableName };
                    string[] objIDColumns = new String[] { _objProfileDataSet.FTBUsersProfile.UserIDColumn.ColumnName };
                    DeleteDataTableRecords(objTableNames, objIDColumns, new String[] { FormatLiteral(objUserIDs[i]) });
                }
            }
            catch (Exception ex )
            {

                string strToken = ResourceMgr.GetInstance().GetText("DeleteUserProfiles");
                throw new OALException(strToken,ex);
            }
        }


        /// <summary>
        /// An empty ObjectID inserts a new profile with a new id; any other id updates name,
        /// database and query of the existing row. On insert the new id is written to the ref
        /// parameter; on update the caller's Guid is not changed.
        /// </summary>
        public bool UpdateProfileInfo(ref Guid guidProfile, ProfileField objProfileDetail)
        {
            try
            {
                // The timestamp is reset on both paths but written only by the insert.
                ObjectTimestamp = new Rowver();

                // An empty id means insert: a new id is generated, and the row stores name,
                // database id, query id and the reset timestamp.
                if (ObjectID == System.Guid.Empty)
                {
                    _objProfileDS = new ObjectAccessLayer.ProfileDS();
                    ObjectID = Guid.NewGuid();
                    _objProfileDS.FTBProfile.AddFTBProfileRow(
                                                        ObjectID,
                                                        objProfileDetail.Name,
                                                        objProfileDetail.DatabaseID ,
                                                        objProfileDetail.QueryID, (byte[])ObjectTimestamp);

                    int[] result = InsertDataTableRecords(new System.Data.DataTable[] { _objProfileDS.FTBProfile});

                    // The insert must report exactly one row; otherwise the error is thrown and
                    // rewrapped below.
                    if (result[0] != 1)
                    {
                        string strToken = ResourceMgr.GetInstance().GetText("ErrAddProfilesByID");
                        throw new OALException(strToken);
                    }
                    // Only the insert path writes the new id back through the ref parameter.
                    guidProfile = ObjectID;
                    return true;
                }

                // Updates name, database id and query id by column names and literals where
                // ProfileID equals this object's id.
                string[] pColumns = new string[] { _objProfileDS.FTBProfile.NameColumn.ColumnName, _objProfileDS.FTBProfile.DatabaseIDColumn.ColumnName, _objProfileDS.FTBProfile.QueryIDColumn.ColumnName };
                string[] pValues = new string[] { FormatLiteral(objProfileDetail.Name), FormatLiteral(objProfileDetail.DatabaseID), FormatLiteral(objProfileDetail.QueryID) };

                int ret = UpdateDataTableRecords(
                    _objProfileDS.FTBProfile, pColumns, pValues,
                    new string[] { _objProfileDS.FTBProfile.ProfileIDColumn.ColumnName }, new string[] { FormatLiteral(ObjectID) });
                // Zero affected rows, such as an id with no row, fails the same way as several
                // affected rows.
                if (ret != 1)
                {
                    string strToken = ResourceMgr.GetInstance().GetText("ErrUpdateProfilesByID");
                    throw new OALException(strToken);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Wrapped without a localized message, unlike the other methods here.
                throw new OALException(ex);
            }

        }

        public bool UpdateSingleUserAssociatedInformation(UserProfile[] objUserProfile, Guid guidUserID)
        {
            try
            {
                // The user's existing links are always removed first; a null array therefore just
                // clears that user's links.
                DeleteUserAssociatedProfile(new Guid[] { guidUserID });
                if (objUserProfile != null)
                {
                    ObjectAccessLayer.ProfileDS _objProfileDS = new ObjectAccessLayer.ProfileDS();
                    for (int i = 0; i < objUserProfile.Length; i++)
                    {
                        // Each row takes the UserID stored in the element, not guidUserID.
                        _objProfileDS.FTBUsersProfile.AddFTBUsersProfileRow(objUserProfile[i].UserID, objUserProfile[i].ProfileID);
                    }
                    // The insert count is not checked.
                    InsertDataTableRecords(new System.Data.DataTable[] { _objProfileDS.FTBUsersProfile});
                }
                return true;

            }
            catch (Exception ex)
            {

                string strToken = ResourceMgr.GetInstance().GetText("DeleteUserProfiles");
                throw new OALException(strToken, ex);
            }


        }

        public bool UpdateMultipleUserAssociatedInformation(UserProfile[] objUserProfile, Guid[] guidUserID)
        {
            try
            {
                // All listed users lose their existing links before the new set is built.
                DeleteUserAssociatedProfile(guidUserID);

                ObjectAccessLayer.ProfileDS _objProfileDS = new ObjectAccessLayer.ProfileDS();
                // Every user is linked to every profile in objUserProfile, using only each
                // element's ProfileID. Example: 2 users and 3 profiles insert 6 rows.
                for (int i = 0; i < guidUserID.Length; i++)
                {
                    // objUserProfile must be non-null here; a null array fails after the deletes
                    // have already run and surfaces as DeleteUserProfiles.
                    for (int j = 0; j < objUserProfile.Length; j++)
                    {
                        _objProfileDS.FTBUsersProfile.AddFTBUsersProfileRow(guidUserID[i], objUserProfile[j].ProfileID);
                    }
                }
                InsertDataTableRecords( new System.Data.DataTable[] { _objProfileDS.FTBUsersProfile});

                return true;
            }
            catch (Exception ex)
            {

                string strToken = ResourceMgr.GetInstance().GetText("DeleteUserProfiles");
                throw new OALException(strToken, ex);
            }

        }

       public void DeleteProfile(Guid guidProfileID)
        {
            try
            {
                ObjectAccessLayer.ProfileDS _objProfileDS = new ObjectAccessLayer.ProfileDS();

                string[] objTableNames = new String[] { _objProfileDS.FTBProfile.TableName };
                string[] objIDColumns = new String[] { _objProfileDS.FTBProfile.ProfileIDColumn.ColumnName };

                // The profile row is deleted first, then its user links; delete counts are
                // ignored, so an unknown id is not an error.
                DeleteDataTableRecords(objTableNames, objIDColumns, new String[] { FormatLiteral(guidProfileID) });

                DeleteUserAssociatedProfileByProfileID(guidProfileID);
            }
            catch (Exception ex)
            {
                string strToken = ResourceMgr.GetInstance().GetText("DeleteUserProfilesByID");
                throw new OALException(strToken, ex);
            }
        }


        protected void DeleteUserAssociatedProfileByProfileID(Guid guidProfileID)
        {
            try
            {

                ObjectAccessLayer.ProfileDS _objProfileDS = new ObjectAccessLayer.ProfileDS();

                string[] objTableNames = new String[] { _objProfileDS.FTBUsersProfile.TableName };
                string[] objIDColumns = new String[] { _objProfileDS.FTBUsersProfile.ProfileIDColumn.ColumnName };

                // Removes every link row for the profile, whichever users it belongs to.
                DeleteDataTableRecords(objTableNames, objIDColumns, new String[] { FormatLiteral(guidProfileID) });
            }
            catch (Exception ex)
            {
                string strToken = ResourceMgr.GetInstance().GetText("DeleteUserProfilesByID");
                throw new OALException(strToken, ex);
            }
        }
    }
}
