using System;
using System.DirectoryServices;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.AccessControl;
using Microsoft.Win32;
using DORLERIA.Fortis.Server.ResourceMgr;


namespace DORLERIA.Fortis.WinNT
{
	public class UserGrpInfo : IUserGrpInfo
	{		
		public UserGrpInfo()
		{
		}
		private string errorMessage = "";
		public string Error
		{
			get
			{
				return errorMessage;
			}
		}


		private bool bound = false;

		public bool IsBound
		{
			get
			{
				return bound;
			}
		}


		/// <summary>
		/// Set only by Bind and read by every instance getter and query; it is null until Bind has
		/// built a path.
		/// </summary>
		private DirectoryEntry userGroupEntry;

		public string Name
		{
			get
			{
				CheckBinding();
				return userGroupEntry.Name;
			}
		}

		public string FriendlyName
		{
			get
			{
				CheckBinding();
				Object propVal = userGroupEntry.Properties["FullName"].Value;
				if(propVal != null)
				{
					return propVal.ToString();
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
				Object propVal = userGroupEntry.Properties["description"].Value;
				if(propVal != null)
				{
					return propVal.ToString();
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
				return "";
			}
		}

		/// <summary>
		/// Returns the same uppercased PARENT\NAME text as DomainName, not a GUID.
		/// </summary>
		public string ObjectGuid
		{
			get
			{
				CheckBinding();
				return DomainName;
			}
		}
		string _domainName = "";
		public string DomainName
		{
			get
			{
				// Unlike the other getters this skips CheckBinding, so on an object that Bind
				// never gave an entry it fails on the null entry instead of the
				// ApplicationException.
				return bindPath(userGroupEntry).ToUpper();
			}
			set
			{
				this._domainName = value;
			}
		}


		

		/// <summary>
		/// Filled by Bind from the entry's objectSid bytes, e.g. "S-1-5-21-...".
		/// </summary>
		private string userSID = "";
		public string SID
		{
			get
			{
				CheckBinding();
				return userSID;
			}
		}

		public bool IsGroup
		{
			get
			{
				CheckBinding();
				return userGroupEntry.SchemaClassName.ToLower() == "group";
			}
		}

		[DllImport("advapi32.dll", SetLastError=true)]
		protected static extern bool LogonUser(string lpszUsername,
			string lpszDomain, string lpszPassword,
			int dwLogonType, int dwLogonProvider, out IntPtr phToken);
		[DllImport("advapi32.dll", SetLastError=true)]
		protected static extern bool DuplicateToken(
			IntPtr ExistingTokenHandle,
			int SECURITY_IMPERSONATION_LEVEL,
			out IntPtr duplicateTokenHandle);

		[DllImport("kernel32.dll", SetLastError=true)]
		protected static extern bool CloseHandle(IntPtr hObject);

		[DllImport("Kernel32.dll")]
		protected static extern int GetLastError();

		enum SECURITY_IMPERSONATION_LEVEL
		{
			SecurityAnonymous,
			SecurityIdentification,
			SecurityImpersonation,
			SecurityDelegation
		}

		const int LOGON32_LOGON_NETWORK = 3;
		const int LOGON32_LOGON_BATCH = 4;
		const int LOGON32_LOGON_SERVICE = 5;
		const int LOGON32_LOGON_UNLOCK = 7;
		const int LOGON32_LOGON_NETWORK_CLEARTEXT = 8;
		const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
		const int LOGON32_PROVIDER_DEFAULT = 0;

		/// <summary>
		/// Returns null when the logon fails or when the logged-on identity's domain does not match
		/// sDomain; an empty domain means the local machine.
		/// </summary>
		public static WindowsPrincipal GetPrinciple(string sUsername, string sDomain, string sPassword)
		{
			IntPtr hToken = new System.IntPtr(0);
			if(sDomain == "")
			{
				sDomain = System.Environment.MachineName;
			}
            try
            {
				// Get the user token for the specified user, domain, and password using the 
				// unmanaged LogonUser method. 
				// The local machine name can be used for the domain name to impersonate a user on this machine.
				bool returnCode = LogonUser(sUsername, sDomain, sPassword, 
					LOGON32_LOGON_NETWORK,
					LOGON32_PROVIDER_DEFAULT, out hToken);
				// Check if the token was returned.
				if (!returnCode) 
				{
					// The Win32 error code is read here but not passed on; callers only see null.
					int ErrorCode = Marshal.GetLastWin32Error();
					return null;
				}
				// Create the windows identity and principle.
                WindowsIdentity id = new WindowsIdentity(hToken);
				int index = id.Name.IndexOf("\\");
				if(index == -1)
				{
					index = id.Name.Length;
				}
				string tempStr = id.Name.Substring(0, index);

				// Both the full and the short form of a dotted domain are accepted, e.g.
				// "sales.local" also matches an identity domain of "sales", compared
				// case-insensitively.
				string shortDomain = sDomain.IndexOf('.') == -1 ? sDomain : sDomain.Substring(0, sDomain.IndexOf('.'));
				if(string.Compare(tempStr, sDomain, true) != 0 && string.Compare(tempStr, shortDomain, true) != 0)
				{
					return null;
				}
                WindowsPrincipal principle = new WindowsPrincipal(id);
                return principle;
            }
            catch(Exception ex)
            {
				throw ex;
            }
			finally
			{
				// The token is closed on every path, including the null returns, once the
				// principal has been built or refused.
				if(hToken != IntPtr.Zero)
				{
					CloseHandle(hToken);
				}
			}
		}
		public string GetSID(string WinNTPath)
		{
			return ConvertNameToSID(WinNTPath);
		}

		public bool Authenticate(string username, string password, string domain)
		{
			try
			{
				username = username.Replace("/", "\\");
				if(domain == null || domain == "")
				{
					domain = username.Substring(0, username.IndexOf("\\"));
				}
				int index = username.IndexOf("\\");
				if(index != -1)
				{
					index++;
				}
				else
				{
					index = 0;
				}
				
				string tempUser = username.Substring(index);


				if(GetPrinciple(tempUser, domain, password) != null)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				throw new OALSafeException(ResourceMgr.GetInstance().GetText("AuthenticationFailure"), ex, "1");
			}
		}


		public void Bind(string objectGuid, string domainUsername, bool group)
		{
			if(objectGuid != null && objectGuid != "")
			{
				userGroupEntry = new DirectoryEntry("WinNT://" + objectGuid.Replace('\\', '/'));
			}
			else if(domainUsername != null && domainUsername != "")
			{
				userGroupEntry = new DirectoryEntry("WinNT://" + domainUsername.Replace('\\', '/'));
			}

			try
			{
				// Reading objectSid is where a bad path or a missing object shows up, so it sits
				// inside the try that sets bound and Error.
				byte[] sidArray = (byte[])userGroupEntry.Properties["objectSid"].Value;

				userSID = Util.ConvertByteToStringSid(sidArray);
				bound = true;
			}
			catch(Exception ex)
			{
				bound = false;
				errorMessage = "Error binding: " + ex.Message;
			}
		}

		/// <summary>
		/// Groups list their members (users and groups) through the ADSI Members call; anything
		/// else lists the groups it belongs to through Groups.
		/// </summary>
		public ArrayList GetMembership()
		{
			CheckBinding();
			if(userGroupEntry.SchemaClassName.ToLower() == "group")
			{	
				return GetMembersOfThisGroup(userGroupEntry);
			}
			else
			{
				return GetGroupsOfThisUser(userGroupEntry);
			}
		}

		/// <summary>
		/// Only nested groups are collected, depth-first, with no de-duplication; a user entry
		/// gives an empty list.
		/// </summary>
		public ArrayList GetAllGroups()
		{
			CheckBinding();
			if(userGroupEntry.SchemaClassName.ToLower() == "group")
			{	
				return GetGroupMembers(userGroupEntry, true);
			}
			else
			{
				return new ArrayList();
			}
		}
		#region Private methods

		private string bindPath(DirectoryEntry entry)
		{
			string toReturn = entry.Path.Replace("/", "\\");
			
			int length = toReturn.Length;
			int lastBackslash = toReturn.LastIndexOf('\\');
			if(lastBackslash == -1)
			{
				return toReturn.ToUpper();
			}
			lastBackslash = toReturn.LastIndexOf('\\', (length-(length-lastBackslash))-1);
			if(lastBackslash == -1)
			{
				return toReturn.ToUpper();
			}
			lastBackslash++;
			toReturn = toReturn.Substring(lastBackslash, toReturn.Length-lastBackslash);
			toReturn = toReturn.ToUpper();
			return toReturn;
		}

		/// <summary>
		/// Guards every member that needs the directory entry, so they throw until Bind has
		/// succeeded.
		/// </summary>
		private void CheckBinding()
		{
			if(!bound)
			{
				throw new System.ApplicationException("UserGrpInfo object not bound!");
			}
		}

		private string ConvertNameToSID(string name)
		{
			return Util.GetSid(name);
		}

		private ArrayList GetGroupsOfThisUser(System.DirectoryServices.DirectoryEntry entry)
		{
			ArrayList retList = new ArrayList();

			object groups = entry.Invoke("Groups", null);
			foreach (object member in (IEnumerable) groups)
			{
				DirectoryEntry grpEntry = new DirectoryEntry(member);
				retList.Add( bindPath(grpEntry).ToUpper() );
			}
			return retList;
		}

		private ArrayList GetMembersOfThisGroup(System.DirectoryServices.DirectoryEntry entry)
		{
			ArrayList retList = new ArrayList();

			object members = entry.Invoke("Members", null);
			foreach (object member in (IEnumerable) members)
			{
				DirectoryEntry grpEntry = new DirectoryEntry(member);
				retList.Add( bindPath(grpEntry).ToUpper() );
			}
			return retList;
		}

		/// <summary>
		/// Non-group members are skipped entirely; each nested group is added before its own nested
		/// groups.
		/// </summary>
		private ArrayList GetGroupMembers(System.DirectoryServices.DirectoryEntry entry, bool recurse)
		{
			ArrayList retList = new ArrayList();
			object members = entry.Invoke("Members", null);

			foreach (object member in (IEnumerable) members)
			{
				DirectoryEntry grpEntry = new DirectoryEntry(member);
				if(grpEntry.SchemaClassName.ToLower() == "group")
				{
					retList.Add(bindPath(grpEntry));
					if(recurse)
					{
						ArrayList temp = GetGroupMembers(grpEntry, true);
						if(temp.Count > 0)
						{
							retList.AddRange(temp);
						}
					}
				}
			}
			return retList;

		}
		

		#endregion

		

		
	}
}
