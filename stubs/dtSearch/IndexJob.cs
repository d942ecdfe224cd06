// Stand-in for dtSearch.Engine.IndexJob and JobErrorInfo of the dtSearch Engine .NET API. The
// index is a Lucene.Net index in IndexPath; index_a.ix, the file by which callers tell that an
// index exists, is written beside it. A document is known by its DocName: adding it again
// replaces the entry.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;

namespace dtSearch.Engine
{
    public class IndexJob : IDisposable
    {
        private JobErrorInfo errors = new JobErrorInfo();

        public string IndexPath { get; set; }
        public bool ActionCreate { get; set; }
        public bool ActionAdd { get; set; }
        public StringCollection StoredFields { get; set; }
        public DataSource DataSourceToIndex { get; set; }

        public JobErrorInfo Errors
        {
            get { return errors; }
        }

        public bool Execute()
        {
            try
            {
                IndexWriterConfig config = new IndexWriterConfig(Engine.Version, Engine.Analyzer);
                config.OpenMode = ActionCreate ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND;
                using (FSDirectory dir = FSDirectory.Open(IndexPath))
                using (IndexWriter writer = new IndexWriter(dir, config))
                {
                    if (ActionAdd && DataSourceToIndex != null)
                    {
                        DataSourceToIndex.Rewind();
                        while (DataSourceToIndex.GetNextDoc())
                        {
                            writer.UpdateDocument(new Term("name", DataSourceToIndex.DocName), MakeDocument(DataSourceToIndex));
                        }
                    }
                    writer.Commit();
                }
                File.WriteAllText(Path.Combine(IndexPath, "index_a.ix"), "");
                return true;
            }
            catch (Exception ex)
            {
                errors.Add(ex.Message);
                return false;
            }
        }

        private static Document MakeDocument(DataSource source)
        {
            byte[] bytes;
            if (source.HaveDocBytes && source.DocBytes != null)
                bytes = source.DocBytes;
            else if (source.DocIsFile && File.Exists(source.DocName))
                bytes = File.ReadAllBytes(source.DocName);
            else
                bytes = Encoding.UTF8.GetBytes(source.DocText ?? "");
            string text = Engine.Decode(bytes);
            Document doc = new Document();
            doc.Add(new StringField("name", source.DocName ?? "", Field.Store.YES));
            doc.Add(new StoredField("display", source.DocDisplayName ?? ""));
            doc.Add(new StoredField("bytes", bytes));
            doc.Add(new TextField(Engine.TextField, text, Field.Store.NO));
            doc.Add(new TextField(Engine.StemField, text, Field.Store.NO));
            return doc;
        }

        public void Dispose()
        {
        }
    }

    public class JobErrorInfo
    {
        private List<string> messages = new List<string>();

        public int Count
        {
            get { return messages.Count; }
        }

        public string Message(int i)
        {
            return messages[i];
        }

        internal void Add(string message)
        {
            messages.Add(message);
        }
    }
}
