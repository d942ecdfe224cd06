using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// SearchFolderID stays Guid.Empty until set, and unset arrays stay null rather than empty.
    /// </summary>
    [Serializable]
    public class QueryType
    {
        public ProcessAction[] Actions { get; set; }
        public CriteriaField[] CriteriaFields { get; set; }
        public Guid DatabaseID { get; set; }
        public FTSearchOptions FTOptions { get; set; }
        public Guid SearchFolderID { get; set; }
        public bool SearchSubFolders { get; set; }
        public SelectField[] SelectFields { get; set; }
        public SortField[] SortFields { get; set; }
        public SystemFieldColumn[] SystemFieldsOrder { get; set; }
        public Guid TypeID { get; set; }
    }
}
