// Stand-in for dtSearch.Engine.SearchJob, SearchFlags, SearchResults and SearchResultsItem of the
// dtSearch Engine .NET API, searching the Lucene.Net indexes that IndexJob writes. The request is
// read by Lucene's classic query parser with AND between words (and/or/not in any case); words side
// by side without a connector are a phrase, as dtSearch reads them, and only the phrase's matches
// are hits.
// dtsSearchFuzzy matches words within Fuzziness edits (Lucene allows at most 2), dtsSearchStemming
// searches the stems. Phonic and synonym searching have no data here (no phonetic package, no
// WordNet), so those flags search the words as written. Each hit is reported as dtSearch does:
// HitDetails entries term="" word="" count="" hits="<word offsets> ", and GetHitByteOffsets
// "wordOffset byteOffset page paragraph;" per hit, the last first, where the byte offset is the
// hit's offset in the indexed bytes, the page counts form feeds and the paragraph line breaks
// before the hit.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Text.RegularExpressions;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.TokenAttributes;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Search.Spans;
using Lucene.Net.Store;

namespace dtSearch.Engine
{
    [System.Flags]
    public enum SearchFlags
    {
        dtsSearchFuzzy = 0x0001,
        dtsSearchPhonic = 0x0002,
        dtsSearchStemming = 0x0004,
        dtsSearchSynonyms = 0x0008,
        dtsSearchWordNetSynonyms = 0x0010,
        dtsSearchWordNetRelated = 0x0020,
        dtsSearchDelayDocInfo = 0x0040,
        dtsSearchReturnAdditionalHitInfo = 0x0080,
        dtsSearchReturnOffsetsOnly = 0x0100
    }

    public class SearchJob : IDisposable
    {
        private SearchResults results = new SearchResults();

        public string Request { get; set; }
        public int Fuzziness { get; set; }
        public SearchFlags SearchFlags { get; set; }
        public StringCollection IndexesToSearch { get; set; }

        public SearchResults Results
        {
            get { return results; }
        }

        public bool Execute()
        {
            string field = (SearchFlags & SearchFlags.dtsSearchStemming) != 0 ? Engine.StemField : Engine.TextField;
            int edits = (SearchFlags & SearchFlags.dtsSearchFuzzy) != 0 ? Math.Min(Math.Max(Fuzziness, 0), 2) : -1;
            string request = Regex.Replace(Request ?? "", @"\b(and|or|not)\b", m => m.Value.ToUpperInvariant(), RegexOptions.IgnoreCase);
            const string word = @"(?!(?:AND|OR|NOT)(?!\S))\w[\w'.-]*";
            request = Regex.Replace(request, "\"[^\"]*\"|(?<![^\\s(])" + word + @"(?:\s+" + word + @")+(?![^\s)])", m => m.Value.StartsWith("\"") ? m.Value : "\"" + m.Value + "\"");
            foreach (string path in IndexesToSearch)
            {
                using (FSDirectory dir = FSDirectory.Open(path))
                {
                    if (!DirectoryReader.IndexExists(dir))
                        continue;
                    using (DirectoryReader reader = DirectoryReader.Open(dir))
                    {
                        IndexSearcher searcher = new IndexSearcher(reader);
                        RequestParser parser = new RequestParser(field, edits);
                        Query query = searcher.Rewrite(parser.Parse(request));
                        ISet<Term> terms = new HashSet<Term>();
                        List<SpanQuery> phrases = new List<SpanQuery>();
                        Split(query, terms, phrases);
                        TopDocs top = searcher.Search(query, Math.Max(reader.MaxDoc, 1));
                        foreach (ScoreDoc sd in top.ScoreDocs)
                        {
                            results.Add(MakeItem(searcher.Doc(sd.Doc), field, terms, PhrasePositions(reader, sd.Doc, phrases)));
                        }
                    }
                }
            }
            return true;
        }

        // The terms of words that are hits wherever they stand, and the phrases whose words are hits
        // only where the whole phrase stands.
        private static void Split(Query query, ISet<Term> terms, List<SpanQuery> phrases)
        {
            BooleanQuery boolean = query as BooleanQuery;
            if (boolean != null)
            {
                foreach (BooleanClause clause in boolean.Clauses)
                {
                    if (!clause.IsProhibited)
                        Split(clause.Query, terms, phrases);
                }
            }
            else if (query is SpanQuery)
                phrases.Add((SpanQuery)query);
            else
                query.ExtractTerms(terms);
        }

        // The word positions of the phrases' matches in the document.
        private static ISet<int> PhrasePositions(IndexReader reader, int doc, List<SpanQuery> phrases)
        {
            ISet<int> positions = new HashSet<int>();
            AtomicReaderContext leaf = reader.Leaves[ReaderUtil.SubIndex(doc, reader.Leaves)];
            foreach (SpanQuery phrase in phrases)
            {
                Spans spans = phrase.GetSpans(leaf, null, new Dictionary<Term, TermContext>());
                bool more = spans.SkipTo(doc - leaf.DocBase);
                while (more && spans.Doc == doc - leaf.DocBase)
                {
                    for (int p = spans.Start; p < spans.End; p++)
                        positions.Add(p);
                    more = spans.Next();
                }
            }
            return positions;
        }

