using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using DORLERIA.FortisBlue.Annotations;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel;
using Xunit;
using Rectangle = DORLERIA.FortisBlue.Annotations.AnnotationClasses.Rectangle;

namespace Enterprise.Tests
{
    /// <summary>
    /// The services and the viewer of ClientSiteFixture with a type "Receipt" (one field, Receipt No)
    /// and a folder whose security policy lets the administrators do everything, as an
    /// administrator's setup leaves them; each test stores its own one-page document through
    /// Upload and Import.
    /// </summary>
    public class DocumentJobsFixture : ClientSiteFixture
    {
        public readonly Guid Type = Guid.NewGuid(), Field = Guid.NewGuid(), Folder;
        public readonly IDocumentService Client;
        public readonly DORLERIA.FortisBlue.DataContracts.UserInfo User;

        public DocumentJobsFixture()
        {
            Client = Services.NewClient<IDocumentService>("DocumentService.svc");
            User = Services.Session(Services.UserName, Services.Token);
            DORLERIA.FortisBlue.DataContracts.Folder folder = Services.NewFolder("Receipts", Services.AdminGroupID);
            Folder = folder.ID;
            Services.Run("INSERT INTO FTBDataDictionary (DDFieldID, Name, ColumnName, FieldName, DataType, Size, Precision, Scale, FieldType, DateCreated, DateModified, Description) VALUES (@p0, 'Receipt No', 'ReceiptNo', 'Receipt No', 'Character', 20, 0, 0, 0, now(), now(), '');" +
                "INSERT INTO FTBType (TypeID, Name, TableName, ViewName, Attributes, DateCreated, DateModified, Description, AutoCreateFolder, PrimaryFieldID) VALUES (@p1, 'Receipt', 'FTBuJobsReceipt', '', 257, now(), now(), '', '', @p2);" +
                "INSERT INTO FTBField (FieldID, TypeID, DDFieldID, Position, Attributes) VALUES (@p2, @p1, @p0, 1, 0);" +
                "INSERT INTO FTBObjectSecurity (ObjectID, ListID, OwnerID, ObjectType) VALUES (@p1, @p3, 'c4cc3d78-bd60-49b9-93dc-9a8cfac5b5d0', 1), (@p2, @p3, 'c4cc3d78-bd60-49b9-93dc-9a8cfac5b5d0', 2)",
                Guid.NewGuid(), Type, Field, folder.SecurityPolicyID);
        }

