// Stand-in for System.DirectoryServices.ActiveDirectory.Domain, DirectoryContext and
// ActiveDirectoryObjectNotFoundException. GetDomain finds the domain when the naming context of
// the LDAP server (see DirectoryEntry) is its name: "dc=corp,dc=local" is the domain CORP and
// corp.local.
namespace System.DirectoryServices.ActiveDirectory
{
    public enum DirectoryContextType
    {
        Domain
    }

    public class DirectoryContext
    {
        internal string Name;

        public DirectoryContext(DirectoryContextType contextType, string name)
        {
            Name = name;
        }
    }

    public class Domain
    {
        public static Domain GetDomain(DirectoryContext context)
        {
            DirectoryEntry root = new DirectoryEntry("LDAP://rootDSE");
            object naming = root.Properties["defaultNamingContext"].Value ?? root.Properties["namingContexts"][0];
            string dnsName = naming.ToString().ToLower().Replace("dc=", "").Replace(",", ".");
            if (String.Compare(context.Name, dnsName, true) != 0 && String.Compare(context.Name, dnsName.Split('.')[0], true) != 0)
                throw new ActiveDirectoryObjectNotFoundException("The domain " + context.Name + " could not be found.");
            return new Domain();
        }
    }

    public class ActiveDirectoryObjectNotFoundException : Exception
    {
        public ActiveDirectoryObjectNotFoundException(string message) : base(message)
        {
        }
    }
}
