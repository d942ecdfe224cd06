using System.Collections;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// A user or group of a user directory. The object access layer loads the implementation
    /// named by the settings UserGroupAssembly and UserGroupClass, binds it to an entry and reads
    /// the entry through it.
    /// </summary>
    public interface IUserGrpInfo
    {
        string Error { get; }
        bool IsBound { get; }
        string Name { get; }
        string FriendlyName { get; }
        string Description { get; }
        string EMail { get; }
        string ObjectGuid { get; }
        string DomainName { get; set; }
        string SID { get; }
        bool IsGroup { get; }

        bool Authenticate(string username, string password, string domain);
        void Bind(string objectGuid, string domainUsername, bool group);
        ArrayList GetMembership();
        ArrayList GetAllGroups();
    }
}