        private static SearchResultsItem MakeItem(Document doc, string field, ISet<Term> terms, ISet<int> phrasePositions)
        {
            Encoding encoding;
            int preamble;
            string text = Engine.Decode(doc.GetBinaryValue("bytes").Bytes, out encoding, out preamble);
            SearchResultsItem item = new SearchResultsItem();
            item.Filename = doc.Get("name");
            item.DisplayName = doc.Get("display");
            StringBuilder offsets = new StringBuilder();
            List<string> words = new List<string>();
            Dictionary<string, string> wordTerms = new Dictionary<string, string>();
            Dictionary<string, StringBuilder> wordHits = new Dictionary<string, StringBuilder>();
            Dictionary<string, int> wordCounts = new Dictionary<string, int>();
            using (TokenStream ts = Engine.Analyzer.GetTokenStream(field, text))
            {
                ICharTermAttribute termAtt = ts.AddAttribute<ICharTermAttribute>();
                IOffsetAttribute offsetAtt = ts.AddAttribute<IOffsetAttribute>();
                IPositionIncrementAttribute posAtt = ts.AddAttribute<IPositionIncrementAttribute>();
                ts.Reset();
                int position = -1;
                while (ts.IncrementToken())
                {
                    position += posAtt.PositionIncrement;
                    string term = termAtt.ToString();
                    if (!terms.Contains(new Term(field, term)) && !phrasePositions.Contains(position))
                        continue;
                    int start = offsetAtt.StartOffset;
                    string word = text.Substring(start, offsetAtt.EndOffset - start).ToLowerInvariant();
                    if (!wordHits.ContainsKey(word))
                    {
                        words.Add(word);
                        wordTerms[word] = term;
                        wordHits[word] = new StringBuilder();
                        wordCounts[word] = 0;
                    }
                    wordHits[word].Append(position).Append(' ');
                    wordCounts[word]++;
                    item.HitCount++;
                    string before = text.Substring(0, start);
                    offsets.Insert(0, position + " " + (preamble + encoding.GetByteCount(before)) + " " + Count(before, '\f') + " " + Count(before, '\n') + ";");
                }
                ts.End();
            }
            item.HitDetails = new string[words.Count];
            for (int i = 0; i < words.Count; i++)
            {
                string w = words[i];
                item.HitDetails[i] = "term=\"" + wordTerms[w] + "\" word=\"" + w + "\" count=\"" + wordCounts[w] + "\" hits=\"" + wordHits[w] + "\"";
            }
            item.ByteOffsets = offsets.ToString();
            return item;
        }

        private static int Count(string text, char c)
        {
            int n = 0;
            foreach (char ch in text)
            {
                if (ch == c)
                    n++;
            }
            return n;
        }

        public void Dispose()
        {
        }

        private class RequestParser : QueryParser
        {
            private int edits;

            public RequestParser(string field, int edits) : base(Engine.Version, field, Engine.Analyzer)
            {
                this.edits = edits;
                DefaultOperator = Operator.AND;
                MultiTermRewriteMethod = MultiTermQuery.SCORING_BOOLEAN_QUERY_REWRITE;
            }

            protected override Query NewTermQuery(Term term)
            {
                return edits >= 0 ? new FuzzyQuery(term, edits) : base.NewTermQuery(term);
            }

            // A phrase is searched as spans, so that its matches can be told apart, each word fuzzy
            // as NewTermQuery makes it.
            protected override Query GetFieldQuery(string field, string queryText, bool quoted)
            {
                Query query = base.GetFieldQuery(field, queryText, quoted);
                PhraseQuery phrase = query as PhraseQuery;
                if (phrase == null)
                    return query;
                Term[] words = phrase.GetTerms();
                SpanQuery[] clauses = new SpanQuery[words.Length];
                for (int i = 0; i < words.Length; i++)
                    clauses[i] = edits >= 0 ? (SpanQuery)new SpanMultiTermQueryWrapper<FuzzyQuery>(new FuzzyQuery(words[i], edits)) : new SpanTermQuery(words[i]);
                return new SpanNearQuery(clauses, 0, true);
            }
        }
    }

    public class SearchResults : IDisposable
    {
        private List<SearchResultsItem> items = new List<SearchResultsItem>();
        private SearchResultsItem current;

        public int Count
        {
            get { return items.Count; }
        }

        public SearchResultsItem CurrentItem
        {
            get { return current; }
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws here from the list, while dtSearch answers it with
        /// false.
        /// </summary>
        public bool GetNthDoc(int i)
        {
            current = items[i];
            return true;
        }

        public string GetHitByteOffsets()
        {
            return current.ByteOffsets;
        }

        internal void Add(SearchResultsItem item)
        {
            items.Add(item);
        }

        public void Dispose()
        {
        }
    }

    public class SearchResultsItem
    {
        public string DisplayName { get; internal set; }
        public string Filename { get; internal set; }
        public int HitCount { get; internal set; }
        public string[] HitDetails { get; internal set; }
        internal string ByteOffsets { get; set; }
    }
}
