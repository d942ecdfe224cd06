// Stand-in for System.DirectoryServices.DirectorySearcher and SearchResult: a subtree search under
// the search root, on the root's connection (and so with its credentials).
using System.Collections.Specialized;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
    public class DirectorySearcher
    {
        private DirectoryEntry searchRoot;
        private StringCollection propertiesToLoad = new StringCollection();

        public DirectorySearcher(DirectoryEntry searchRoot)
        {
            this.searchRoot = searchRoot;
            Filter = "(objectClass=*)";
        }

        public string Filter { get; set; }

        public StringCollection PropertiesToLoad
        {
            get { return propertiesToLoad; }
        }

        public SearchResult FindOne()
        {
            string[] attrs = new string[propertiesToLoad.Count];
            propertiesToLoad.CopyTo(attrs, 0);
            LdapSearchResults results = searchRoot.Connection.Search(searchRoot.DN, LdapConnection.SCOPE_SUB, Filter, attrs, false);
            if (!results.hasMore())
                return null;
            // The attributes read by the search are dropped here: unlike the real SearchResult,
            // this one has no Properties.
            return new SearchResult(searchRoot.PathOf(results.next().DN));
        }
    }

    public class SearchResult
    {
        private string path;

        internal SearchResult(string path)
        {
            this.path = path;
        }

        public string Path
        {
            get { return path; }
        }
    }
}
