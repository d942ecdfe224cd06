/*
 * Implements IUserGrpInfo with fixed answers: it reports itself as a group with empty name fields,
 * returns empty membership and group lists, and checks passwords against the superuser account
 * from UserFactory.
 */
namespace DORLERIA.FortisBlue.Server {
	using System.Collections;
	using DORLERIA.Fortis;
	using DORLERIA.Fortis.OAL;
    using DORLERIA.Fortis.OAL.Internal;

	internal class FortisUserGrpInfo : IUserGrpInfo
	{
		private string	errorMessage = "";
		private bool	bound = false;
		private string	userSID = "";
        private string _domainName = "";

		public string Error { get { return this.errorMessage; } }
		public bool IsBound { get { return this.bound; } }

		public string Name { get { return ""; } }
		public string FriendlyName { get { return ""; } }
		public string Description { get { return ""; } }
		public string EMail { get { return ""; } }

		public string ObjectGuid { get { return ""; } }

		/// <summary>
		/// DomainName is the only settable state; nothing in this class assigns the error, bound or
		/// SID fields, so they keep their initial values.
		/// </summary>
		public string DomainName { get { return this._domainName; } set { this._domainName = value; } }
		public string SID { get { return this.userSID; } }
		public bool IsGroup { get { return true; } }


		public bool Authenticate(string username, string password, string domain)
		{
            // The superuser is fetched on every call, and the result is whatever its CheckPassword
            // returns.
            UserGrp suser = UserFactory.GetFactory().GetSuperUser();
            return suser.CheckPassword(username, password);
		}


		public void Bind(string objectGuid, string domainUsername, bool group)
		{}


		/// <summary>
		/// Each call builds a new empty list, so a caller changing it does not affect later calls.
		/// </summary>
		public ArrayList GetMembership()
		{
			return new ArrayList();
		}


		public ArrayList GetAllGroups()
		{
			return new ArrayList();
		}
	}
}
