// Stand-in for dtSearch.Engine.DataSource of the dtSearch Engine .NET API: the base class of a
// program's own document source. IndexJob reads one document from these properties after each
// GetNextDoc that returns true.
using System;

namespace dtSearch.Engine
{
    public abstract class DataSource
    {
        public string DocName { get; set; }
        public string DocDisplayName { get; set; }
        public DateTime DocModifiedDate { get; set; }
        public DateTime DocCreatedDate { get; set; }
        public string DocText { get; set; }
        public string DocFields { get; set; }
        public bool DocIsFile { get; set; }
        public byte[] DocBytes { get; set; }
        public bool HaveDocBytes { get; set; }

        public abstract bool GetNextDoc();
        public abstract bool Rewind();
    }
}
