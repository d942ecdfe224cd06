/*
 * Hosts the client web site in an ASP.NET application domain of its own, built from copies of its
 * markup and configuration, and drives its pages with in-memory requests beside direct calls to
 * the services. ClientSiteFixture copies the site into the run folder of an OwnDatabase, rewrites
 * the service addresses and paths in each web.config, links bin/ and the rendition cache, then
 * creates a ClientSiteHost inside the new domain. Each Get or Post crosses into that domain, where
 * a ClientRequest feeds the page and gathers status, headers and body into a ClientAnswer that is
 * copied back by value. The tests seed an Invoice type with SQL, store documents through the
 * DocumentService, and check pages, exports, turned images and output files; the helpers nest
 * (WithStoredDocument in WithInvoiceFolder in WithInvoiceType), so cleanup runs innermost last.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using DORLERIA.FortisBlue.ServiceModel;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// The /FortisBlueClient site (035) in an ASP.NET application domain of its own, its markup,
    /// Global.asax and web.config copied with the run folder and the service addresses put in,
    /// its bin/ the test's output. Its services: those of a document database of its own
    /// (OwnDatabase), whose administrator's session begins behind the licence check.
    /// </summary>
    public class ClientSiteFixture : IDisposable
    {
        /// <summary>
        /// Built by the field initializer, before the constructor body, which reads its Address and
        /// Folder.
        /// </summary>
        public readonly OwnDatabase Services = new OwnDatabase();
        public readonly string Address;
        public readonly string AdminAddress;
        public readonly string Site;
        readonly ClientSiteHost host;

        public ClientSiteFixture()
        {
            Address = Services.Address + "DocumentService.svc";
            AdminAddress = Services.Address + "AdministrationService.svc";
            string source = Path.Combine(TestDatabase.SourceRoot(), "035_UserClient");
            Site = Path.Combine(Services.Folder, "client");
            // The pattern picks up the site's markup files, Global.asax among them, in every
            // subfolder; everything else reaches the site through the bin/ link.
            foreach (string file in Directory.GetFiles(source, "*.as?x", SearchOption.AllDirectories))
            {
                // Dropping the source folder and its separator gives the path inside the site,
                // e.g. .../035_UserClient/UserClient/DocumentViewer.aspx gives
                // UserClient/DocumentViewer.aspx.
                string relative = file.Substring(source.Length + 1);
                // Source and build folders are skipped; a copied bin/ folder would also make the
                // later ln place its link inside that folder instead of becoming bin itself.
                if (relative.StartsWith("src/") || relative.StartsWith("bin/") || relative.StartsWith("obj/"))
                    continue;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Site, relative)));
                File.Copy(file, Path.Combine(Site, relative));
            }
            // Only the exact text of the local addresses and of /tmp/fortis-run is replaced, so
            // the site calls this fixture's services and uses its run folder; any other address in
            // the file stays as written.
            File.WriteAllText(Path.Combine(Site, "web.config"), File.ReadAllText(Path.Combine(source, "web.config"))
                .Replace("http://127.0.0.1:8080/FortisBlueServices/DocumentService.svc", Address)
                .Replace("http://127.0.0.1:8080/FortisBlueServices/AdministrationService.svc", AdminAddress)
                .Replace("/tmp/fortis-run", Services.Folder));
            // bin/ becomes a link to the test output, so the site loads the assemblies the tests
            // were built with; waiting for ln makes sure the link exists before the host is
            // created.
            Process.Start("ln", "-s \"" + AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "\" \"" + Path.Combine(Site, "bin") + "\"").WaitForExit();
            // the run folder's layout (run/services.sh): the site's web.config beside the client's folder,
            // the rendition cache also under SelbeLix/
            Directory.CreateDirectory(Path.Combine(Services.Folder, "FortisBlueServices"));
            // The services' web.config is copied with only the run folder path replaced.
            File.WriteAllText(Path.Combine(Services.Folder, "FortisBlueServices", "web.config"), File.ReadAllText(Path.Combine(TestDatabase.SourceRoot(), "033_FortisBlueServices", "web.config"))
                .Replace("/tmp/fortis-run", Services.Folder));
            Directory.CreateDirectory(Path.Combine(Site, "RenditionCache"));
            // The relative target resolves from SelbeLix/ to the site's RenditionCache, so both
            // paths show the same files; CachedPage writes through the first, the pages may read
            // through either.
            Process.Start("ln", "-s ../RenditionCache \"" + Path.Combine(Site, "SelbeLix", "RenditionCache") + "\"").WaitForExit();
            // A new application domain is made with the virtual path /FortisBlueClient on the site
            // folder, and ClientSiteHost is created in it; its assembly is found through the bin/
            // link made above, and the test gets a proxy to it.
            host = (ClientSiteHost)ApplicationHost.CreateApplicationHost(typeof(ClientSiteHost), "/FortisBlueClient", Site);
        }

        /// <summary>The page's answer: status, then the body as text.</summary>
        public ClientAnswer Get(string page, string query)
        {
            // A null body makes ClientRequest send a GET.
            return host.Process(page, query, null, null);
        }

        public ClientAnswer Post(string page, string query, string form)
        {
            // The form is sent UTF-8 encoded as a urlencoded POST.
            return host.Process(page, query, Encoding.UTF8.GetBytes(form), "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// For bodies built by the caller, such as multipart uploads, with their own content type.
        /// </summary>
        public ClientAnswer Post(string page, string query, byte[] body, string contentType)
        {
            return host.Process(page, query, body, contentType);
        }

        /// <summary>The query string of a request of the signed-in session.</summary>
        public string Session()
        {
            // User name and product are URL-encoded; the token and the loopback address go in as
            // they are.
            return "userName=" + HttpUtility.UrlEncode(Services.UserName) + "&authToken=" + Services.Token + "&ipaddress=127.0.0.1&productID=" + HttpUtility.UrlEncode("Base Client");
        }

        public void Dispose()
        {
            // Disposing the services ends the fixture's database and service run.
            Services.Dispose();
        }
    }

    /// <summary>
    /// Serializable, so the answer returned by ClientSiteHost.Process is copied out of the site's
    /// domain rather than passed as a proxy.
    /// </summary>
    [Serializable]
    public class ClientAnswer
    {
        public int Status;
        public byte[] Body;
        /// <summary>
        /// Keyed by header name: a header sent twice keeps its last value.
        /// </summary>
        public Dictionary<string, string> Headers = new Dictionary<string, string>();

        /// <summary>
        /// Process always sets Body, so Text can be read on every answer it returns.
        /// </summary>
        public string Text { get { return Encoding.UTF8.GetString(Body); } }
    }

    /// <summary>Runs requests through ASP.NET in the site's application domain.</summary>
    public class ClientSiteHost : MarshalByRefObject
    {
        /// <summary>
        /// Runs inside the site's domain; each call builds a fresh request, so nothing carries over
        /// between pages but what the site itself keeps.
        /// </summary>
        public ClientAnswer Process(string page, string query, byte[] body, string contentType)
        {
            ClientRequest request = new ClientRequest(page, query, body, contentType);
            // ASP.NET may finish a request on another thread after this returns, so the body is
            // only complete once EndOfRequest signals Done.
            HttpRuntime.ProcessRequest(request);
            // Waits up to five minutes; the body then holds whatever the page has written by that
            // time.
            request.Done.WaitOne(TimeSpan.FromMinutes(5));
            request.Answer.Body = request.Output.ToArray();
            return request.Answer;
        }

        public override object InitializeLifetimeService()
        {
            // A null lease means the remoting proxy held by the fixture never expires, however
            // long the tests run between requests.
            return null;
        }
    }

    /// <summary>
    /// Takes a request body and headers, and catches status, headers and output in memory, where
    /// the base class would only write to a TextWriter.
    /// </summary>
    class ClientRequest : SimpleWorkerRequest
    {
        /// <summary>
        /// Status stays 200 unless SendStatus reports another.
        /// </summary>
        public readonly ClientAnswer Answer = new ClientAnswer { Status = 200 };
        public readonly MemoryStream Output = new MemoryStream();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        readonly string page;
        readonly byte[] body;
        readonly string contentType;

        /// <summary>
        /// The base class's writer is unused, since every way of sending output is overridden to
        /// write to Output.
        /// </summary>
        public ClientRequest(string page, string query, byte[] body, string contentType) : base(page, query, TextWriter.Null)
        {
            this.page = page;
            this.body = body;
            this.contentType = contentType;
        }

        // pages in the site's folders: SimpleWorkerRequest would read the part after the first '/' as path info
        public override string GetUriPath() { return HttpRuntime.AppDomainAppVirtualPath + "/" + page; }
        /// <summary>
        /// The whole page path is the file path, e.g. page AdminClient/Export.aspx gives
        /// /FortisBlueClient/AdminClient/Export.aspx, with no path info left over.
        /// </summary>
        public override string GetFilePath() { return GetUriPath(); }
        public override string GetPathInfo() { return ""; }
        /// <summary>
        /// The physical file under the site folder, which ASP.NET compiles and runs.
        /// </summary>
        public override string GetFilePathTranslated() { return Path.Combine(HttpRuntime.AppDomainAppPath, page); }
        /// <summary>
        /// Any body, even an empty array, makes the request a POST.
        /// </summary>
        public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }
        public override string GetKnownRequestHeader(int index)
        {
            // Content type and length come from the body only when there is one; all other known
            // headers come from the base class.
            if (body != null && index == HeaderContentType) return contentType;
            if (body != null && index == HeaderContentLength) return body.Length.ToString();
            return base.GetKnownRequestHeader(index);
        }
        /// <summary>
        /// The whole body is handed over up front, so ASP.NET reads form fields and uploaded files
        /// from it without asking for more.
        /// </summary>
        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override void SendStatus(int statusCode, string statusDescription) { Answer.Status = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { Answer.Headers[GetKnownResponseHeaderName(index)] = value; }
        public override void SendUnknownResponseHeader(string name, string value) { Answer.Headers[name] = value; }
        public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }
        /// <summary>
        /// Static files are served from disk; they are read whole and the requested part copied
        /// out.
        /// </summary>
        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            byte[] data = File.ReadAllBytes(filename);
            // A negative length means to the end of the file, e.g. a 1000-byte file with offset
            // 200 and length -1 writes 800 bytes.
            Output.Write(data, (int)offset, length < 0 ? data.Length - (int)offset : (int)length);
        }
        /// <summary>
        /// Releases the wait in ClientSiteHost.Process.
        /// </summary>
        public override void EndOfRequest() { Done.Set(); }
    }

    /// <summary>
    /// Joins the Database collection, so these tests share its TestDatabase fixture and do not run
    /// in parallel with the other tests of that collection; the class gets one site for all its
    /// tests.
    /// </summary>
    [Collection("Database")]
    public class UserClientTests : IClassFixture<ClientSiteFixture>
    {
        readonly ClientSiteFixture site;

        public UserClientTests(ClientSiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void TheAdminExportWritesTheAuditReport()
        {
            // The folder display's audit event enabled by the administrator's audit settings
            // (AuditSettingsUpdate); the DocumentService lists the root folder's documents, which
            // Auditing records.
            var svc = new ChannelFactory<IDocumentService>(new BasicHttpBinding { MaxReceivedMessageSize = 104857600 }, new EndpointAddress(site.Address)).CreateChannel();
            // The administrator's session as a UserInfo for direct service calls.
            var ui = site.Services.Session(site.Services.UserName, site.Services.Token);
            var admin = site.Services.NewClient<IAdministrationService>("AdministrationService.svc");
            var settings = admin.AuditSettingsGet(new DORLERIA.FortisBlue.DataContracts.AuditSettingsGetRequest { UserInfo = ui }).Settings;
            // Single requires exactly one DisplayFolder system event among the settings.
            settings.SystemEvents.Single(e => e.EventName == "DisplayFolder").Enabled = true;
            var saved = admin.AuditSettingsUpdate(new DORLERIA.FortisBlue.DataContracts.AuditSettingsUpdateRequest { UserInfo = ui, Settings = settings });
            // A result code of "0" is success; otherwise the message and detail explain the
            // failure.
            Assert.True(saved.ResultInfo.ResultCode == "0", saved.ResultInfo.ResultMessage + " " + saved.ResultInfo.ResultDetail);
            // The first folder of the database's list is taken as its root.
            var root = svc.FolderGetList(new DORLERIA.FortisBlue.DataContracts.FolderGetListRequest { UserInfo = ui, DatabaseId = site.Services.DatabaseID }).Folders[0];
            // This listing is the action the enabled DisplayFolder event records.
            Assert.Equal("0", svc.DocumentGetList(new DORLERIA.FortisBlue.DataContracts.DocumentGetListRequest { UserInfo = ui, DatabaseId = site.Services.DatabaseID, FolderId = root.ID }).ResultInfo.ResultCode);
            // The export page takes its session under its own parameter names and filters the
            // report by event name.
            ClientAnswer answer = site.Get("AdminClient/Export.aspx", "Type=Audit&UserName=" + HttpUtility.UrlEncode(site.Services.UserName) + "&AuthenticationToken=" + site.Services.Token +
                "&ProductID=" + HttpUtility.UrlEncode("Base Client") + "&EventName=DisplayFolder");
            // The link is the text between the first href=" and the next quote, so the report link
            // must be the page's first href.
            string link = answer.Text.Substring(answer.Text.IndexOf("href=\"") + 6);
            // The link is relative to the page's AdminClient folder.
            ClientAnswer report = site.Get("AdminClient/" + link.Substring(0, link.IndexOf('"')), "");
            Assert.Equal(200, report.Status);
            using (MemoryStream xls = new MemoryStream(report.Body))
            {
                NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(xls).GetSheet("Audit Report");
                // Row 0 holds the headers; row 1 the first audited event: group in column 2, event
                // in 3, object name in 5, user in 7.
                Assert.Equal("Event Name", sheet.GetRow(0).GetCell(3).StringCellValue);
                Assert.Equal("DisplayFolder", sheet.GetRow(1).GetCell(3).StringCellValue);
                Assert.Equal(root.Name, sheet.GetRow(1).GetCell(5).StringCellValue);
                Assert.Equal(site.Services.UserName, sheet.GetRow(1).GetCell(7).StringCellValue);
                Assert.Equal("System", sheet.GetRow(1).GetCell(2).StringCellValue);
            }
            // The same event read straight from the service, first of at most ten rows.
            var audited = admin.AuditReportGet(new DORLERIA.FortisBlue.DataContracts.AuditReportGetRequest { UserInfo = ui, EndRow = 10, Filter = new DORLERIA.FortisBlue.DataContracts.AuditReportFilter { EventName = "DisplayFolder" } }).EventData[0];
            Assert.Equal("System|Folder", audited.EventGroupName + "|" + audited.ObjectType);
        }

        // A one-page TIFF with a line of text on it.
        static byte[] Page()
        {
            // A white 400 by 200 pixel page with the text drawn in black, saved as TIFF through
            // GDI+.
            using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(400, 200))
            using (MemoryStream tif = new MemoryStream())
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(page))
                {
                    g.Clear(System.Drawing.Color.White);
                    g.DrawString("Invoice 4711", new System.Drawing.Font("Arial", 20), System.Drawing.Brushes.Black, 10, 10);
                }
                page.Save(tif, System.Drawing.Imaging.ImageFormat.Tiff);
                return tif.ToArray();
            }
        }

        static void Run(string connection, string sql, params object[] values)
        {
            using (Npgsql.NpgsqlConnection db = new Npgsql.NpgsqlConnection(connection))
            {
                db.Open();
                Npgsql.NpgsqlCommand command = new Npgsql.NpgsqlCommand(sql, db);
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }

        // A document type Invoice with nothing stored: the query's export has its field's column.
        [Fact]
        public void ExportWritesTheResultsOfAFindQuery()
        {
            WithInvoiceType(OwnDatabase.DefaultPolicyID, type =>
            {
                // The request is built as JSON text; only backslashes in the user name are
                // escaped, e.g. a user name with one backslash is sent with two.
                string request = "{\"UserInfo\":{\"UserName\":\"" + site.Services.UserName.Replace("\\", "\\\\") + "\",\"AuthenticationToken\":\"" + site.Services.Token + "\",\"IPAddress\":\"127.0.0.1\",\"ProductID\":\"Base Client\"},\"DatabaseId\":\"" + site.Services.DatabaseID + "\",\"TypeId\":\"" + type + "\",\"SearchSubFolders\":true,\"ExportToExcel\":true,\"StartRow\":0,\"EndRow\":100}";
                // CSV-FIND asks the export page to run the query by type and write its results to
                // a workbook.
                ClientAnswer answer = site.Post("SelbeLix/Export.aspx", site.Session(), "formatType=CSV-FIND&SimpleQueryRunByTypeRequest=" + HttpUtility.UrlEncode(request));
                string link = answer.Text.Substring(answer.Text.IndexOf("href=\"") + 6);
                link = link.Substring(0, link.IndexOf('"'));
                // The file is named after the document type.
                Assert.EndsWith("FindExport_Invoice.xls", link);
                using (FileStream xls = File.OpenRead(Path.Combine(site.Site, link)))
                    Assert.Equal("Invoice No", new NPOI.HSSF.UserModel.HSSFWorkbook(xls).GetSheetAt(0).GetRow(0).Cells.Find(c => c.StringCellValue == "Invoice No")?.StringCellValue);
            });
        }

        // A document type Invoice (one field, Invoice No) left in the system database as an
        // installed type leaves it, under the security policy; removed again after the test with
        // the table made for it.
        void WithInvoiceType(Guid policy, Action<Guid> test)
        {
            // Fresh ids each time, so repeated runs and other tests never meet the same rows.
            Guid dd = Guid.NewGuid(), type = Guid.NewGuid(), field = Guid.NewGuid();
            // p0 is the data dictionary field, p1 the type, p2 the type's field (also its primary
            // field), p3 the security policy that FTBObjectSecurity attaches to the type.
            Run(site.Services.Connection, "INSERT INTO FTBDataDictionary (DDFieldID, Name, ColumnName, FieldName, DataType, Size, Precision, Scale, FieldType, DateCreated, DateModified, Description) VALUES (@p0, 'Invoice No', 'InvoiceNo', 'Invoice No', 'Character', 20, 0, 0, 0, now(), now(), '');" +
                "INSERT INTO FTBType (TypeID, Name, TableName, ViewName, Attributes, DateCreated, DateModified, Description, AutoCreateFolder, PrimaryFieldID) VALUES (@p1, 'Invoice', 'FTBuClientInvoice', '', 257, now(), now(), '', '', @p2);" +
                "INSERT INTO FTBField (FieldID, TypeID, DDFieldID, Position, Attributes) VALUES (@p2, @p1, @p0, 1, 0);" +
                "INSERT INTO FTBObjectSecurity (ObjectID, ListID, OwnerID, ObjectType) VALUES (@p1, @p3, 'c4cc3d78-bd60-49b9-93dc-9a8cfac5b5d0', 1)", dd, type, field, policy);
            // The finally block removes the rows even when the test fails or throws.
            try
            {
                test(type);
            }
            finally
            {
                // Rows go in reverse order of their references: security, field, type, then the
                // data dictionary entry.
                Run(site.Services.Connection, "DELETE FROM FTBObjectSecurity WHERE ObjectID = @p1; DELETE FROM FTBField WHERE TypeID = @p1; DELETE FROM FTBType WHERE TypeID = @p1; DELETE FROM FTBDataDictionary WHERE DDFieldID = @p0", dd, type);
                // The type's table lives in the document database; IF EXISTS lets cleanup pass
                // when no table was made, and CASCADE drops what depends on it.
                Run(site.Services.DocumentConnection, "DROP TABLE IF EXISTS FTBuClientInvoice CASCADE");
            }
        }

        // A file uploaded and imported through the DocumentService as an Invoice into a folder whose
        // security policy lets the administrators do everything; the test gets its version.
        void WithStoredDocument(byte[] file, string name, Action<IDocumentService, DORLERIA.FortisBlue.DataContracts.UserInfo, Guid> test)
        {
            WithInvoiceFolder((svc, ui, folder, type) =>
            {
                // The file is uploaded in one piece as sequence 1, then imported by its upload id.
                var up = svc.Upload(new DORLERIA.FortisBlue.DataContracts.UploadRequest { UserInfo = ui, DatabaseID = site.Services.DatabaseID, DestinationFolderID = folder, Bytes = file, SequenceNumber = 1, OriginalFilename = name, Source = DORLERIA.FortisBlue.DataContracts.CaptureSource.Import });
                Assert.Equal("0", up.ResultInfo.ResultCode);
                // The one field value, 4711, fills Invoice No.
                var imp = svc.Import(new DORLERIA.FortisBlue.DataContracts.ImportRequest { UserInfo = ui, FileInfo = new[] { up.UploadID.ToString() }, Import = new DORLERIA.FortisBlue.DataContracts.ImportInfo { DBID = site.Services.DatabaseID, DestinationFolderOrInboxID = folder, TypeID = type, Name = "ACME 4711", FieldData = new object[] { "4711" } } });
                Assert.Equal("0", imp.ResultInfo.ResultCode);
                // The imported document's first version id.
                test(svc, ui, imp.VersionIDs[0]);
            });
        }

        void WithInvoiceFolder(Action<IDocumentService, DORLERIA.FortisBlue.DataContracts.UserInfo, Guid, Guid> test)
        {
            // A uniquely named folder whose security policy is given the administrators' group.
            var folder = site.Services.NewFolder("Payables " + Guid.NewGuid(), site.Services.AdminGroupID);
            var svc = site.Services.NewClient<IDocumentService>("DocumentService.svc");
            // The type is put under the folder's own policy, so the administrator has rights on
            // both.
            WithInvoiceType(folder.SecurityPolicyID, type => test(svc, site.Services.Session(site.Services.UserName, site.Services.Token), folder.ID, type));
        }

        // A one-page TIFF stored; the viewer then shows it.
        [Fact]
        public void TheViewerShowsTheStoredDocumentsPages()
        {
            WithStoredDocument(Page(), "invoice.tif", (svc, ui, version) =>
            {
                ClientAnswer answer = site.Get("WebImageViewer.aspx", site.Session() + "&databaseId=" + site.Services.DatabaseID + "&documentId=" + version);
                // The page writes a call to handleExceptionSelbeLix when it fails, so its absence
                // means the document opened.
                Assert.DoesNotContain("handleExceptionSelbeLix(", answer.Text);
                // the thumbnail viewer's caption (page range of the page count) and the page's image
                Assert.Contains("1-1 of 1", answer.Text);
                Assert.Contains("<img src=\"data:image/png;base64,", answer.Text);
            });
        }

        // A page of 400 by 200 pixels, white with a black band on its left and a black speck in its
        // middle, in a folder of the site's rendition cache; its path there.
        string CachedPage(string name, System.Drawing.Imaging.ImageFormat format)
        {
            // A new GUID folder per page keeps each test's files apart; the path uses '/' and is
            // relative to RenditionCache.
            string page = Guid.NewGuid() + "/" + name;
            Directory.CreateDirectory(Path.Combine(site.Site, "RenditionCache", Path.GetDirectoryName(page)));
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(400, 200))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                {
                    g.Clear(System.Drawing.Color.White);
                    // The band covers x 0 to 49 over the full height; the tests read it at
                    // (10,100).
                    g.FillRectangle(System.Drawing.Brushes.Black, 0, 0, 50, 200);
                }
                // A single black pixel at (200,100), which noise removal should take away.
                bmp.SetPixel(200, 100, System.Drawing.Color.Black);
                // The format is chosen apart from the name, so page.tiff holds TIFF data under the
                // four-letter extension.
                bmp.Save(Path.Combine(site.Site, "RenditionCache", page), format);
            }
            return page;
        }

        static System.Drawing.Bitmap Read(string file)
        {
            // Reading the bytes first keeps the file itself closed, so later steps can write it
            // again.
            return new System.Drawing.Bitmap(new MemoryStream(File.ReadAllBytes(file)));
        }

        // The viewer page (a copy of its markup beside it) called as its client calls it: its viewer
        // opens the cached page, then Remote_ProcessImage runs the command on it.
        void ProcessImage(string markup, string page, string command, int status = 200)
        {
            // A random name without dashes, in the same folder as the original markup.
            string copy = Path.Combine(Path.GetDirectoryName(markup), Guid.NewGuid().ToString("N") + ".aspx");
            // With AutoEventWireup off the markup's Page_Load does not run; the appended OnLoad
            // instead opens the cached page by its URL under the site and runs the command on page
            // 0.
            File.WriteAllText(Path.Combine(site.Site, copy), File.ReadAllText(Path.Combine(site.Site, markup)).Replace("AutoEventWireup=\"true\"", "AutoEventWireup=\"false\"") +
                "<script runat=\"server\">protected override void OnLoad(EventArgs e) { WebImageViewer1.OpenUrl(\"/FortisBlueClient/RenditionCache/" + page + "\"); Remote_ProcessImage(\"" + command + "\", 0); }</script>");
            // 200 when the command succeeds; a failure inside the page gives another status, such
            // as 500.
            Assert.Equal(status, site.Get(copy, "").Status);
        }

        // A page file with the four-letter TIFF extension, turned in the SharePoint viewer, keeps its
        // image, turned.
        [Fact]
        public void TheSharePointViewerTurnsATiffPage()
        {
            string page = CachedPage("page.tiff", System.Drawing.Imaging.ImageFormat.Tiff);
            // Turning by +90 swaps width and height, so 400 by 200 becomes 200 by 400.
            ProcessImage("UserClient/DocumentViewer.aspx", page, "+90");
            using (System.Drawing.Bitmap turned = Read(Path.Combine(site.Site, "RenditionCache", page)))
                Assert.Equal(new System.Drawing.Size(200, 400), turned.Size);
        }

        // Each viewer's noise removal is saved to the page file: the speck is gone, the band stays.
        [Theory]
        [InlineData("UserClient/DocumentViewer.aspx")]
        [InlineData("WebImageViewer.aspx")]
        public void TheViewersSaveAPageWithoutNoise(string markup)
        {
            string page = CachedPage("page.tif", System.Drawing.Imaging.ImageFormat.Tiff);
            ProcessImage(markup, page, "RemoveNoise");
            using (System.Drawing.Bitmap cleaned = Read(Path.Combine(site.Site, "RenditionCache", page)))
            {
                // The speck at (200,100) must now be white (red 255) while the band at (10,100)
                // stays black.
                Assert.Equal(255, cleaned.GetPixel(200, 100).R);
                Assert.Equal(0, cleaned.GetPixel(10, 100).R);
            }
        }

        // A page turned in the SharePoint viewer while another save holds its temporary file gives its
        // client an error.
        [Fact]
        public void TheSharePointViewerAnswersAnErrorForAPageItCannotSave()
        {
            string page = CachedPage("page.tif", System.Drawing.Imaging.ImageFormat.Tiff);
            // The open handle with FileShare.None on the page's name plus _tmp stops the viewer
            // from opening its temporary file, so the turn cannot be saved and the page answers
            // 500.
            using (File.Open(Path.Combine(site.Site, "RenditionCache", page + "_tmp"), FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                ProcessImage("UserClient/DocumentViewer.aspx", page, "+90", 500);
        }

        // A red TIFF page, turned in the viewer, stays red.
        [Fact]
        public void TheViewerTurnsAColourTiffPageInColour()
        {
            string page = CachedPage("page.tif", System.Drawing.Imaging.ImageFormat.Tiff);
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(400, 200))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                    g.Clear(System.Drawing.Color.Red);
                // The cached page is overwritten with an all-red image of the same size.
                bmp.Save(Path.Combine(site.Site, "RenditionCache", page), System.Drawing.Imaging.ImageFormat.Tiff);
            }
            ProcessImage("WebImageViewer.aspx", page, "+90");
            using (System.Drawing.Bitmap turned = Read(Path.Combine(site.Site, "RenditionCache", page)))
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), turned.GetPixel(100, 200).ToArgb());
        }

        // PNG and four-letter TIFF page files, turned in the viewer, keep their image, turned.
        [Fact]
        public void TheViewerTurnsPngAndTiffPages()
        {
            // Both files are made first, then each is turned and checked on its own.
            foreach (string page in new[] { CachedPage("page.png", System.Drawing.Imaging.ImageFormat.Png), CachedPage("page.tiff", System.Drawing.Imaging.ImageFormat.Tiff) })
            {
                ProcessImage("WebImageViewer.aspx", page, "+90");
                using (System.Drawing.Bitmap turned = Read(Path.Combine(site.Site, "RenditionCache", page)))
                    Assert.Equal(new System.Drawing.Size(200, 400), turned.Size);
            }
        }

        // A blue rectangle stored on the document's first page.
        void Annotate(IDocumentService svc, DORLERIA.FortisBlue.DataContracts.UserInfo ui, Guid version)
        {
            // A rectangle 200 by 100 at (50,40), filled and outlined in blue.
            var rect = new DORLERIA.FortisBlue.Annotations.AnnotationClasses.Rectangle(new Atalasoft.Annotate.RectangleData(new System.Drawing.RectangleF(50, 40, 200, 100),
                new Atalasoft.Annotate.AnnotationBrush(System.Drawing.Color.Blue), new Atalasoft.Annotate.AnnotationPen(System.Drawing.Color.Blue, 2), null, System.Drawing.PointF.Empty));
            // One annotation on page 1, stored in its serialized form.
            var annotations = new[] { new DORLERIA.FortisBlue.DataContracts.PageAnnotations { Page = 1, Annotations = new[] { new DORLERIA.FortisBlue.DataContracts.Annotation { Data = DORLERIA.FortisBlue.Annotations.AnnotationInformation.Serialize(rect) } } } };
            Assert.Equal("0", svc.AnnotationsUpdate(new DORLERIA.FortisBlue.DataContracts.AnnotationsUpdateRequest { UserInfo = ui, DatabaseID = site.Services.DatabaseID, DocumentID = version, PageAnnotations = annotations }).ResultInfo.ResultCode);
        }

        // The files of the document's output in the format, read from the client site's cache.
        byte[][] Output(IDocumentService svc, DORLERIA.FortisBlue.DataContracts.UserInfo ui, Guid version, DORLERIA.FortisBlue.DataContracts.OutputFormat format)
        {
            var response = svc.OutputDocument(new DORLERIA.FortisBlue.DataContracts.OutputDocumentRequest { UserInfo = ui, DatabaseID = site.Services.DatabaseID, VersionID = version,
                RequestedOutput = new DORLERIA.FortisBlue.DataContracts.OutputRequest { Format = format, Quality = 90 } });
            Assert.True(response.ResultInfo.ResultCode == "0", response.ResultInfo.ResultDetail);
            // The rendition's file names are joined to its document path, with backslashes turned
            // into '/', and read from the site folder.
            return Array.ConvertAll(response.OutputRendition.Files, f => File.ReadAllBytes(Path.Combine(site.Site, (response.OutputRendition.DocumentPath + f).Replace('\\', '/'))));
        }

        // The PDF's first page: an image, well formed (its Flate data ends with the Adler-32 of its
        // pixels), with the blue rectangle inside.
        static PdfSharp.Pdf.PdfPage AnnotatedPdfPage(byte[] pdf, int pages)
        {
            // Import mode gives access to the raw page objects and their streams.
            var document = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(pdf), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
            Assert.Equal(pages, document.PageCount);
            PdfSharp.Pdf.PdfDictionary xobjects = document.Pages[0].Resources.Elements.GetDictionary("/XObject");
            // The page's first XObject is taken as its image.
            PdfSharp.Pdf.PdfDictionary image = (PdfSharp.Pdf.PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)xobjects.Elements.Values.First()).Value;
            byte[] samples = image.Stream.UnfilteredValue, data = image.Stream.Value;
            uint a = 1, b = 0;
            // Adler-32 over the decoded samples: a starts at 1 and b at 0, both kept modulo 65521;
            // e.g. samples 1, 2 give a=2,b=2 then a=4,b=6, so 0x00060004.
            foreach (byte x in samples) { a = (a + x) % 65521; b = (b + a) % 65521; }
            // A zlib stream ends with the Adler-32 of its uncompressed data, big-endian, so the
            // last four bytes of the stored stream must match the checksum worked out above.
            Assert.Equal((b << 16) | a, (uint)(data[data.Length - 4] << 24 | data[data.Length - 3] << 16 | data[data.Length - 2] << 8 | data[data.Length - 1]));
            // Three bytes per pixel, row 90, column 150: a point inside the rectangle's area of x
            // 50 to 250 and y 40 to 140.
            int at = (90 * image.Elements.GetInteger("/Width") + 150) * 3;
            // Blue above 200 and red below 60 means the rectangle was drawn into the image.
            Assert.True(samples[at + 2] > 200 && samples[at] < 60, "pixel inside the rectangle is " + samples[at] + "," + samples[at + 1] + "," + samples[at + 2]);
            return document.Pages[0];
        }

        // A two-page TIFF stored with the rectangle: the DocumentService outputs it in the client's
        // formats (numbers of 013's OutputFormat): TIFF and JPEG pages, the JPEGs zipped, one PDF with
        // the annotation burnt in.
        [Fact]
        public void AStoredTiffIsOutputAsTiffPdfAndJpgPages()
        {
            // Both pages are saved to the same file path; the outputs below expect two pages from
            // it.
            string tiff = Path.Combine(TestPaths.NewFolder(), "scan.tif");
            foreach (string text in new[] { "Page one", "Page two" })
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(400, 300))
                {
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                        g.Clear(System.Drawing.Color.White);
                    new Atalasoft.Imaging.AtalaImage(bmp).Save(tiff, new Atalasoft.Imaging.Codec.TiffEncoder(Atalasoft.Imaging.Codec.TiffCompression.Lzw, true), null);
                }
            WithStoredDocument(File.ReadAllBytes(tiff), "scan.tif", (svc, ui, version) =>
            {
                Annotate(svc, ui, version);
                byte[][] tif = Output(svc, ui, version, DORLERIA.FortisBlue.DataContracts.OutputFormat.Tiff);
                Assert.Equal(2, tif.Length);
                // Every TIFF file starts with II*, the little-endian TIFF header.
                Assert.All(tif, f => Assert.Equal("II*", Encoding.ASCII.GetString(f, 0, 3)));
                byte[][] jpg = Output(svc, ui, version, DORLERIA.FortisBlue.DataContracts.OutputFormat.JPG);
                Assert.Equal(2, jpg.Length);
                // Every JPEG file starts with the bytes FF D8.
                Assert.All(jpg, f => Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { f[0], f[1] }));
                // JPGZIP gives a single zip holding both pages' JPEGs.
                using (var zip = Ionic.Zip.ZipFile.Read(new MemoryStream(Output(svc, ui, version, DORLERIA.FortisBlue.DataContracts.OutputFormat.JPGZIP)[0])))
                    Assert.Equal(2, zip.Count);
                // A single PDF of two pages, the annotation on its first.
                AnnotatedPdfPage(Output(svc, ui, version, DORLERIA.FortisBlue.DataContracts.OutputFormat.Pdf)[0], 2);
            });
        }

        // A text document's pages come from Outside In: its PDF page has the letter size of the
        // page's resolution and the stored rectangle.
        [Fact]
        public void AStoredTextDocumentIsOutputAsAnAnnotatedLetterPdf()
        {
            WithStoredDocument(Encoding.ASCII.GetBytes("Invoice 2011\nPaid in full\n"), "note.txt", (svc, ui, version) =>
            {
                Annotate(svc, ui, version);
                PdfSharp.Pdf.PdfPage page = AnnotatedPdfPage(Output(svc, ui, version, DORLERIA.FortisBlue.DataContracts.OutputFormat.Pdf)[0], 1);
                // 612 by 792 points is 8.5 by 11 inches at 72 points an inch; precision 0 compares
                // the values rounded.
                Assert.Equal(612, page.Width.Point, 0);
                Assert.Equal(792, page.Height.Point, 0);
            });
        }

        // The export page's link to a stored document's JPEG export answers with the file.
        [Fact]
        public void TheExportPagesLinkAnswersWithTheExportedFile()
        {
            WithStoredDocument(Page(), "invoice.tif", (svc, ui, version) =>
            {
                // Exports page 1 through 1 as JPEG; the answer holds the link to the file.
                ClientAnswer answer = site.Get("SelbeLix/Export.aspx", site.Session() + "&formatType=JPG&exportRangeFrom=1&exportRangeThru=1&databaseId=" + site.Services.DatabaseID + "&documentId=" + version);
                string link = answer.Text.Substring(answer.Text.IndexOf("href=\"") + 6);
                // The link is relative to the SelbeLix folder.
                ClientAnswer file = site.Get("SelbeLix/" + link.Substring(0, link.IndexOf('"')), "");
                Assert.Equal(200, file.Status);
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { file.Body[0], file.Body[1] });
            });
        }

        // The export page's download of an exported file (filename) takes the session's token:
        // without it the page answers the sign-in failure and the file stays.
        [Fact]
        public void TheExportPagesDownloadTakesTheSessionsToken()
        {
            WithStoredDocument(Page(), "invoice.tif", (svc, ui, version) =>
            {
                ClientAnswer answer = site.Get("SelbeLix/Export.aspx", site.Session() + "&formatType=JPG&exportRangeFrom=1&exportRangeThru=1&databaseId=" + site.Services.DatabaseID + "&documentId=" + version);
                string link = answer.Text.Substring(answer.Text.IndexOf("href=\"") + 6);
                // The href holds the name URL-escaped; unescaped it is the file's path under
                // SelbeLix.
                link = Uri.UnescapeDataString(link.Substring(0, link.IndexOf('"')));
                // Only the filename is sent, with no user name or token.
                ClientAnswer refused = site.Get("SelbeLix/Export.aspx", "filename=" + HttpUtility.UrlEncode(link));
                Assert.Contains("The user name or password is incorrect.", refused.Text);
                // The refused download leaves the exported file in place.
                Assert.True(File.Exists(Path.Combine(site.Site, "SelbeLix", link)));
            });
        }

        // A file posted to the upload page is imported from the path the page saved it under.
        [Fact]
        public void TheUploadPageStoresAnUploadedFile()
        {
            WithInvoiceFolder((svc, ui, folder, type) =>
            {
                // The multipart body is written by hand with the boundary b, one part for each
                // form field.
                StringBuilder form = new StringBuilder();
                foreach (string[] field in new[] { new[] { "ImportType", "ImportDocuments" }, new[] { "documentName", "ACME 4712" }, new[] { "documentDescription", "" },
                    new[] { "databaseId", site.Services.DatabaseID.ToString() }, new[] { "destinationFolderId", folder.ToString() }, new[] { "typeID", type.ToString() },
                    new[] { "captureTemplateId", "" }, new[] { "pageCount", "" }, new[] { "deleteBlankPage", "" }, new[] { "convertToImage", "" }, new[] { "importPageSeperation", "0" },
                    new[] { "deSkew", "" }, new[] { "deSpeckle", "" }, new[] { "addToFTNow", "" }, new[] { "fieldData", "4712@@@@@@@@@@" },
                    new[] { "token", site.Services.Token }, new[] { "username", site.Services.UserName }, new[] { "ipaddress", "127.0.0.1" }, new[] { "productid", "Base Client" } })
                    form.Append("--b\r\nContent-Disposition: form-data; name=\"" + field[0] + "\"\r\n\r\n" + field[1] + "\r\n");
                form.Append("--b\r\nContent-Disposition: form-data; name=\"file\"; filename=\"invoice.tif\"\r\nContent-Type: image/tiff\r\n\r\n");
                // Code page 28591 (ISO-8859-1) maps each byte 0 to 255 to one character and back,
                // so the TIFF bytes pass through the string unchanged.
                byte[] body = Encoding.GetEncoding(28591).GetBytes(form + Encoding.GetEncoding(28591).GetString(Page()) + "\r\n--b--\r\n");
                // The boundary named in the content type must match the one used in the body.
                ClientAnswer answer = site.Post("SelbeLix/UploadDocs.aspx", "", body, "multipart/form-data; boundary=b");
                // The page answers in JSON; a result code of "0" means the import succeeded.
                Assert.Contains("\"ResultCode\":\"0\"", answer.Text);
            });
        }

        // The admin start page reads the installation type from the site's configuration.
        [Fact]
        public void TheAdminStartPageAnswers()
        {
            ClientAnswer answer = site.Get("default.aspx", "");
            Assert.Equal(200, answer.Status);
            // The value comes from the site's configuration, which the fixture copies without
            // change.
            Assert.Contains("var installType = 'dorleria.lanratra';", answer.Text);
        }

        // The full-text search text (here a folder path) reaches the viewer's script as the text searched for.
        [Fact]
        public void TheViewerWritesTheSearchTextIntoItsScript()
        {
            WithStoredDocument(Page(), "invoice.tif", (svc, ui, version) =>
            {
                // The search text holds a backslash, which must be escaped in the script.
                ClientAnswer answer = site.Get("WebImageViewer.aspx", site.Session() + "&databaseId=" + site.Services.DatabaseID + "&documentId=" + version + "&ftSearchText=" + HttpUtility.UrlEncode(@"Invoices\2011"));
                // The page writes it as a JavaScript string, so its one backslash becomes two.
                Assert.Contains(@"_searchText = 'Invoices\\2011';", answer.Text);
            });
        }

        /// <summary>
        /// A document id that is not stored: the page still answers 200 and reports the error
        /// through its script.
        /// </summary>
        [Fact]
        public void TheViewerWritesTheErrorOfADocumentThatIsNotStored()
        {
            ClientAnswer answer = site.Get("WebImageViewer.aspx", site.Session() + "&databaseId=" + site.Services.DatabaseID + "&documentId=" + Guid.NewGuid());
            Assert.Equal(200, answer.Status);
            // The script from the error call up to its closing tag.
            string script = answer.Text.Substring(answer.Text.IndexOf("handleExceptionSelbeLix('"));
            script = script.Substring(0, script.IndexOf("</script>"));
            // The message must stay on one line, or it would break the JavaScript string it is
            // written into.
            Assert.DoesNotContain("\n", script);
            Assert.EndsWith("');", script);
        }
    }
}
