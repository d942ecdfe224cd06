/*
 * Works out what the current user may do with a type object. GetPermissions gives administrators
 * every permission. For other users it loads the type's permission set once, caches it, and
 * filters it through GetUsersEffectivePermissions. When the "GetObjectPermissions" setting is
 * "on", InitObjectPermissions first loads the system-database ACL for types, then runs the base
 * initialization outside the system database. GetAllPermissionsAndACLs collects ACLs and
 * permissions per database, keyed by database ID, with Guid.Empty standing for the system entry.
 */
using System;

namespace DORLERIA.Fortis.OAL.Internal
{
	public class TypeBase : ObjectBase
	{
		Guid typeACL;
		volatile ACLPermissions typePermissions;
		
		object typeBaseLock = new object();

		internal TypeBase(Database db) : base(db)
		{
			UseSystemDatabase = true;
		}

		internal Guid TypeACL
		{
			get { return typeACL; }
		}

		public byte[] GetPermissions()
		{
			if (DB.User.IsAdministrator)
			{
				return ACL.AllPermissions;
			}

			// Permissions were already initialized but no type set was stored, so the answer is no
			// permissions rather than a new query.
			if (ObjectPermissionsObtained && typePermissions == null)
			{
				return ACL.NoPermissions;
			}

			if (typePermissions == null)
			{
				// Double-checked locking: the volatile read outside the lock lets later calls skip
				// locking once the set is cached.
				lock (typeBaseLock)
				{
					if (typePermissions == null)
					{
						ACLPermissions loadedPermissions = new ACLPermissions();
						ObjectSecurity os = new ObjectSecurity(DB, true);
						int permResult = os.GetPermissions(ObjectID, loadedPermissions);
						// The set is published only after it is filled, so no thread sees a
						// half-loaded set; a negative result still caches it for later calls.
						typePermissions = loadedPermissions;
						ObjectPermissionsObtained = true;

						if (permResult < 0)
						{
							return ACL.NoPermissions;
						}
					}
				}
			}

			return GetUsersEffectivePermissions(typePermissions, DB);
		}

		protected override void InitObjectPermissions()
		{
			// The finally block restores the flag even if the base initialization throws.
			bool save = UseSystemDatabase;

			try
			{
				if (DataAccessBase.settings["GetObjectPermissions"] == "on")
				{
					getSystemTypePermissions(ObjectID, ObjectType);
					UseSystemDatabase = false;
					base.InitObjectPermissions();
					ObjectPermissionsObtained = true;
				}
			}
			finally
			{
				UseSystemDatabase = save;
			}
		}

		void getSystemTypePermissions(Guid objectID, DORLERIAObjectType objectType)
		{
			if (ObjectType == DORLERIAObjectType.Type)
			{
				ObjectSecurity os = new ObjectSecurity(DB, true);
				typeACL = os.GetACL(objectID);
				
				// An empty ACL means no security record exists, so the default ACL is used and a
				// record is attempted.
				if (typeACL == Guid.Empty)
				{
					typeACL = ACL.DefaultACL;
					try
					{
						os.AddSecurityRecord(objectID, typeACL, Guid.Empty, ObjectType, true);
					}
					catch (Exception)
					{
						// for anonymous user
					}
				}

				typePermissions = new ACLPermissions();
				os.GetPermissions(objectID, typePermissions);
			}
		}

		protected void GetAllPermissionsAndACLs(Guid objectID, DORLERIAObjectType objectType, out DBPermissionsList permissions, out System.Collections.SortedList aclList)
		{
			permissions = new DBPermissionsList();
			aclList = new System.Collections.SortedList();

			if (ObjectType == DORLERIAObjectType.Type)
			{
				// Add the system ACL to the list of ACLs
				aclList.Add(Guid.Empty, typeACL);
				permissions.Add(Guid.Empty, typePermissions);
			}

			Database db = new Database(DB.User);
			Guid[] dbs = DB.GetUserAndInboxDatabaseIDs();

			foreach (Guid dbID in dbs)
			{
				Database dbTemp = DatabaseFactory.GetFactory().GetDatabase(dbID, DB.User);
				ACLPermissions perm = new ACLPermissions();
				ObjectSecurity os = new ObjectSecurity(dbTemp, false);

				Guid acl = os.GetACL(objectID);

				if (acl == Guid.Empty)
				{
					acl = ACL.DefaultACL;
					try
                    {
                        os.AddSecurityRecord(objectID, acl, Guid.Empty, ObjectType, false);
                    }
                    catch (Exception)
                    {
                        // for anonymous user
                    }
				}
				
				aclList.Add(dbID, acl);

				//get the object permissions in that database
				if (os.GetPermissions(objectID, perm) > 0)
				{
					permissions.Add(dbID, perm);
				}
			}
		}
	}
}
