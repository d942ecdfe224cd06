// Part of the stand-in for the dtSearch Engine .NET API: what IndexJob and SearchJob share. Text
// is split into words by Lucene.Net's StandardTokenizer and lower-cased; a second field holds the
// Porter stems for stemming searches. A document's bytes are read as text by their byte-order
// mark (UTF-8 without one).
using System.IO;
using System.Text;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Analysis.En;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Util;

namespace dtSearch.Engine
{
    internal static class Engine
    {
        internal const LuceneVersion Version = LuceneVersion.LUCENE_48;
        internal const string TextField = "text";
        internal const string StemField = "stem";

        internal static readonly Analyzer Analyzer = Analyzer.NewAnonymous((field, reader) =>
        {
            Tokenizer source = new StandardTokenizer(Version, reader);
            TokenStream result = new LowerCaseFilter(Version, source);
            if (field == StemField)
                result = new PorterStemFilter(result);
            return new TokenStreamComponents(source, result);
        }, Analyzer.PER_FIELD_REUSE_STRATEGY);

        internal static string Decode(byte[] bytes)
        {
            Encoding encoding;
            int preamble;
            return Decode(bytes, out encoding, out preamble);
        }

        internal static string Decode(byte[] bytes, out Encoding encoding, out int preamble)
        {
            using (StreamReader reader = new StreamReader(new MemoryStream(bytes), new UTF8Encoding(false), true))
            {
                string text = reader.ReadToEnd();
                encoding = reader.CurrentEncoding;
                byte[] bom = encoding.GetPreamble();
                preamble = bom.Length;
                for (int i = 0; i < bom.Length; i++)
                {
                    if (i >= bytes.Length || bytes[i] != bom[i])
                    {
                        preamble = 0;
                        break;
                    }
                }
                return text;
            }
        }
    }
}
