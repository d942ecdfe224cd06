/*
 * Synchronises the stored user, group and membership tables with the directory. It covers the
 * configured reserved group, the admin group when its name differs, the groups those report
 * through GetAllGroups, and the built-in everyone group. CreateGroupsAndUsers works in one
 * transaction: it loads the user rows, marks every user and every unlisted group as deleted,
 * re-adds or updates each listed group and its direct user members (which restores their type),
 * rebuilds both membership tables, strips ACL entries and memberships of rows still marked
 * deleted, then writes the changes back in foreign-key order. The static constructor runs it once
 * per application domain when RefreshUsersOnStartup is yes, and RefreshUserGroupTables reruns it
 * on demand; both hold UserGrp.userLock. The row builders read the inherited ObjectID and
 * ObjectDescription fields, so ObjectID must be set just before a row is added.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Transactions;

using DORLERIA.Fortis.OAL;
using System.Security.Principal;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Group type whose administrator check is unconditional: IsAdministrator returns true for
    /// every instance, whatever userLevel holds.
    /// </summary>
    public class SuperUser : UserGrp
	{
        public SuperUser()
		{
			userLevel = 3;
		}

		public override bool IsAdministrator
		{
			get
			{
				return true;
			}
		}
	}

	public class RWUserGrp : UserGrp
	{
		/// <summary>
		/// Set once the startup refresh has been skipped or has finished; it stays false when the
		/// refresh throws.
		/// </summary>
		static bool initComplete;

		/// <summary>
		/// Runs once per application domain, before the type is first used, under the same lock as
		/// RefreshUserGroupTables. If it throws, the runtime wraps the error in a
		/// TypeInitializationException and the type cannot be used for the rest of the domain's
		/// life.
		/// </summary>
		static RWUserGrp()
		{
			lock(UserGrp.userLock)
			{
				if(!initComplete)
				{
					try
					{
						string strRefreshUsers = DataAccessBase.settings["RefreshUsersOnStartup"];
   
                        // Compared after lower-casing, so "Yes" and "YES" both trigger the
                        // refresh; any other value skips it.
                        if(strRefreshUsers.ToLower() != "yes")
						{
							initComplete = true;
							return;
						}
						// A throwaway instance with an empty ID supplies the instance members
						// CreateGroupsAndUsers needs.
						RWUserGrp dummyUserGrp = new RWUserGrp(Guid.Empty, null);
						dummyUserGrp.CreateGroupsAndUsers(new UserDS());
						RWDatabase rwdb = new RWDatabase(null);
						rwdb.SetupSysDatabaseTable();
						// Writing "No" back makes later starts skip the refresh until the setting
						// is switched on again. This happens only after both the refresh and the
						// table setup have succeeded.
						ConfigurationManager.SetItem(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, "RefreshUsersOnStartup", "No", false);
                        initComplete = true;
					}
					catch(Exception e)
					{
                        // The error is logged here before it leaves the type initializer.
                        LogManager.LogError(e);
						throw e;
					}
				}
			}
            
		}

		internal RWUserGrp(Guid id, string domainUsername)
            : base(id, domainUsername)
		{
		}

		internal RWUserGrp()
		{
		}

		/// <summary>
		/// Returns true on success; every failure surfaces as an exception instead of a false
		/// result.
		/// </summary>
		internal bool CreateGroupsAndUsers(UserDS typedDS)
		{
			string reservedGroupName = Configuration.FortisGroupName.ToUpper();
			string reservedGroupName1 = Configuration.FortisAdminGroupName.ToUpper();
			//make sure that we accept both forward and back slashes
			reservedGroupName = reservedGroupName.Replace("/", "\\");
			// Only the first name gets slash normalisation. For example, "corp/fortis" becomes
			// "CORP\FORTIS", ndx is 4 and domainFolderName is "CORP". With no backslash, ndx is -1
			// and the domain part is empty.
			int ndx = reservedGroupName.IndexOf('\\');
			//strip the domain name, leave only the obj name (e.g admin, everyone)
			string reservedObjName = reservedGroupName.Substring((ndx != -1) ? ndx + 1: 0);

            //get domain name
            string domainFolderName = "";
            if (ndx != -1)
            {
                domainFolderName = reservedGroupName.Substring(0, ndx);
            }
            else
            {
                domainFolderName = "";
            }

            IUserGrpInfo userGrpInfo = UserGrp.GetUserGrpInfo(null, reservedGroupName, true);
            if (userGrpInfo.DomainName != domainFolderName + "\\" + reservedGroupName)
            {
                userGrpInfo.DomainName = domainFolderName + "\\" + reservedGroupName;
            }

			// Holds directory object GUIDs as strings; only these groups keep the Group type. An
			// unbound reserved group aborts the refresh before any database work starts.
			ArrayList groups = new ArrayList();
			if(userGrpInfo.IsBound)
			{
				groups.Add(userGrpInfo.ObjectGuid);
				ArrayList groups1 =  userGrpInfo.GetAllGroups();
				if(groups1.Count > 0)
				{
					groups.AddRange(groups1);
				}
			}
			else
			{
				throw new DORLERIA.Fortis.OALException
					(
						String.Format(rsMgr.GetText("GetUserGroupInfoBindError"),reservedGroupName), 
						new Exception(userGrpInfo.Error)
					);
			}
			// The admin group is looked up separately only when its upper-cased name differs from
			// the reserved group's, so one group serving both roles is read once.
			if(reservedGroupName != reservedGroupName1)
			{
				IUserGrpInfo userGrpInfo1 = UserGrp.GetUserGrpInfo(null, reservedGroupName1, true);
                if (userGrpInfo.DomainName != domainFolderName + "\\" + reservedGroupName1)
                {
                    userGrpInfo.DomainName = domainFolderName + "\\" + reservedGroupName1;
                }


				if(userGrpInfo1.IsBound)
				{
					groups.Add(userGrpInfo1.ObjectGuid);
					ArrayList groups1 =  userGrpInfo1.GetAllGroups();
					if(groups1.Count > 0)
					{
						groups.AddRange(groups1);
					}
				}
				else
				{
					throw new DORLERIA.Fortis.OALException
						(
							String.Format(rsMgr.GetText("GetUserGroupInfoBindError"),reservedGroupName1), 
							new Exception(userGrpInfo1.Error)
						);
				}
			}
			// The everyone group is appended last. The list can hold a GUID twice, for example
			// when both reserved groups report the same group; the repeat only finds and updates
			// the row the first pass made.
			groups.Add(UserGrp.everyoneGroupObjectGuid);
			// scopeOption and options are inherited settings. Every database call below, including
			// the ACL deletions and RefreshReservedLicenses, is made inside this scope.
			using(TransactionScope transactionScope = new TransactionScope(scopeOption, options))
			{
				//clear the GroupMembership, FlatGroupMembership table first due to foreign table in FlatGroupMembership and GroupMembership tables
				DeleteDataTableRecords(new string[] { typedDS.FTBGroupMembership.TableName, typedDS.FTBFlatGroupMembership.TableName }, null, null);

				// Emptied before loading so that no earlier rows mix with the freshly read tables.
				typedDS.Clear();
				// grab hold of the current user information
				GetDataSetRecords(typedDS, new DataTable[] {typedDS.FTBUser, typedDS.FTBGroupMembership, typedDS.FTBFlatGroupMembership }, null, null);

				// marked any nonexistent groups as deleted -- so no one would 
				// know that we will be deleting it later on
				foreach(UserDS.FTBUserRow row in typedDS.FTBUser)
				{
					// Provisional marking: every User row, and every Group row not in the list,
					// gets a deleted type. UpdateUserTableRow switches back the rows the directory
					// still reports, so anything still marked after the rebuild counts as gone.
					// Other types, such as the system owner row, are left alone.
					string guid = row.ObjectGuid;
					if( (row.UserType == UserType.Group.ToString()) &&
						(groups.IndexOf(guid) == -1) )
					{
						row.UserType = UserType.DeletedGroup.ToString();
					}
					else if(row.UserType == UserType.User.ToString())
					{
						row.UserType = UserType.DeletedUser.ToString();
					}
				}

				// AddNewUserGroupRecords also covers each group's direct user members. Nested
				// groups get a row only if they are in the list themselves.
				for(int i = 0; i < groups.Count; i++)
				{
					string guid = (string)groups[i];
					string filter = FormatSelectColumnname(typedDS.FTBUser.ObjectGuidColumn.ColumnName) + " = " + FormatLiteral(guid);
					UserDS.FTBUserRow [] rows = (UserDS.FTBUserRow [])typedDS.FTBUser.Select(filter);
					UserDS.FTBUserRow row;
					if(rows.Length > 0)
					{
						row = rows[0];
					}
					else
					{
						row = null;
					}
					
					// The everyone group is not looked up in the directory; its row is built from
					// the fixed values on UserGrp.
					if(guid == UserGrp.everyoneGroupObjectGuid)
					{
						AddEveryoneGroupRecord(row, typedDS);
					}
					else
					{
						AddNewUserGroupRecords(row, guid, typedDS, domainFolderName);
					}
				}

				// This loop runs only after every row type is final, because
				// SetEveryoneGroupMembershipRecords picks its members by the User type. Rows still
				// marked DeletedGroup get no membership rows.
				foreach(UserDS.FTBUserRow row in typedDS.FTBUser)
				{
					if(row.UserType == UserType.Group.ToString())
					{
						if(row.ObjectGuid == UserGrp.everyoneGroupObjectGuid)
						{
							SetEveryoneGroupMembershipRecords(row, typedDS);
						}
						else
						{
							// Each top-level call starts with an empty ancestor list, which
							// SetMembershipRecords extends as it descends.
							ArrayList parentGuids = new ArrayList();
							SetFlatMembershipRecords(row, typedDS);
							SetMembershipRecords(row, parentGuids, typedDS);
						}
					}
				}

				// Picks every row that still has a deleted type: users no longer under any listed
				// group, and groups no longer listed.
				string filter1 = FormatSelectColumnname(typedDS.FTBUser.UserTypeColumn.ColumnName) +  " = " + FormatLiteral(UserType.DeletedGroup.ToString()) 
					+ " OR "+ FormatSelectColumnname(typedDS.FTBUser.UserTypeColumn.ColumnName) + " = " + FormatLiteral(UserType.DeletedUser.ToString());

				UserDS.FTBUserRow [] deletedGroups = (UserDS.FTBUserRow [])typedDS.FTBUser.Select(filter1);

				foreach(UserDS.FTBUserRow row in deletedGroups)
				{
					ACL objAccess = new ACL(DB, Guid.Empty);
					// Membership rows are removed only when the ACL deletion reports success. The
					// user row itself is kept here with its deleted type.
					if(((ACL)objAccess).DeleteACLUserGroup(row.UserID))
					{
						// The filter is built from the GroupMembership column name and applied to
						// both membership tables, so both must keep the same UserID column name.
						string filter2 = FormatSelectColumnname(typedDS.FTBGroupMembership.UserIDColumn.ColumnName) + " = " + FormatLiteral(row.UserID);
						UserDS.FTBGroupMembershipRow [] deletedGroupMemberships = 
							(UserDS.FTBGroupMembershipRow [])typedDS.FTBGroupMembership.Select(filter2);

						foreach(UserDS.FTBGroupMembershipRow r in deletedGroupMemberships)
						{
							r.Delete();
						}

						UserDS.FTBFlatGroupMembershipRow [] deletedFlatGroupMemberships = 
							(UserDS.FTBFlatGroupMembershipRow [])typedDS.FTBFlatGroupMembership.Select(filter2);
							
						foreach(UserDS.FTBFlatGroupMembershipRow r in deletedFlatGroupMemberships)
						{
							r.Delete();
						}
					}
				}
				// update background
                DataTable changed1 = typedDS.FTBGroupMembership.GetChanges();
                // GetChanges returns null for a table with no pending changes. All three snapshots
                // are taken after the in-memory edits are finished.
                DataTable changed2 = typedDS.FTBFlatGroupMembership.GetChanges();
                DataTable changed3 = typedDS.FTBUser.GetChanges();

                // Deletes go children first (flat membership, membership, then users), while
                // updates and inserts go parents first. This keeps the references from the
                // membership tables to user rows valid at every step.
                DeleteDataTableRecords(new DataTable[] { changed2, changed1, changed3 });

                UpdateDataTableRecords(new DataTable[] { changed3, changed2, changed1 });
                InsertDataTableRecords(new DataTable[] { changed3, changed2, changed1 });
                UserGrp.adminGroupID = Guid.Empty; // this was causing a crash when elevated launch of V5 and old V4 installation existed
				
                // Called while the scope is still open, so it runs after the tables are written
                // but before the transaction completes.
                RefreshReservedLicenses();

                // Nothing is committed until this call. An exception anywhere above leaves the
                // scope to roll back when it is disposed.
                transactionScope.Complete();
            }
            return true;				
		}

		/// <summary>
		/// Adds or updates the row for one listed object, and for each direct member of it that is
		/// a user; member groups are skipped here. Any failure, including a bind error, is rethrown
		/// wrapped in an OALSafeException and stops the whole refresh.
		/// </summary>
		private void AddNewUserGroupRecords(UserDS.FTBUserRow row, string guid, UserDS typedDS, string domain)
		{
			try
			{
				IUserGrpInfo userGrpInfo = UserGrp.GetUserGrpInfo(guid, null, false);
                if (userGrpInfo.DomainName != domain + "\\" + userGrpInfo.Name)
                {
                    userGrpInfo.DomainName = domain + "\\" + userGrpInfo.Name;
                }
                if (userGrpInfo.IsBound)
				{
					// When no row matches the GUID, a row with the same domain user name is reused
					// instead, and UpdateUserTableRow then overwrites its GUID.
					if(row == null)
					{
						// see if a group with the same name already exists
						string filter = FormatSelectColumnname(typedDS.FTBUser.DomainUserNameColumn.ColumnName) + " = " + FormatLiteral(userGrpInfo.DomainName);
						UserDS.FTBUserRow [] rows = (UserDS.FTBUserRow [])typedDS.FTBUser.Select(filter);
						if(rows.Length > 0)
						{
							row = rows[0];
						}
					}
					if(row == null)
					{
						// AddUserTableRow takes the new row's UserID from ObjectID, so a fresh
						// GUID must be assigned right before each add.
						ObjectID = Guid.NewGuid();
                        AddUserTableRow(userGrpInfo, typedDS);
					}
					else
					{
                        UpdateUserTableRow(userGrpInfo, row, typedDS);
					}
					// Only direct members are read. Each one must bind, or the refresh aborts with
					// that member's GUID in the message.
					if(userGrpInfo.IsGroup)
					{
						ArrayList ids = userGrpInfo.GetMembership();
						for(int i = 0; i < ids.Count; i++)
						{
							UserDS.FTBUserRow row1;
							string guid1 = (string)ids[i];
							string filter1 = FormatSelectColumnname(typedDS.FTBUser.ObjectGuidColumn.ColumnName) + " = " + FormatLiteral(guid1);
							UserDS.FTBUserRow [] rows1 = (UserDS.FTBUserRow [])typedDS.FTBUser.Select(filter1);
							if(rows1.Length > 0)
							{
								row1 = rows1[0];
							}
							else
							{
								row1 = null;
							}

							IUserGrpInfo userGrpInfo1 = UserGrp.GetUserGrpInfo(guid1, null, false);
                            if (userGrpInfo1.DomainName != domain + "\\" + userGrpInfo1.Name)
                            {
                                userGrpInfo1.DomainName = domain + "\\" + userGrpInfo1.Name;
                            }
							if(userGrpInfo1.IsBound)
							{
								if(!userGrpInfo1.IsGroup)
								{
									if(row1 == null)
									{
										// see if a user with the same name already exists
										string filter2 = FormatSelectColumnname(typedDS.FTBUser.DomainUserNameColumn.ColumnName) + " = " + FormatLiteral(userGrpInfo1.DomainName);
										UserDS.FTBUserRow [] rows2 = (UserDS.FTBUserRow [])typedDS.FTBUser.Select(filter2);
										if(rows2.Length > 0)
										{
											row1 = rows2[0];
										}
									}
									if(row1 == null)
									{
										ObjectID = Guid.NewGuid();
										AddUserTableRow(userGrpInfo1, typedDS);
									}
									else
									{
                                        UpdateUserTableRow(userGrpInfo1, row1, typedDS);
									}
								}
							}
							else
							{
								throw new DORLERIA.Fortis.OALException
									(
									String.Format(rsMgr.GetText("GetUserGroupInfoBindError"), guid1), 
										new Exception(userGrpInfo1.Error)
									);
							}
						}
					}
				}
				else
				{
					throw new DORLERIA.Fortis.OALException
						(
							String.Format(rsMgr.GetText("GetUserGroupInfoBindError"),guid), 
							new Exception(userGrpInfo.Error)
						);
				}
			}
			catch(Exception exp)
			{
                throw new DORLERIA.Fortis.OALSafeException
					(
						rsMgr.GetText("AddUsrGrpInfo"),
						exp
					);
			}
		}

		/// <summary>
		/// Adds one flat-membership row for each direct member, user or group, that already has a
		/// row in FTBUser; members without a row are skipped. Unlike SetMembershipRecords, it does
		/// not check whether the pair already exists.
		/// </summary>
		private void SetFlatMembershipRecords(UserDS.FTBUserRow row, UserDS typedDS)
		{
			try
			{
				// access the ADSI object -- that will get us the current list of users in this group
				IUserGrpInfo userGrpInfo = UserGrp.GetUserGrpInfo(row.ObjectGuid, null, false);
				if(userGrpInfo.IsBound)
				{
					// An object that is not a group is logged and skipped, not treated as a
					// failure.
					if(!userGrpInfo.IsGroup)
					{
						LogManager.LogError( new OALException(rsMgr.GetText("InvArgGrpObj")) );
						return;
					}
					ArrayList ids = userGrpInfo.GetMembership();
					for(int i = 0; i < ids.Count; i++)
					{
						//look for the user
						string filter = FormatSelectColumnname(typedDS.FTBUser.ObjectGuidColumn.ColumnName) + 
							" = " + FormatLiteral((string)ids[i]);
						UserDS.FTBUserRow [] rows = (UserDS.FTBUserRow [])typedDS.FTBUser.Select(filter);
						if(rows.Length > 0)
						{
							// if found, set the membership attributes
							Guid userID = rows[0].UserID;
							Guid groupID = row.UserID;
							typedDS.FTBFlatGroupMembership.AddFTBFlatGroupMembershipRow( groupID, userID );
						}
					}
				}
				else
				{
					throw new DORLERIA.Fortis.OALException
						(
						String.Format(rsMgr.GetText("GetUserGroupInfoBindError"), row.ObjectGuid), 
						new Exception(userGrpInfo.Error)
						);
				}
			}
			catch (Exception exp)
			{
                throw new DORLERIA.Fortis.OALException
					(
						rsMgr.GetText("AddUsrGrpMemRec"),
						exp
					);
			}
		}

		// parentIDs = a list of IDs of the parent groups
		//   for the group represented by UserDS.FTBUserRow row
		private void SetMembershipRecords(UserDS.FTBUserRow row, ArrayList parentIDs, UserDS typedDS)
		{
			// Pairs each direct member with this group and with every ancestor in parentIDs,
			// recursing into member groups first. Example: A holds group B, and B holds user U.
			// Calling with A and [] recurses into B with [A], which adds (A,U) and (B,U); back in
			// A it adds (A,B). The later top-level call for B finds (B,U) already present and
			// skips it.
			try
			{
				// access the ADSI object -- that will get us the current list of users in this group
				IUserGrpInfo userGrpInfo = UserGrp.GetUserGrpInfo(row.ObjectGuid, null, false);
				if(userGrpInfo.IsBound)
				{
					if(!userGrpInfo.IsGroup)
					{
						LogManager.LogError( new OALException(rsMgr.GetText("InvArgGrpObj")) );
						return;
					}
					ArrayList ids = userGrpInfo.GetMembership();
					for(int i = 0; i < ids.Count; i++)
					{
						//look for the user or the sub group
						string filter = FormatSelectColumnname(typedDS.FTBUser.ObjectGuidColumn.ColumnName) + 
							" = " + FormatLiteral((string)ids[i]);
						UserDS.FTBUserRow [] rows = (UserDS.FTBUserRow [])typedDS.FTBUser.Select(filter);
						if(rows.Length > 0)
						{
							// if found, and it's a group, do recursion first -- 
							//   we want lowest levels to commit the changes first
							if(rows[0].UserType == UserType.Group.ToString() &&
								rows[0].UserID != row.UserID && !parentIDs.Contains(rows[0].UserID))
							{
								// Each subgroup gets its own copy, so siblings see only their own
								// ancestor path. The parentIDs check above stops recursion into a
								// group that is already an ancestor, which breaks cycles; only
								// rows typed Group are descended into.
								ArrayList newParentIDs = new ArrayList();
								for(int j = 0; j < parentIDs.Count; j++)
								{
									newParentIDs.Add(parentIDs[j]);
								}
								//add myself to the group tree
								newParentIDs.Add(row.UserID);
								SetMembershipRecords(rows[0], newParentIDs, typedDS);
							}

							//set membership attributes for userID and all parent
							for(int j = 0; j <= parentIDs.Count; j++)
							{
								// Index parentIDs.Count stands for this group itself, so the loop
								// covers every ancestor and then this group.
								Guid groupID;
								if(j == parentIDs.Count)
								{
									groupID = row.UserID;
								}
								else
								{
									groupID = (Guid)parentIDs[j];
								}
								Guid userID = rows[0].UserID;
								// A nested group's members were reached already when the group that holds it was walked.
								if(typedDS.FTBGroupMembership.FindByGroupIDUserID(groupID, userID) == null)
									typedDS.FTBGroupMembership.AddFTBGroupMembershipRow(groupID, userID);
							}
						}
					}
				}
				else
				{
					throw new DORLERIA.Fortis.OALException
						(
						String.Format(rsMgr.GetText("GetUserGroupInfoBindError"), row.ObjectGuid), 
						new Exception(userGrpInfo.Error)
						);
				}
			}
			catch (Exception exp)
			{
                throw new DORLERIA.Fortis.OALException
					(
						rsMgr.GetText("AddUsrGrpMemRec"),
						exp
					);
			}
		}

		/// <summary>
		/// Makes every row currently typed User both a direct and a flat member of the everyone
		/// group; deleted users and the system row are left out. No duplicate check is made.
		/// </summary>
		private void SetEveryoneGroupMembershipRecords(UserDS.FTBUserRow row, UserDS typedDS)
		{
			try
			{
				foreach(UserDS.FTBUserRow dbRow in typedDS.FTBUser)
				{
					if(dbRow.UserType == UserType.User.ToString())
					{
						Guid userID = dbRow.UserID;
						Guid groupID = row.UserID;
						typedDS.FTBGroupMembership.AddFTBGroupMembershipRow(groupID, userID);
						typedDS.FTBFlatGroupMembership.AddFTBFlatGroupMembershipRow( groupID, userID );
					}
				}
			}
			catch (Exception exp)
			{
                throw new DORLERIA.Fortis.OALException
					(
						rsMgr.GetText("AddEvryMemRec"),
						exp
					);
			}
		}

        /// <summary>
        /// Refreshes an existing row from the directory info while keeping its UserID and
        /// DateCreated. Unlike AddUserTableRow, it does not upper-case the domain user name.
        /// </summary>
        private void UpdateUserTableRow(IUserGrpInfo user, UserDS.FTBUserRow userRow, UserDS typedDS)
        {
            userRow[typedDS.FTBUser.UserTypeColumn] = user.IsGroup ? UserType.Group.ToString() : UserType.User.ToString();
            userRow[typedDS.FTBUser.DistinguishedNameColumn] = user.Name;


            userRow[typedDS.FTBUser.DomainUserNameColumn] = user.DomainName.Replace("/", "\\");
            if (user.IsGroup)
            {
                userRow[typedDS.FTBUser.FriendlyNameColumn] = user.Name;
            }
            else
            {
                // A user falls back to the object name when its friendly name is null or empty; a
                // group always uses the name.
                string friendlyName = user.FriendlyName;
                if (friendlyName == null || friendlyName == "")
                {
                    friendlyName = user.Name;
                }
                userRow[typedDS.FTBUser.FriendlyNameColumn] = friendlyName;
            }

            // A failing Description or EMail read is not fatal and yields an empty string.
            // ObjectDescription is the inherited field that carries the description to the row.
            try
            {
                ObjectDescription = user.Description;
            }
            catch (Exception)
            {
                ObjectDescription = "";
            }
            userRow[typedDS.FTBUser.DescriptionColumn] = ObjectDescription;
            userRow[typedDS.FTBUser.DateModifiedColumn] = DateTime.UtcNow;
            userRow[typedDS.FTBUser.ObjectGuidColumn] = user.ObjectGuid;
            string email;
            try
            {
                email = user.EMail;
            }
            catch (Exception)
            {
                email = "";
            }
            // The e-mail column is left unchanged when the configured user-group class is the
            // WinNT one named here; the class name is compared upper-cased.
            string userSourceDataAccess = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, FortisConstants.CONFIG_KEY_USER_GROUP_CLASS).ToString();
            if (userSourceDataAccess.ToUpper() != "DORLERIA.FORTIS.WINNT.USERGRPINFO")
            { 
                userRow[typedDS.FTBUser.EMailColumn] = email;
            }
        }

		/// <summary>
		/// Builds and adds a new row, with UserID taken from the inherited ObjectID field and the
		/// domain user name upper-cased. Unlike UpdateUserTableRow, it always writes the e-mail,
		/// which is empty when it cannot be read.
		/// </summary>
		private void AddUserTableRow(IUserGrpInfo user, UserDS typedDS)
		{
			UserDS.FTBUserRow userRow = typedDS.FTBUser.NewFTBUserRow();
			userRow[typedDS.FTBUser.UserIDColumn] = ObjectID;
			userRow[typedDS.FTBUser.DomainUserNameColumn] = user.DomainName.Replace("/", "\\").ToUpper();
			userRow[typedDS.FTBUser.UserTypeColumn] = (
                user.IsGroup ? UserType.Group.ToString() : UserType.User.ToString());
			userRow[typedDS.FTBUser.ObjectGuidColumn] = user.ObjectGuid;
			userRow[typedDS.FTBUser.DistinguishedNameColumn] = user.Name;
			if(user.IsGroup)
			{
				userRow[typedDS.FTBUser.FriendlyNameColumn] = user.Name;
			}
			else
			{
				string friendlyName = user.FriendlyName;
				if(friendlyName == null || friendlyName == "")
				{
					friendlyName = user.Name;
				}
				userRow[typedDS.FTBUser.FriendlyNameColumn] = friendlyName;
			}
			try
			{
				ObjectDescription = user.Description;
			}
			catch(Exception)
			{
				ObjectDescription = "";
			}
			userRow[typedDS.FTBUser.DescriptionColumn] = ObjectDescription;
			string email;
			try
			{
				email = user.EMail;
			}
			catch(Exception)
			{
				email = "";
			}
			userRow[typedDS.FTBUser.EMailColumn] = email;
			userRow[typedDS.FTBUser.DateCreatedColumn] = DateTime.UtcNow;
			userRow[typedDS.FTBUser.DateModifiedColumn] = DateTime.UtcNow;
			typedDS.FTBUser.AddFTBUserRow(userRow);
		}

		/// <summary>
		/// A row that already carries everyoneGroupID is kept, and the method returns early. A row
		/// with the everyone GUID but another UserID is deleted and replaced. The early return
		/// means the system owner check below runs only on the replacement path.
		/// </summary>
		private void AddEveryoneGroupRecord(UserDS.FTBUserRow row, UserDS typedDS)
		{
			if(row != null)
			{
				if(row.UserID == UserGrp.everyoneGroupID)
				{
					return;
				}
				else
				{
					// otherwise, remove it and add the default one
					row.Delete();
				}
			}

			UserDS.FTBUserRow everyoneRow = typedDS.FTBUser.NewFTBUserRow();
			everyoneRow[typedDS.FTBUser.UserIDColumn] = UserGrp.everyoneGroupID;
			everyoneRow[typedDS.FTBUser.DomainUserNameColumn] = UserGrp.everyoneGroupDomainUsername.ToUpper();
            everyoneRow[typedDS.FTBUser.UserTypeColumn] = UserType.Group.ToString();
			everyoneRow[typedDS.FTBUser.ObjectGuidColumn] = UserGrp.everyoneGroupObjectGuid;
			everyoneRow[typedDS.FTBUser.DistinguishedNameColumn] = UserGrp.everyoneGroupName;
			everyoneRow[typedDS.FTBUser.FriendlyNameColumn] = UserGrp.everyoneGroupName;
			everyoneRow[typedDS.FTBUser.DescriptionColumn] = UserGrp.everyoneGroupName + rsMgr.GetText("Grp");
			everyoneRow[typedDS.FTBUser.EMailColumn] = "";
			everyoneRow[typedDS.FTBUser.DateCreatedColumn] = DateTime.UtcNow;
			everyoneRow[typedDS.FTBUser.DateModifiedColumn] = DateTime.UtcNow;
			typedDS.FTBUser.AddFTBUserRow(everyoneRow);

			// The system owner row is found by object GUID; if it is missing, it is added with its
			// fixed ID and the System type.
			string filter = FormatSelectColumnname(typedDS.FTBUser.ObjectGuidColumn.ColumnName) + " = " + FormatLiteral(UserGrp.systemOwnerObjectGuid);
			UserDS.FTBUserRow [] rows = (UserDS.FTBUserRow [])typedDS.FTBUser.Select(filter);
			if(rows.Length == 0)
			{
				UserDS.FTBUserRow systemRow = typedDS.FTBUser.NewFTBUserRow();
				systemRow[typedDS.FTBUser.UserIDColumn] = UserGrp.systemOwnerID;
				systemRow[typedDS.FTBUser.DomainUserNameColumn] = UserGrp.systemOwnerDomainUsername.ToUpper();
                systemRow[typedDS.FTBUser.UserTypeColumn] = UserType.System.ToString();
				systemRow[typedDS.FTBUser.ObjectGuidColumn] = UserGrp.systemOwnerObjectGuid;
				systemRow[typedDS.FTBUser.DistinguishedNameColumn] = UserGrp.systemOwnerName;
				systemRow[typedDS.FTBUser.FriendlyNameColumn] = UserGrp.systemOwnerName;
				systemRow[typedDS.FTBUser.DescriptionColumn] = "";
				systemRow[typedDS.FTBUser.EMailColumn] = "";
				systemRow[typedDS.FTBUser.DateCreatedColumn] = DateTime.UtcNow;
				systemRow[typedDS.FTBUser.DateModifiedColumn] = DateTime.UtcNow;
				typedDS.FTBUser.AddFTBUserRow(systemRow);
			}
		}

		// API used to update group table records between clients
		internal void RefreshUserGroupTables()
		{
			// Takes the same lock as the static constructor, so refreshes in this process run one
			// at a time.
			lock(UserGrp.userLock)
			{
				CreateGroupsAndUsers(new UserDS());
			}
		}
	}
    /// <summary>
    /// Resolves user IDs and names through stored procedures run against the system database, using
    /// a Database built with no user.
    /// </summary>
    internal class UserHelper : DataAccessBase
    {
        internal UserHelper()
            : base(new Database((UserGrp)null), null)
        {
            UseSystemDatabase = true;
        }

        public Guid GetUserID(string str, bool fromGuid)
        {
            Guid userID;
            IDataParameter[] parameters = GetParameterArray(2);
            string procName;
            if (fromGuid)
            {
                parameters[0] = GetParameter("@objectGuid", str);
                procName = "fsp_GetUserIDFromObjectGuid";
            }
            else
            {
                parameters[0] = GetParameter("@userName", str);
                procName = "fsp_GetUserIDFromName";
            }
            parameters[1] = GetOutputParameter("@userID", DbType.Guid);
            ExecuteStoredProc(procName, parameters); 
            if (parameters[1].Value is System.DBNull)
            {
                userID = System.Guid.Empty;
            }
            else
            {
                userID = (Guid)(parameters[1].Value);
            }
            return userID;
        }

        public string GetUserName(System.Guid ID)
        {
            string str;


            IDataParameter[] parameters = GetParameterArray(2);
            parameters[0] = GetParameter("@userID", ID);
            parameters[1] = GetOutputParameter("@username", DbType.String, 128);
            ExecuteStoredProcWithoutTrans("fsp_GetUserNameFromID", parameters);
            if (parameters[1].Value is System.DBNull)
            {
                str = "";
            }
            else
            {
                str = (string)(parameters[1].Value);
            }
            return str;
        }
    }
}