        /// <summary>Stores a one-page TIFF as a Receipt with that number; returns its version.</summary>
        public Guid Store(string number)
        {
            byte[] tif;
            using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(400, 200))
            using (MemoryStream ms = new MemoryStream())
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(page))
                    g.Clear(System.Drawing.Color.White);
                page.Save(ms, System.Drawing.Imaging.ImageFormat.Tiff);
                tif = ms.ToArray();
            }
            var up = Client.Upload(new UploadRequest { UserInfo = User, DatabaseID = Services.DatabaseID, DestinationFolderID = Folder, Bytes = tif, SequenceNumber = 1, OriginalFilename = "receipt.tif", Source = CaptureSource.Import });
            var imp = Client.Import(new ImportRequest { UserInfo = User, FileInfo = new[] { up.UploadID.ToString() }, Import = new ImportInfo { DBID = Services.DatabaseID, DestinationFolderOrInboxID = Folder, TypeID = Type, Name = "Receipt " + number, FieldData = new object[] { number } } });
            Assert.Equal("0", imp.ResultInfo.ResultCode);
            return imp.VersionIDs[0];
        }

        // A value read from the document database.
        public object Scalar(string sql, params object[] values)
        {
            using (Npgsql.NpgsqlConnection db = new Npgsql.NpgsqlConnection(Services.DocumentConnection))
            {
                db.Open();
                Npgsql.NpgsqlCommand command = new Npgsql.NpgsqlCommand(sql, db);
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }
    }

    [Collection("Database")]
    public class DocumentJobsTests : IClassFixture<DocumentJobsFixture>
    {
        readonly DocumentJobsFixture site;

        public DocumentJobsTests(DocumentJobsFixture site)
        {
            this.site = site;
        }

        Guid WorkingVersion(Guid version)
        {
            Guid document = (Guid)site.Scalar("SELECT DocumentID FROM FTBDocumentVersion WHERE VersionID = @p0", version);
            return site.Client.DocumentGetWorkingVersionId(new DocumentGetWorkingVersionIdRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, DocumentID = document }).WorkingVersionID;
        }

        DORLERIA.FortisBlue.DataContracts.Document Get(Guid version)
        {
            return site.Client.DocumentGetEx(new DocumentGetExRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version }).Document.Documents[0];
        }

        // The working version's file is replaced with a changed one; the check-in makes it the
        // current version, 1.1, and the earlier version still reads its own file.
        [Fact]
        public void ACheckedOutDocumentIsCheckedInAndAnUndoneCheckOutEnds()
        {
            Guid earlier = site.Store("1001");
            byte[] stored = File.ReadAllBytes(Get(earlier).FileInfo[0].Path);
            DocumentCheckOutResponse first = site.Client.DocumentCheckOut(new DocumentCheckOutRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = earlier });
            Assert.Equal("0", first.ResultInfo.ResultCode);
            Assert.Equal(first.WorkingVersionID, WorkingVersion(earlier));
            string changed = Path.Combine(site.Services.Folder, "changed.tif");
            using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(300, 300))
                page.Save(changed, System.Drawing.Imaging.ImageFormat.Tiff);
            Assert.Equal("0", site.Client.DocumentReplaceDocument(new DocumentReplaceDocumentRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = first.WorkingVersionID, FileInfo = new[] { changed } }).ResultInfo.ResultCode);
            DocumentCheckInResponse checkIn = site.Client.DocumentCheckIn(new DocumentCheckInRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, WorkingVersionID = first.WorkingVersionID, Comments = "checked" });
            Assert.Equal("0", checkIn.ResultInfo.ResultCode);
            Assert.Equal(Guid.Empty, WorkingVersion(earlier));
            Guid version = checkIn.MasterVersionID;
            DORLERIA.FortisBlue.DataContracts.Document current = Get(version);
            Assert.True(current.Master);
            Assert.Equal("1.1", current.Version);
            Assert.Equal(File.ReadAllBytes(changed), File.ReadAllBytes(Assert.Single(current.FileInfo).Path));
            Assert.False(Get(earlier).Master);
            Assert.Equal(stored, File.ReadAllBytes(Assert.Single(Get(earlier).FileInfo).Path));

            DocumentCheckOutResponse second = site.Client.DocumentCheckOut(new DocumentCheckOutRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version });
            Assert.Equal("0", second.ResultInfo.ResultCode);
            DocumentUndoCheckOutResponse undo = site.Client.DocumentUndoCheckOut(new DocumentUndoCheckOutRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version });
            Assert.Equal("0", undo.ResultInfo.ResultCode);
            Assert.Equal(Guid.Empty, WorkingVersion(version));
            // the undone working version went without the stored file it shared
            Assert.Equal("0", site.Client.RenderPages(new RenderPagesRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, DocumentId = version, StartPage = 1, EndPage = 1 }).ResultInfo.ResultCode);
        }

        // A second check-out of a checked-out document names who holds it and keeps its working version.
        [Fact]
        public void ASecondCheckOutNamesWhoHoldsTheDocument()
        {
            Guid version = site.Store("1002");
            DocumentCheckOutResponse first = site.Client.DocumentCheckOut(new DocumentCheckOutRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version });
            Assert.Equal("0", first.ResultInfo.ResultCode);
            DocumentCheckOutResponse second = site.Client.DocumentCheckOut(new DocumentCheckOutRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version });
            Assert.StartsWith("The document is checked out by " + site.Services.UserName + ".", second.ResultInfo.ResultMessage);
            Assert.Equal(first.WorkingVersionID, WorkingVersion(version));
        }

        // A TIFF of blank pages in the run's folder.
        string Tiff(string name, int pages)
        {
            string tiff = Path.Combine(site.Services.Folder, name);
            for (int i = 0; i < pages; i++)
                using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(300, 200))
                    new Atalasoft.Imaging.AtalaImage(page).Save(tiff, new Atalasoft.Imaging.Codec.TiffEncoder(Atalasoft.Imaging.Codec.TiffCompression.Lzw, true), null);
            return tiff;
        }

        // A document of a one-page file, a two-page file inserted after its first page and a
        // one-page file is replaced with a one-page and a two-page file: it holds their pages alone.
        [Fact]
        public void AWholeDocumentOfSeveralFilesIsReplacedWithTheNewFilesPages()
        {
            Guid version = site.Store("1002");
            foreach (string file in new[] { Tiff("one.tif", 1), Tiff("two.tif", 2) })
                Assert.Equal("0", site.Client.DocumentInsertPage(new DocumentInsertPageRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version, FileInfo = new[] { file }, InsertPage = 1 }).ResultInfo.ResultCode);
            Assert.Equal("0", site.Client.DocumentReplaceDocument(new DocumentReplaceDocumentRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version, FileInfo = new[] { Tiff("new1.tif", 1), Tiff("new2.tif", 2) } }).ResultInfo.ResultCode);
            Assert.Equal("new1.tif 1 1, new2.tif 2 2", site.Scalar("SELECT string_agg(CaptureFileName || ' ' || SeqPageNumber || ' ' || NumberOfPages, ', ' ORDER BY SeqPageNumber) FROM FTBPageInfo WHERE VersionID = @p0", version));
        }

        [Fact]
        public void ASimpleQueryFindsADocumentByItsIndexValue()
        {
            Guid version = site.Store("4712");
            site.Store("4713");
            SimpleQueryRunResponse found = site.Client.SimpleQueryRun(new SimpleQueryRunRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, TypeId = site.Type, SearchFolderId = site.Folder,
                SimpleQueryCriteria = new[] { new SimpleQueryCriteria { FieldID = site.Field, SearchValue = "4712" } } });
            Assert.Equal("0", found.ResultInfo.ResultCode);
            Assert.Equal(new[] { version }, Array.ConvertAll(found.DocumentResults[0].Documents, d => d.ID));
        }

        [Fact]
        public void ASingleDocumentDeleteRemovesIt()
        {
            Guid version = site.Store("2001");
            DocumentDeleteResponse deleted = site.Client.DocumentDelete(new DocumentDeleteRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version });
            Assert.Equal("0", deleted.ResultInfo.ResultCode);
            Assert.Equal(0L, site.Scalar("SELECT count(*) FROM FTBDocumentVersion WHERE VersionID = @p0", version));
        }

        // The port of the site's mail settings, where a test's SMTP listener takes the mail.
        int MailPort()
        {
            string config = File.ReadAllText(site.Services.Config);
            const string network = "<network host=\"127.0.0.1\" port=\"";
            config = config.Substring(config.IndexOf(network) + network.Length);
            return int.Parse(config.Substring(0, config.IndexOf('"')));
        }

        // A small SMTP server: takes one message and returns its text.
        static string ReceiveOne(TcpListener listener)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                StringBuilder data = new StringBuilder();
                writer.WriteLine("220 127.0.0.1");
                for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                {
                    if (line.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go on");
                        for (line = reader.ReadLine(); line != "."; line = reader.ReadLine())
                            data.AppendLine(line);
                    }
                    writer.WriteLine("250 OK");
                }
                writer.WriteLine("221 bye");
                return data.ToString();
            }
        }

        EmailDocumentRequest Mail(Guid version, bool attach)
        {
            return new EmailDocumentRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, VersionIds = new[] { version }, FromAddress = "clerk@example.com",
                ToAddress = "boss@example.com", Subject = "Receipt", Body = "attached", AttachDocuments = attach, AttachDocumentsFormat = OutputFormat.Pdf };
        }

        [Fact]
        public void AnEmailedDocumentArrivesWithItsPdf()
        {
            Guid version = site.Store("3001");
            TcpListener listener = new TcpListener(IPAddress.Loopback, MailPort());
            listener.Start();
            try
            {
                Task<string> received = Task.Run(() => ReceiveOne(listener));
                EmailDocumentResponse sent = site.Client.EmailDocument(Mail(version, true));
                Assert.True(sent.ResultInfo.ResultCode == "0", sent.ResultInfo.ResultMessage);
                string message = received.Result;
                Assert.Contains("Subject: Receipt", message);
                Assert.Contains("application/pdf", message);
                // the attachment's bytes in base64 begin with those of "%PDF-"
                Assert.Contains("JVBERi0", message);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void AMailWithNoServerListeningIsAFault()
        {
            EmailDocumentResponse sent = site.Client.EmailDocument(Mail(site.Store("3002"), false));
            Assert.Equal("501", sent.ResultInfo.ResultCode);
        }

        // The viewer's page image (the last image of the page) has the stored rectangle's blue at
        // the rectangle's middle.
        static bool ShowsTheRectangle(string html)
        {
            string png = html.Substring(html.LastIndexOf("data:image/png;base64,") + 22);
            using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(new MemoryStream(Convert.FromBase64String(png.Substring(0, png.IndexOf('"'))))))
                return page.GetPixel(150, 100).B > 200 && page.GetPixel(150, 100).R < 60;
        }

        [Fact]
        public void TheViewersPageCarriesTheStoredAnnotationOnPostback()
        {
            Guid version = site.Store("5001");
            Rectangle rect = new Rectangle(new Atalasoft.Annotate.RectangleData(new System.Drawing.RectangleF(100, 50, 100, 100),
                new Atalasoft.Annotate.AnnotationBrush(System.Drawing.Color.Blue), new Atalasoft.Annotate.AnnotationPen(System.Drawing.Color.Blue, 2), null, System.Drawing.PointF.Empty));
            AnnotationsUpdateResponse saved = site.Client.AnnotationsUpdate(new AnnotationsUpdateRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, DocumentID = version,
                PageAnnotations = new[] { new PageAnnotations { Page = 1, Annotations = new[] { new Annotation { Data = AnnotationInformation.Serialize(rect) } } } } });
            Assert.Equal("0", saved.ResultInfo.ResultCode);
            string query = site.Session() + "&databaseId=" + site.Services.DatabaseID + "&documentId=" + version;
            ClientAnswer first = site.Get("WebImageViewer.aspx", query);

            const string field = "id=\"__VIEWSTATE\" value=\"";
            string viewState = first.Text.Substring(first.Text.IndexOf(field) + field.Length);
            // a click on the first thumbnail, posted as the viewer's script posts it: to the page of the
            // viewers' ids (atala_id)
            string thumbnails = first.Text.Substring(first.Text.IndexOf("<span id=\"gen_tv_") + 10);
            thumbnails = thumbnails.Substring(0, thumbnails.IndexOf('"'));
            ClientAnswer postback = site.Post("WebImageViewer.aspx", query + "&atala_id=" + thumbnails, "__VIEWSTATE=" +
                System.Web.HttpUtility.UrlEncode(viewState.Substring(0, viewState.IndexOf('"'))) + "&__EVENTTARGET=" + thumbnails + "&__EVENTARGUMENT=0");
            Assert.True(ShowsTheRectangle(postback.Text));
        }

        Guid WithFile(Guid version, string name, int pages, int page, bool before)
        {
            Assert.Equal("0", site.Client.DocumentInsertPage(new DocumentInsertPageRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version, FileInfo = new[] { Tiff(name, pages) }, InsertPage = page, InsertBefore = before }).ResultInfo.ResultCode);
            return version;
        }

        string Files(Guid version)
        {
            return (string)site.Scalar("SELECT string_agg(CaptureFileName || ' ' || SeqPageNumber, ', ' ORDER BY SeqPageNumber) FROM FTBPageInfo WHERE VersionID = @p0", version);
        }

        RenderPagesRespond Render(Guid version, int pages)
        {
            return site.Client.RenderPages(new RenderPagesRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, DocumentId = version, StartPage = 1, EndPage = pages });
        }

        // A page of 400x200 and a file of two pages of 300x200: pages 1 and 3 turn.
        [Fact]
        public void RotatedPagesAreThoseAskedFor()
        {
            Guid version = WithFile(site.Store("6101"), "rot2.tif", 2, 1, false);
            foreach (int page in new[] { 1, 3 })
                Assert.Equal("0", site.Client.RotateDocumentPage(new RotateDocumentPageRequest { UserInfo = site.User, DatabaseId = site.Services.DatabaseID, VersionId = version, AddAngle = 90, PageToRotate = page }).ResultInfo.ResultCode);
            RenditionInfo images = Render(version, 3).DocumentResults.Documents[0].RenderedImages;
            Assert.Equal("200x400 300x200 200x300", string.Join(" ", Array.ConvertAll(images.Files, f => { using (var page = new System.Drawing.Bitmap(Path.Combine(site.Site, images.DocumentPath, f))) return page.Width + "x" + page.Height; })));
        }

        [Fact]
        public void ARangeOfTwoFilesMovesBackAndForthInOrder()
        {
            Guid version = WithFile(WithFile(site.Store("6201"), "mv2.tif", 2, 1, false), "mv1.tif", 1, 3, false);
            DocumentReorderPagesRequest move = new DocumentReorderPagesRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, DocumentID = version, StartPageNumber = 2, EndPageNumber = 4, DestPageNumber = 1, ReorderBefore = true };
            Assert.Equal("0", site.Client.DocumentReorderPages(move).ResultInfo.ResultCode);
            Assert.Equal("mv2.tif 1, mv1.tif 3, receipt.tif 4", Files(version));
            move.StartPageNumber = 1; move.EndPageNumber = 3; move.DestPageNumber = 4; move.ReorderBefore = false;
            Assert.Equal("0", site.Client.DocumentReorderPages(move).ResultInfo.ResultCode);
            Assert.Equal("receipt.tif 1, mv2.tif 2, mv1.tif 4", Files(version));
        }

        [Fact]
        public void DocumentsMergedAtTheFrontComeFirstInOrder()
        {
            Guid version = WithFile(site.Store("6301"), "mg2.tif", 2, 1, true);
            DocumentMergeResponse merged = site.Client.DocumentMerge(new DocumentMergeRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version, SourceDatabaseID = site.Services.DatabaseID,
                SourceVersionIDs = new[] { WithFile(site.Store("6302"), "mga.tif", 1, 1, true), WithFile(site.Store("6303"), "mgb.tif", 1, 1, true) } });
            Assert.True(merged.ResultInfo.ResultCode == "0", merged.ResultInfo.ResultMessage);
            Assert.Equal("mga.tif 1, receipt.tif 2, mgb.tif 3, receipt.tif 4, mg2.tif 5, receipt.tif 7", Files(version));
        }

        [Fact]
        public void ADuplicateAndACopyRenderAfterTheOriginalIsDeleted()
        {
            Guid version = site.Store("6401");
            Assert.Equal("0", site.Client.DocumentDuplicate(new DocumentDuplicateRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionIDs = new[] { version } }).ResultInfo.ResultCode);
            Assert.Equal("0", site.Client.DocumentCopy(new DocumentCopyRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionIDs = new[] { version }, NewDatabaseID = site.Services.DatabaseID, NewParentFolderID = site.Folder }).ResultInfo.ResultCode);
            Assert.Equal("0", site.Client.DocumentDelete(new DocumentDeleteRequest { UserInfo = site.User, DatabaseID = site.Services.DatabaseID, VersionID = version }).ResultInfo.ResultCode);
            string[] copies = ((string)site.Scalar("SELECT string_agg(VersionID::text, ',') FROM FTBDocument WHERE Name = 'Receipt 6401'")).Split(',');
            Assert.Equal(2, copies.Length);
            foreach (string copy in copies)
                Assert.Equal("0", Render(new Guid(copy), 1).ResultInfo.ResultCode);
        }

        [Fact]
        public void AnAdhocRenderGivesEveryPage()
        {
            Assert.Equal(3, site.Client.AdhocRenderPages(new AdhocRenderRequest { UserInfo = site.User, FilePath = Tiff("adhoc3.tif", 3) }).RenderInfo.Files.Length);
        }

        [Fact]
        public void ACsvOfTwoLinesImportsTwoDocumentsWithTheirValues()
        {
            string csv = Path.Combine(site.Services.Folder, "import.csv");
            File.WriteAllText(csv, "Imported 1,,6501," + Tiff("imp1.tif", 1) + "\nImported 2,,6502," + Tiff("imp2.tif", 2) + "\n");
            ImportDataAndDocsResponse imported = site.Client.ImportDataAndDocs(new ImportDataAndDocsRequest { UserInfo = site.User, ImportDDInfo = new ImportDataAndDocsInfo { DataFile = csv, DBID = site.Services.DatabaseID, DestinationFolderOrInboxID = site.Folder, TypeID = site.Type } });
            Assert.True(imported.ResultInfo.ResultCode == "0", imported.ResultInfo.ResultMessage);
            string[] versions = ((string)site.Scalar("SELECT string_agg(VersionID::text, ',' ORDER BY Name) FROM FTBDocument WHERE Name LIKE 'Imported %'")).Split(',');
            Assert.Equal(new[] { "6501 1", "6502 2" }, Array.ConvertAll(versions, v => Get(new Guid(v)).FieldData[0] + " " + Get(new Guid(v)).PageCount));
        }
    }
}
