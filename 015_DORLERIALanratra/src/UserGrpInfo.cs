/*
 * Resolves directory accounts to SIDs and exposes an Active Directory user or group through
 * IUserGrpInfo. Util looks up an account name with the Win32 LookupAccountName call and turns the
 * binary SID into its "S-1-..." text form. UserGrpInfo checks credentials with Authenticate. It
 * binds to one entry with Bind, by object GUID or by DOMAIN\name search, and then answers property
 * and membership queries from that entry. Every query except Error, IsBound and DomainName calls
 * CheckBinding, so Bind must succeed first.
 */
using System;
using System.Text;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.IO;
using System.Security.Permissions;
using DORLERIA.Fortis;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace DORLERIA.Lanratra
{
	/// <summary>
	/// Static helpers for SID lookup and formatting; UserGrpInfo.GetSID reaches the lookup through
	/// GetSid, and Bind uses ConvertByteToStringSid directly.
	/// </summary>
	class Util
	{

		#region Group SID Functions
		private const string Advapi32 = "Advapi32.dll";
		private const int SUCCESS = 0;
		/// <summary>
		/// Win32 error code the first, sizing call of LookupAccountName is expected to leave,
		/// meaning the null buffers were too small and cbSid and cbDomain now hold the needed
		/// sizes.
		/// </summary>
		private const int ERROR_INSUFFICIENT_BUFFER = 0x7A;
	
		/// <summary>
		/// Account type reported by LookupAccountName; numbering starts at 1 and each later member
		/// is one higher, so the order must not change.
		/// </summary>
		private enum SID_NAME_USE : uint
		{
			SidTypeUser = 1,
			SidTypeGroup,
			SidTypeDomain,
			SidTypeAlias,
			SidTypeWellKnownGroup,
			SidTypeDeletedAccount,
			SidTypeInvalid,
			SidTypeUnknown,
			SidTypeComputer
		}

		[DllImport(Advapi32, EntryPoint = "LookupAccountName", SetLastError = true, CharSet = CharSet.Auto)]
		static extern int LookupAccountName(
			String lpSystemName,
			String lpAccountName,
			IntPtr Sid,
			ref uint cbSid,
			[Out] char[] DomainName,
			ref uint cbDomainName,
			out SID_NAME_USE peUse);

		internal static string GetSid(string strLogin)
		{
			return LookupSidString(strLogin);
		}

		private static uint GetLastError()
		{
			return (uint)Marshal.GetLastWin32Error();
		}

		private static void ThrowLastError()
		{
			Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
		}
		
		/// <summary>
		/// Throws the exception mapped from the thread's last Win32 error when the call reported
		/// failure.
		/// </summary>
		static void CheckCall(bool funcResult)
		{
			if (!funcResult) ThrowLastError();
		}

		/// <summary>
		/// LookupAccountName returns nonzero on success, so a result other than SUCCESS (0) is
		/// passed on as true and does not throw.
		/// </summary>
		static void CheckCall(int funcResult)
		{
			CheckCall(funcResult != SUCCESS);
		}

		/// <summary>
		/// Two-call pattern: the first call passes null buffers so the API reports the required SID
		/// and domain-name sizes, and the second call fills buffers of exactly those sizes.
		/// </summary>
		private static byte[] LookupSid(string userName, string machineName)
		{
			uint cbSid = 0;
			uint cbDomain = 0;
			SID_NAME_USE use = new SID_NAME_USE();
			int success = LookupAccountName(machineName, userName, System.IntPtr.Zero, ref cbSid, null, ref cbDomain, out use);
			// The switch reads the last error, not the return value; a last error of 0 after a
			// call with no buffers is treated as unexpected.
			switch (GetLastError())
			{
				case 0:
					throw new InvalidOperationException("Unexpected return code from LookupAccountName");
				case ERROR_INSUFFICIENT_BUFFER:
					{
						char[] refDomain = new char[cbDomain];
						byte[] sid = new byte[cbSid];
						unsafe
						{
							// The byte array is pinned so its address stays valid while the native
							// call writes the SID into it.
							fixed(byte *pSid = sid)
							{
								success = LookupAccountName(machineName, userName, (System.IntPtr)pSid, ref cbSid, refDomain, ref cbDomain, out use);
								CheckCall(success);
							}
						}
						return sid;
					}
				default:
					ThrowLastError();
					return null;
			}
		}

		private static string LookupSidString(string userName, string machineName)
		{
			return ConvertByteToStringSid(LookupSid(userName, machineName));
		}

		private static string LookupSidString(string userName)
		{
			return ConvertByteToStringSid(LookupSid(userName, null));
		}
		#endregion

		#region SID from StratredIdentity Functions
		/// <summary>
		/// SID layout read here: byte 0 is the revision, byte 1 the sub-authority count, bytes 2 to
		/// 7 the authority, then 4 bytes per sub-authority. A null or too-short array fails on the
		/// first index reads.
		/// </summary>
		public static string ConvertByteToStringSid(byte[] sidBytes)
		{
			StringBuilder strSid = new StringBuilder();
			strSid.Append("S-");

			try
			{ 
				// Add SID revision.
				strSid.Append(sidBytes[0].ToString());
				// Bytes 2 to 7 are the SID authority value, highest byte first.
				if (sidBytes[2] != 0 || sidBytes[3] != 0)
				{
					// Used when byte 2 or 3 is nonzero; the authority is then written as a
					// hexadecimal value prefixed with 0x instead of a decimal number.
					string strValue = string.Format("0x{0:x2}{1:x2}{2:x2}{3:x2}{4:x2}{5:x2}",
						(Int16)sidBytes[2],
						(Int16)sidBytes[3],
						(Int16)sidBytes[4],
						(Int16)sidBytes[5],
						(Int16)sidBytes[6],
						(Int16)sidBytes[7]);
					strSid.Append("-");
					strSid.Append(strValue);
				}
				else
				{
					// Used when bytes 2 and 3 are zero. Bytes 4 to 7 are combined highest byte
					// first, so bytes 00 00 00 05 give 5 and bytes 00 00 01 00 give 256.
					Int64 iVal = ((Int64)sidBytes[4] << 24) + (Int32)(sidBytes[5] << 16) + (Int32)(sidBytes[6] << 8) + (Int32)(sidBytes[7]);
					strSid.Append("-");
					strSid.Append (iVal.ToString());
				}
			
				// Get sub authority count...
				int subAuthorityCount = Convert.ToInt32(sidBytes[1]);
				int byteOffset = 0;
				// Loop through Sub Authorities.
				for (int i = 0; i < subAuthorityCount; i++) 
				{
					byteOffset = 8 + (i * 4);
					// A sub-authority whose 4 bytes would run past the end of the array is
					// skipped, so the string can hold fewer parts than the count says.
					if (byteOffset+4 <= sidBytes.Length)
					{
						// BitConverter uses the machine's byte order, and sub-authorities are
						// stored lowest byte first, so the result matches on little-endian
						// hardware.
						UInt32 subAuthority = BitConverter.ToUInt32(sidBytes, byteOffset);
						strSid.Append("-");
						strSid.Append(subAuthority.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				throw (ex);
			}
    
			return strSid.ToString(); // we're done
		} 
		#endregion
	}	// end of Util Class
		
	/// <summary>
    /// Summary description for UserGroupInfo.
    /// </summary>
    public class UserGrpInfo : IUserGrpInfo
    {
        /// <summary>
        /// Set only by Bind after the SID is read; every bound-only member checks it through
        /// CheckBinding.
        /// </summary>
        private bool					bound = false;
        /// <summary>
        /// Directory entry the properties and membership queries read from; Bind replaces it.
        /// </summary>
        private System.DirectoryServices.DirectoryEntry	userGroupEntry;
        /// <summary>
        /// Shared by the Domain and DomainName setters; once it is non-empty, getDomain returns it
        /// instead of parsing the distinguished name.
        /// </summary>
        private string					_domainName = "";
        /// <summary>
        /// _path and _domain act as a one-entry cache for GetPath.
        /// </summary>
        private string					_path = "";
        private string					_domain = "";
        /// <summary>
        /// Filled only by a failed Bind; it is not cleared by a later successful one.
        /// </summary>
        private string					errorMessage = "";

        /// <summary>
        /// Text SID of the bound entry, produced once in Bind so the SID property needs no
        /// directory call.
        /// </summary>
        private string					userSID="";


		public UserGrpInfo()
		{
		}

        #region IUserGrpInfo Members


        public string Error 
		{
            get 
			{
                return this.errorMessage;
            }
        }

        public bool IsBound 
		{
            get 
			{
                return this.bound;
            }
        }

        public string Name 
		{
            get 
			{
                CheckBinding();
                return userGroupEntry.Properties["sAMAccountName"].Value.ToString();
            }
        }

        /// <summary>
        /// The getter returns the stored _domainName when one is set, so after a Bind it gives the
        /// string Bind stored rather than the parsed DC part.
        /// </summary>
        public string Domain 
		{
            get 
			{
                CheckBinding();
                return getDomain();
            }
            set 
			{
                this._domainName = value;
            }
        }

        public string FriendlyName 
		{
            get 
			{
                CheckBinding();
                // Missing attributes give a null Value, which this and the next two properties
                // turn into an empty string.
                object val = userGroupEntry.Properties["displayName"].Value;
                if (val != null) 
				{
                    return val.ToString();
                } 
				else 
				{
                    return "";
                }
            }
        }

        public string Description 
		{
			get 
			{
                CheckBinding();
                object val = userGroupEntry.Properties["description"].Value;
                if (val != null) 
				{
                    return val.ToString();
                } 
				else 
				{
                    return "";
                }
            }
        }

        public string EMail 
		{
            get 
			{
                CheckBinding();
                object val = userGroupEntry.Properties["mail"].Value;
                if (val != null) 
				{
                    return val.ToString();
                }
				else 
				{
                    return "";
                }
            }
        }

        public string ObjectGuid 
		{
            get 
			{
                CheckBinding();
                return bindGuid(userGroupEntry);
            }
        }


        public String DomainName 
		{
            get 
			{
                return this._domainName;
            }
            set 
			{
                this._domainName = value;
            }
        }


        public string SID 
		{
            get 
			{
                CheckBinding();
                return userSID;
            }
        }


        /// <summary>
        /// Compares the entry's schema class case-insensitively, so "Group" and "group" both count.
        /// </summary>
        public bool IsGroup 
		{
            get 
			{
                CheckBinding();
                return (userGroupEntry.SchemaClassName.ToLower()=="group");
            }
        }

        public string GetSID(String WinNTPath)
        {
            return (ConvertNameToSID(WinNTPath));
        }

		
	

		//
		//
		// Function which performs the LDAP Authentication
		//
		//
		public bool Authenticate(string username, string password, string domain)
		{
			// An empty password is rejected before any directory call.
			if(null == username || null == password || password.Length == 0) 
				return false;

			// Forward slashes are normalized to backslashes, so "SALES/ann" is handled like
			// "SALES\ann" and splits into domain "SALES" and name "ann".
			username = username.Replace("/", "\\");
			int index = username.IndexOf('\\');
			string usernameOnly = username.Substring(index != -1 ? index + 1 : 0);

			if(null == domain || "" == domain)
			{
				if(index != -1)
				{
					domain = username.Substring(0, index);
				}

				else
				{
					// Thrown outside the try block, so it reaches the caller unwrapped rather than
					// as the generic authentication failure.
					throw new OALSafeException(ResourceMgr.GetInstance().GetText("AuthenticationFailureDomain"));
				}
				
			}

			try
			{
				DirectoryEntry dEntry= new DirectoryEntry(GetPath(domain), username, password);
				DirectoryContext dc = new DirectoryContext(DirectoryContextType.Domain, domain);

				// bind only if none of these calls throw an exception
				System.DirectoryServices.ActiveDirectory.Domain dom = System.DirectoryServices.ActiveDirectory.Domain.GetDomain(dc);
				Object nativeObject = dEntry.NativeObject;

				DirectorySearcher search = new DirectorySearcher(dEntry);
				// The account part is escaped so characters such as '*' or '(' in the name cannot
				// change the filter.
				search.Filter = "(SAMAccountName="+ EscapeLdapFilter(usernameOnly) +")";
				search.PropertiesToLoad.Add("cn");
				SearchResult result = search.FindOne();
				
				if(result != null)
				{
					// authentication succeeded; else exception thrown
					return true;
				}

				else
				{
					// username not found
					return false;
				}

			}
			catch(Exception ex)
			{
				// Any failure, including a bad password or unreachable domain, becomes this
				// exception; a false result only means the bind worked but no account matched.
				throw new OALSafeException(ResourceMgr.GetInstance().GetText("AuthenticationFailure"), ex, "1");
			}

		}


        //
        //
        // Function to bind to a group
        //
        //
        public void Bind(string objectGuid, String domainUsername, bool group) 
        {
            string dName = "";
			// A GUID takes priority; the DOMAIN\name search runs only when no GUID is given.
			if (objectGuid != null && objectGuid != "")
			{
                userGroupEntry = new DirectoryEntry("LDAP://<GUID="+ objectGuid + ">");
			}
			else if (domainUsername != null && domainUsername != "")
			{
				int index = domainUsername.IndexOf('\\');
				string usernameOnly = domainUsername.Substring(index != -1 ? index + 1 : 0);

				if(index != -1)
				{
					dName =  domainUsername.Substring(0, index);
				}

				else
				{
					// Unlike Authenticate, a name without a domain prefix is always rejected here
					// because there is no separate domain argument.
					throw new OALSafeException(ResourceMgr.GetInstance().GetText("AuthenticationFailureDomain"));
				}

				DirectoryEntry dEntry= new DirectoryEntry(GetPath(dName));
				DirectorySearcher search = new DirectorySearcher(dEntry);
                if (group)
                {
                    // The filter requires both category and class to match, so a user and a group
                    // with the same account name are told apart by the group flag.
                    search.Filter = "(&(objectCategory=group)(&(objectClass=group)(SAMAccountName=" + EscapeLdapFilter(usernameOnly) + ")))";
                }
                else
                {
                    search.Filter = "(&(objectCategory=person)(&(objectClass=user)(SAMAccountName=" + EscapeLdapFilter(usernameOnly) + ")))";
                }
				search.PropertiesToLoad.Add("cn");
				SearchResult result = search.FindOne();
				if (result != null)
				{
					userGroupEntry = new DirectoryEntry(result.Path);
				}
			}

            // Bind the values 
            try 
            {
                // Errors from here on are caught and recorded in Error instead of being thrown.
                byte[] sid = (byte[])userGroupEntry.Properties["objectSid"].Value;
                userSID = Util.ConvertByteToStringSid(sid);
                // bound is set before the name is built because the Domain and Name getters call
                // CheckBinding.
                bound = true;

                if (domainUsername != null && domainUsername != "")
				{
					_domainName = domainUsername;
				}

				else
				{
					// When bound by GUID, the name is composed from the parsed domain and
					// sAMAccountName, e.g. "SALES\ann".
					_domainName = this.Domain + "\\" + this.Name;
				}
				
            } 
            catch (Exception e) 
            {
				bound = false;
                errorMessage = "Error binding: " + e.Message;
            }
        }


        //
        //
        // Function to escape special characters of a value used in an LDAP filter
        //
        //
        private static string EscapeLdapFilter(string value)
        {
            // Each special character becomes a backslash and its two-digit hex code, e.g. "a*b"
            // becomes "a\2ab".
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(ch);
                        break;
                }
            }
            return escaped.ToString();
        }


        //
        //
        // Function to get DomainName
        //
        //
        private string getDomain() 
        {
			if(_domainName != "")
			{
                return _domainName; // if domain name is known, return that
			}			

			// The first DC= component of the upper-cased distinguished name is taken, e.g.
			// "CN=ANN,OU=STAFF,DC=SALES,DC=LOCAL" gives "SALES".
			string nativeString = userGroupEntry.Properties["distinguishedName"].Value.ToString().ToUpper();
			string dName = "";

			int idx = nativeString.IndexOf("DC=");
			if(idx != -1)
			{
				int end = nativeString.IndexOf(',', idx);
				// With no comma after the first DC= (a single-component domain) the result stays
				// empty.
				if(end != -1)
				{
					idx += 3;
					dName = nativeString.Substring(idx, end-idx);
				}
			}

			return dName;
        }

        //
        //
        // Function to get the path of the domain entity
        //
        //
        private string GetPath(string domain) 
        {
            // The path is rebuilt when empty or when a different domain is asked for; the domain
            // value only decides whether to refresh, and the path always comes from rootDSE's
            // defaultNamingContext.
            if (_path == "" || domain != _domain) 
            {
                DirectoryEntry root = new DirectoryEntry("LDAP://rootDSE");
                this._path = "LDAP://" + (string)root.Properties["defaultNamingContext"][0];
                this._domain = domain;
            }
            return _path;
        }


        //
        //
        // Function to check if binding is done
        //
        //
        private void CheckBinding() 
        {
            if (!bound) 
            {
                throw new ApplicationException("UserGrpInfo object not bound!");
            }
        }

        //
        //
        // Function to get the GUID of a user/group
        //
        //
        private string bindGuid(DirectoryEntry entry) 
        {
            // Upper-casing makes GUIDs from different calls compare equal as strings.
            return entry.NativeGuid.ToUpper();
        }

        //
        //
        // Function to get the SID for a specified name
        //
        //
        private string ConvertNameToSID(String name)
        {
            return (Util.GetSid(name));
        }


		
        //
        //
        // Function to get all the groups for a specified user name
        //
        //
        private ArrayList GetGroupsOfThisUser(DirectoryEntry entry) 
        {
            ArrayList rtnArray = new ArrayList();     
            // Invokes the native Groups method, whose result is enumerated as COM objects; each is
            // wrapped in a DirectoryEntry only to read its GUID.
            Object objGroups = entry.Invoke("Groups", null);
            foreach (object group in (IEnumerable)objGroups) 
            {
                DirectoryEntry x = new DirectoryEntry(group);
                rtnArray.Add(this.bindGuid(x));
            }
            return rtnArray;
        }


        //
        //
        // Function to get all the users that belong to a particular group
        //
        //
        private ArrayList GetMembersOfThisGroup(DirectoryEntry entry) 
        {
            ArrayList rtnArray = new ArrayList();
            // Same pattern as GetGroupsOfThisUser but with the Members method, so users and groups
            // are both listed.
            Object objGroups = entry.Invoke("Members", null);
            foreach (object group in (IEnumerable)objGroups) 
            {
                DirectoryEntry x = new DirectoryEntry(group);
                rtnArray.Add(this.bindGuid(x));
            }
            return rtnArray;
        }

        //
        //
        // Function to get the members of the group
        //
        //
        private ArrayList GetGroupMembers(DirectoryEntry entry, bool recurse) 
        {
            // Only members that are groups are kept; with recurse set, each nested group's own
            // group members follow it, so a group reached by two paths appears once per path.
            ArrayList rtnArray = new ArrayList();
            Object objGroups = entry.Invoke("Members", null);
            foreach (object group in (IEnumerable)objGroups) 
            {
                DirectoryEntry x = new DirectoryEntry(group);
                if (x.SchemaClassName.ToLower() == "group") 
                {
                    rtnArray.Add(this.bindGuid(x));
                    if (recurse) 
                    {
                        ArrayList tmp = GetGroupMembers(x,true);
                        if (tmp.Count > 0) 
                        {
                            rtnArray.AddRange((ICollection)tmp );
                        }
                    }
                }
            }
            return rtnArray;
        }
        
        //
        //
        // Function to get all the groups of a specified user name
        //
        //
        public ArrayList GetMembership() 
        {
            this.CheckBinding();
            // A group returns its direct members; any other entry returns the groups it belongs
            // to, both as GUID strings.
            if (userGroupEntry.SchemaClassName.ToLower() == "group") 
            {
                return this.GetMembersOfThisGroup(userGroupEntry);
            }
			else 
			{
                return this.GetGroupsOfThisUser(userGroupEntry);
            }
        }



		//
		// Function to get all the groups
		//
		public ArrayList GetAllGroups()
		{
			CheckBinding();

			// Only groups have nested groups to list; for a user an empty list is returned rather
			// than an error.
			if (userGroupEntry.SchemaClassName.ToLower()=="group")
			{
				return (GetGroupMembers(userGroupEntry,true));
			}
			else
			{
				return (new ArrayList());
			}
		}



        #endregion






    }
}
