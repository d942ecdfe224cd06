// Stand-in for System.DirectoryServices.DirectoryEntry of the .NET Framework's Active Directory
// (ADSI) client. Mono's own System.DirectoryServices throws NotImplementedException for
// NativeObject, NativeGuid, Invoke and DirectoryEntry(object); this one speaks LDAP to any LDAP
// server through Mono's Novell.Directory.Ldap. Paths are "LDAP://[host:port/]dn",
// "LDAP://rootDSE" and "LDAP://<GUID=hex>"; a path without a server goes to the one in LDAPURI
// (OpenLDAP's variable; ldap://127.0.0.1:389 when unset). A user name given as DOMAIN\name is
// found by its sAMAccountName and bound with its DN, as Active Directory does. NativeGuid is the
// entry's entryUUID as 32 hex digits. Invoke("Groups") lists the groups whose member attribute
// holds the entry, Invoke("Members") the entries in its own member attribute. Attributes of the
// Octet String syntax come back as byte[], the others as strings; distinguishedName holds the
// entry's DN, as in Active Directory.
using System.Collections;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
    public class DirectoryEntry
    {
        private const string OctetString = "1.3.6.1.4.1.1466.115.121.1.40";
        private string path;
        private string username;
        private string password;
        private string host;
        private int port;
        private string dn;
        private LdapConnection conn;
        private PropertyCollection properties;

        public DirectoryEntry(string path) : this(path, null, null)
        {
        }

        public DirectoryEntry(string path, string username, string password)
        {
            this.path = path;
            this.username = username;
            this.password = password;
        }

        /// <summary>
        /// Here the object must be a DirectoryEntry, like the items Invoke gives back; in the .NET
        /// Framework it is an ADSI COM object.
        /// </summary>
        public DirectoryEntry(object adsObject)
        {
            DirectoryEntry entry = (DirectoryEntry)adsObject;
            path = entry.path;
            username = entry.username;
            password = entry.password;
        }

        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// Gives the LdapConnection, not the ADSI COM object the .NET Framework gives.
        /// </summary>
        public object NativeObject
        {
            get { return Connection; }
        }

        public PropertyCollection Properties
        {
            get
            {
                if (properties == null)
                {
                    properties = new PropertyCollection();
                    LdapSchema schema = Connection.FetchSchema(Connection.GetSchemaDN());
                    LdapSearchResults results = Connection.Search(DN, LdapConnection.SCOPE_BASE, "(objectClass=*)", new string[] { "*", "+" }, false);
                    LdapEntry entry = results.next();
                    foreach (LdapAttribute attribute in entry.getAttributeSet())
                    {
                        LdapAttributeSchema attributeSchema = schema.getAttributeSchema(attribute.Name);
                        PropertyValueCollection values = properties[attribute.Name];
                        if (attributeSchema != null && attributeSchema.SyntaxString == OctetString)
                        {
                            foreach (sbyte[] value in attribute.ByteValueArray)
                                values.Add((byte[])(Array)value);
                        }
                        else
                        {
                            values.AddRange(attribute.StringValueArray);
                        }
                    }
                    if (properties["distinguishedName"].Value == null)
                        properties["distinguishedName"].Add(entry.DN);
                }
                return properties;
            }
        }

        public string SchemaClassName
        {
            get { return (string)Properties["structuralObjectClass"].Value; }
        }

        public string NativeGuid
        {
            get { return ((string)Properties["entryUUID"].Value).Replace("-", ""); }
        }

        /// <summary>
        /// Only Groups and Members are handled; other names throw NotSupportedException instead of
        /// going to ADSI, and the result is an ArrayList of DirectoryEntry.
        /// </summary>
        public object Invoke(string methodName, params object[] args)
        {
            ArrayList entries = new ArrayList();
            if (methodName == "Groups")
            {
                LdapSearchResults results = Connection.Search(NamingContext(), LdapConnection.SCOPE_SUB, "(member=" + Escape(DN) + ")", new string[] { "1.1" }, false);
                while (results.hasMore())
                    entries.Add(new DirectoryEntry(PathOf(results.next().DN), username, password));
            }
            else if (methodName == "Members")
            {
                foreach (string member in Properties["member"])
                    entries.Add(new DirectoryEntry(PathOf(member), username, password));
            }
            else
            {
                throw new NotSupportedException(methodName);
            }
            return entries;
        }

        internal string DN
        {
            get
            {
                LdapConnection c = Connection;
                return dn;
            }
        }

        internal LdapConnection Connection
        {
            get
            {
                if (conn == null)
                {
                    string rest = path.Substring("LDAP://".Length);
                    string uri = (Environment.GetEnvironmentVariable("LDAPURI") ?? "ldap://127.0.0.1:389").Split(' ')[0];
                    string server = uri.Substring(uri.IndexOf("//") + 2).TrimEnd('/');
                    int slash = rest.IndexOf('/');
                    if (slash != -1 && rest.Substring(0, slash).IndexOf('=') == -1 && !rest.StartsWith("<"))
                    {
                        server = rest.Substring(0, slash);
                        rest = rest.Substring(slash + 1);
                    }
                    int colon = server.LastIndexOf(':');
                    host = colon == -1 ? server : server.Substring(0, colon);
                    port = colon == -1 ? 389 : int.Parse(server.Substring(colon + 1));
                    LdapConnection c = new LdapConnection();
                    c.Connect(host, port);
                    conn = c;
                    if (String.Compare(rest, "rootDSE", true) == 0)
                        dn = "";
                    else if (rest.StartsWith("<GUID="))
                    {
                        string guid = new Guid(rest.Substring(6, rest.Length - 7)).ToString();
                        dn = FindDN("(entryUUID=" + guid + ")");
                    }
                    else
                        dn = rest;
                    string bindDN = username;
                    if (username != null && username.IndexOf('\\') != -1)
                        bindDN = FindDN("(sAMAccountName=" + Escape(username.Substring(username.IndexOf('\\') + 1)) + ")") ?? username;
                    c.Bind(bindDN, password);
                }
                return conn;
            }
        }

        internal string PathOf(string entryDN)
        {
            return "LDAP://" + host + ":" + port + "/" + entryDN;
        }

        private string NamingContext()
        {
            LdapEntry root = conn.Read("", new string[] { "defaultNamingContext", "namingContexts" });
            LdapAttribute context = root.getAttribute("defaultNamingContext") ?? root.getAttribute("namingContexts");
            return context.StringValue;
        }

        private string FindDN(string filter)
        {
            LdapSearchResults results = conn.Search(NamingContext(), LdapConnection.SCOPE_SUB, filter, new string[] { "1.1" }, false);
            return results.hasMore() ? results.next().DN : null;
        }

        internal static string Escape(string value)
        {
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }
    }
}
