/*
 * Indexes short text exports and page XML through a full-text layer and checks what word and page
 * searches return. Each scenario runs in a second application domain whose configuration section
 * names an index folder. Before each run, InDomain gives the domain a new database GUID in the
 * "db" slot, so scenarios that share the folder keep separate indexes, and it reads back the
 * "items" string array the scenario stores. Scenarios write their inputs with Write, index them by
 * database, type, version and file GUIDs through FullText or FullTextEngine, then search.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DORLERIA.FortisBlue.OAL.FullText;
using DORLERIA.FortisBlue.OAL.FullText.DataContracts;
using Xunit;

namespace Enterprise.Tests
{
    public class FullTextTests
    {
        /// <summary>
        /// Fixed GUIDs let the test domain build expected strings that match the scenario's,
        /// because Guid.ToString gives the same lowercase hyphenated text in both domains.
        /// </summary>
        static readonly Guid DocType = new Guid("11111111-0000-0000-0000-000000000002");
        static readonly Guid VersionA = new Guid("aaaaaaaa-0000-0000-0000-000000000001");
        static readonly Guid FileA = new Guid("aaaaaaaa-0000-0000-0000-000000000002");
        static readonly Guid VersionB = new Guid("bbbbbbbb-0000-0000-0000-000000000001");
        static readonly Guid FileB = new Guid("bbbbbbbb-0000-0000-0000-000000000002");

        // FullTextEngine takes its folder from the running program's configuration, so the tests
        // run in an application domain whose configuration names a temp folder. The domain is
        // never unloaded: Mono 6.8 crashes when Lucene.Net indexes again after a domain that used
        // it was unloaded.
        static readonly Lazy<AppDomain> domain = new Lazy<AppDomain>(() =>
        {
            string folder = TestPaths.NewFolder();
            string config = Path.Combine(folder, "fulltext.config");
            // configSections declares the custom section as an AppSettingsSection, so its add
            // entries read as key-value settings. fullTextPath puts the index in an index
            // subfolder, beside the exported files at the folder's root.
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <configSections>\n" +
                "    <section name=\"DORLERIA.Image.Processing\" type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" />\n" +
                "  </configSections>\n  <DORLERIA.Image.Processing>\n    <add key=\"fullTextPath\" value=\"" + Path.Combine(folder, "index") + "\" />\n" +
                "  </DORLERIA.Image.Processing>\n</configuration>\n");
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            AppDomain created = AppDomain.CreateDomain("FullTextTests", null, setup);
            // Write reads this slot from inside the domain.
            created.SetData("folder", folder);
            return created;
        });

        // Each test has a database of its own, and so an index of its own.
        static string[] InDomain(CrossAppDomainDelegate body)
        {
            // Set before DoCallBack, so Db inside the scenario sees the new value.
            domain.Value.SetData("db", Guid.NewGuid());
            domain.Value.DoCallBack(body);
            return (string[])domain.Value.GetData("items");
        }

        static Guid Db
        {
            get { return (Guid)AppDomain.CurrentDomain.GetData("db"); }
        }

        // Text exports are UTF-16 files, as the engine's byte offsets assume.
        static string Write(string name, string text)
        {
            string path = Path.Combine((string)AppDomain.CurrentDomain.GetData("folder"), name);
            // WriteAllText overwrites, so scenarios can reuse the names a.txt and b.txt in the
            // shared folder.
            File.WriteAllText(path, text, Encoding.Unicode);
            return path;
        }

        // One line per item found: version, file, then word@character/word offset of each hit.
        static void Search(string text)
        {
            // The request scopes the search to this run's database and the shared document type.
            FTSearchRequest request = new FTSearchRequest { DatabaseID = Db, TypeID = DocType, SearchOptions = new FTSearchOptions { SearchText = text } };
            FTSearchResult result = new FullText().SearchIndex(request);
            // Each result item becomes one string; a hit such as zebra@15/3 means character offset
            // 15 and word offset 3.
            AppDomain.CurrentDomain.SetData("items", result.Items.Select(i => i.VersionID + " " + i.PageFileID + " " +
                string.Join(",", i.Offsets.Select(o => o.Word + "@" + o.CharacterOffset + "/" + o.WordOffset))).ToArray());
        }

        static void IndexTwoDocumentsAndSearch()
        {
            FullText fullText = new FullText();
            // Two documents with different versions and files; only the second contains zebra.
            fullText.AddToFullTextIndex(Write("a.txt", "The quarterly invoice from Acme."), Db, DocType, VersionA, FileA);
            // In "Minutes of the zebra committee." zebra starts at character 15, after "Minutes of
            // the ", and is word 3 counting from 0, which gives the expected zebra@15/3.
            fullText.AddToFullTextIndex(Write("b.txt", "Minutes of the zebra committee."), Db, DocType, VersionB, FileB);
            Search("zebra");
        }

        [Fact]
        public void FindsTheDocumentThatHasTheWordWithItsOffset()
        {
            Assert.Equal(new[] { VersionB + " " + FileB + " zebra@15/3" }, InDomain(IndexTwoDocumentsAndSearch));
        }

        static void IndexTwoDocumentsWithOneEngineAndSearch()
        {
            // One engine bound to this database and type indexes both files in turn.
            FullTextEngine engine = new FullTextEngine(Db, DocType);
            engine.AddFullTextIndex(VersionA, FileA, Write("a.txt", "The quarterly invoice from Acme."));
            engine.AddFullTextIndex(VersionB, FileB, Write("b.txt", "Minutes of the zebra committee."));
            // invoice is in the first document, at character 14 after "The quarterly " and at word
            // 2 counting from 0.
            Search("invoice");
        }

        // The engine that made the index for the first document adds the second to it.
        [Fact]
        public void OneEngineKeepsTheFirstDocumentWhenItIndexesASecond()
        {
            Assert.Equal(new[] { VersionA + " " + FileA + " invoice@14/2" }, InDomain(IndexTwoDocumentsWithOneEngineAndSearch));
        }

        static void IndexThenRemoveAndSearch()
        {
            FullText fullText = new FullText();
            string file = Write("a.txt", "The quarterly invoice from Acme.");
            fullText.AddToFullTextIndex(file, Db, DocType, VersionA, FileA);
            // Removal takes the same file, database, type, version and file GUIDs as the add.
            fullText.RemoveFullTextIndex(file, Db, DocType, VersionA, FileA);
            Search("invoice");
        }

        [Fact]
        public void RemovedDocumentIsNoLongerFound()
        {
            Assert.Empty(InDomain(IndexThenRemoveAndSearch));
        }

        static void IndexDocumentAndPagesAndSearch()
        {
            FullText fullText = new FullText();
            fullText.AddToFullTextIndex(Write("b.txt", "Minutes of the zebra committee."), Db, DocType, VersionB, FileB);
            // The page XML for the same version and file adds page entries, yet the document
            // search still gives one item with the text offsets.
            fullText.AddToFullTextPageIndex(Write("b.xml", "<page ordinal=\"1\">Minutes of the zebra committee.</page>"), Db, DocType, VersionB, FileB);
            Search("zebra");
        }

        [Fact]
        public void DocumentSearchLeavesOutPageEntries()
        {
            Assert.Equal(new[] { VersionB + " " + FileB + " zebra@15/3" }, InDomain(IndexDocumentAndPagesAndSearch));
        }

        // Of one version's three files, the first two have page entries; each file's hits take the
        // page numbers of its own page entry, and hits of a file without one stay at page 0.
        static void IndexFilesWithAndWithoutPagesAndSearchPages()
        {
            FullText fullText = new FullText();
            // fileC gets no page XML, so its hit has no page entry to take a number from.
            Guid fileC = new Guid("cccccccc-0000-0000-0000-000000000002");
            fullText.AddToFullTextIndex(Write("a.txt", "Minutes of the meeting held on Monday. zebra committee."), Db, DocType, VersionA, FileA);
            fullText.AddToFullTextPageIndex(Write("a.xml", "<page ordinal=\"1\">Minutes of the meeting held on Monday.</page><page ordinal=\"2\">zebra committee.</page>"), Db, DocType, VersionA, FileA);
            fullText.AddToFullTextIndex(Write("b.txt", "Cover. Index. A zebra at the zoo."), Db, DocType, VersionA, FileB);
            fullText.AddToFullTextPageIndex(Write("b.xml", "<page ordinal=\"1\">Cover.</page><page ordinal=\"2\">Index.</page><page ordinal=\"3\">A zebra at the zoo.</page>"), Db, DocType, VersionA, FileB);
            fullText.AddToFullTextIndex(Write("c.txt", "A zebra crossing."), Db, DocType, VersionA, fileC);
            FTSearchRequest request = new FTSearchRequest { DatabaseID = Db, TypeID = DocType, SearchOptions = new FTSearchOptions { SearchText = "zebra" } };
            // The page search is limited to VersionA; the order of the result's items is not
            // relied on, because the strings are sorted.
            FTSearchResult result = fullText.SearchPageIndex(request, VersionA);
            // Sorting by text orders the items by their file GUIDs, aaaaaaaa, bbbbbbbb and then
            // cccccccc, matching the expected array.
            AppDomain.CurrentDomain.SetData("items", result.Items.Select(i => i.PageFileID + " " +
                string.Join(",", i.Offsets.Select(o => o.Word + "@page" + o.PageOffset))).OrderBy(i => i).ToArray());
        }

        [Fact]
        public void PageSearchGivesEachFileTheHitPagesOfItsOwnPageEntry()
        {
            // zebra is on page 2 of file A's XML and on page 3 of file B's; fileC's hit stays at
            // page 0.
            Assert.Equal(new[] { FileA + " zebra@page2", FileB + " zebra@page3", "cccccccc-0000-0000-0000-000000000002 zebra@page0" },
                InDomain(IndexFilesWithAndWithoutPagesAndSearchPages));
        }

        // The page search's items keep the name of the file that each was indexed from.
        static void IndexPagesAndSearchPagesForItemNames()
        {
            FullText fullText = new FullText();
            fullText.AddToFullTextIndex(Write("a.txt", "Minutes of the zebra committee."), Db, DocType, VersionA, FileA);
            fullText.AddToFullTextPageIndex(Write("a.xml", "<page ordinal=\"1\">Minutes of the zebra committee.</page>"), Db, DocType, VersionA, FileA);
            FTSearchRequest request = new FTSearchRequest { DatabaseID = Db, TypeID = DocType, SearchOptions = new FTSearchOptions { SearchText = "zebra" } };
            FTSearchResult result = fullText.SearchPageIndex(request, VersionA);
            // IndexItemName holds the indexed file's path; GetFileName drops the temp folder, so
            // the expected name is just a.txt.
            AppDomain.CurrentDomain.SetData("items", result.Items.Select(i => i.PageFileID + " " + Path.GetFileName(i.IndexItemName)).ToArray());
        }

        [Fact]
        public void PageSearchKeepsTheItemName()
        {
            Assert.Equal(new[] { FileA + " a.txt" }, InDomain(IndexPagesAndSearchPagesForItemNames));
        }
    }
}
