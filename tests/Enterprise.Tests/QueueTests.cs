using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.MsmqIntegration;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Document = DORLERIA.Fortis.OAL.Internal.Document;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel;
using MsmqIntegration;
using Xunit;
using Process = System.Diagnostics.Process;

namespace Enterprise.Tests
{
    /// <summary>
    /// A database server of the queue tests' own (stopped at the end) whose system database holds
    /// a signed-in administrator; the site's configuration (033 web.config) pointed at
    /// it, which the queue service reads as its own (LoadConfig copies the site's sections on
    /// Windows); the AdministrationService and DocumentService hosted in an application domain of
    /// that configuration; and a document database that the administrator made through
    /// DatabaseCreate in a PostgreSQL database of its own, with the default security policy, and
    /// a Source and a Target folder in it. No rights are granted to the system user.
    /// </summary>
    public class QueueFixture : IDisposable
    {
        public readonly string Folder = TestPaths.NewFolder();
        public readonly string Config;
        public readonly string UserName = "FORTIS\\QUEUETESTER";
        public readonly string Token = Guid.NewGuid().ToString();
        public readonly Guid UserID = Guid.NewGuid();
        public readonly Guid DatabaseID;
        public readonly Guid SourceFolderID;
        public readonly Guid TargetFolderID;
        public readonly Guid TypeID;
        public readonly string Address;
        public readonly string Connection;
        public readonly string DocumentConnection;
        readonly TestDatabase database = new TestDatabase(true);
        readonly AppDomain domain;
        readonly OwnDatabaseHost host;

        public QueueFixture()
        {
            Connection = database.ConnectionString;
            Sql(Connection, "CREATE DATABASE documents");
            var builder = new Npgsql.NpgsqlConnectionStringBuilder(Connection) { Database = "documents" };
            DocumentConnection = builder.ConnectionString;

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/FortisBlueServices/";
            listener.Stop();
            foreach (string sub in new[] { "files", "log", "license", "export", "archive" })
                Directory.CreateDirectory(Path.Combine(Folder, sub));
            Config = Path.Combine(Folder, "site.config");
            File.WriteAllText(Config, File.ReadAllText(Path.Combine(TestDatabase.SourceRoot(), "033_FortisBlueServices", "web.config"))
                .Replace("/tmp/fortis-run", Folder).Replace("Port=55432", "Port=" + builder.Port)
                .Replace("<add key=\"RefreshUsersOnStartup\" value=\"Yes\" />", "<add key=\"RefreshUsersOnStartup\" value=\"No\" />")
                // the rendition service (037) that an import calls, hosted beside the services
                .Replace("http://127.0.0.1:8740/RenditionService/", Address + "RenditionService/"));
            Guid group = Seed();

            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Config };
            domain = AppDomain.CreateDomain("QueueServices", null, setup);
            host = (OwnDatabaseHost)domain.CreateInstanceAndUnwrap(typeof(OwnDatabaseHost).Assembly.FullName, typeof(OwnDatabaseHost).FullName);
            host.Open(Address);

            // the users group as the database's users and administrators, the default policy
            DatabaseCreateResponse created = NewClient<IAdministrationService>("AdministrationService.svc").DatabaseCreate(new DatabaseCreateRequest
            {
                UserInfo = Session(),
                DBProps = new DatabaseProperties(new DORLERIA.FortisBlue.Server.DataContracts.DatabaseProperties { Name = "Documents", DBMSName = "documents", RootFolderArchivePath = Path.Combine(Folder, "archive"), DbUserID = group, DbAdminID = group, RootFolderSecurityPolicyID = new Guid("93e9b73f-fbca-449f-b125-a197ef82ccd0") }),
            });
            Assert.Equal("0", created.ResultInfo.ResultCode);
            DatabaseID = created.DBProps.ID;
            SourceFolderID = CreateFolder("Source");
            TargetFolderID = CreateFolder("Target");
            // A document type as an installed type leaves it (RWFortisType.Add checks the
            // licence's type limit), added after the database, whose creation reads the
            // licence when the system database has types.
            TypeID = ObjectAccessLayerTests.AddInvoiceType(AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql"), Connection)[0];
        }

        Guid CreateFolder(string folder)
        {
            FolderCreateResponse created = NewClient<IDocumentService>("DocumentService.svc").FolderCreate(new FolderCreateRequest { UserInfo = Session(), DatabaseID = DatabaseID, ParentFolderID = Guid.Empty, FolderInfo = new DORLERIA.FortisBlue.DataContracts.Folder { Name = folder, StorageLocationIsInherited = true } });
            Assert.Equal("Success", created.ResultInfo.ResultMessage);
            return created.FolderInfo.ID;
        }

        static void Sql(string connection, string sql)
        {
            using (var npgsql = new Npgsql.NpgsqlConnection(connection))
            {
                npgsql.Open();
                using (var command = new Npgsql.NpgsqlCommand(sql, npgsql))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The administrator in the product's users group and a live token of the user from
        /// 127.0.0.1, as after a sign-in; the group's ID.
        /// </summary>
        Guid Seed()
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            Guid group = Guid.NewGuid();
            string session = Convert.ToBase64String(new SHA1CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("127.0.0.1" + UserName)));
            Run(helper, "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'User', 3, GETUTCDATE(), GETUTCDATE())", UserID, UserName);
            Run(helper, "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'Group', 0, GETUTCDATE(), GETUTCDATE())", group, "FORTIS\\FORTISBLUEUSERS");
            // the site's directory provider takes the administrators group's members as administrators
            Guid admins = Guid.NewGuid();
            Run(helper, "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'Group', 0, GETUTCDATE(), GETUTCDATE())", admins, "FORTIS\\FORTISBLUEADMINS");
            foreach (string table in new[] { "FTBGroupMembership", "FTBFlatGroupMembership" })
            {
                Run(helper, "INSERT INTO [" + table + "] ([GroupID], [UserID]) VALUES (@p0, @p1)", group, UserID);
                Run(helper, "INSERT INTO [" + table + "] ([GroupID], [UserID]) VALUES (@p0, @p1)", admins, UserID);
            }
            helper.ExecuteNonQuery(Connection, CommandType.StoredProcedure, "fsp_SetNewToken",
                helper.GetParameter("@token", Token), helper.GetParameter("@productid", "Base Client"),
                helper.GetParameter("@sessionid", session), helper.GetParameter("@username", UserName),
                helper.GetParameter("@timeout", 1200), helper.GetParameter("@groupid", group.ToString()));
            return group;
        }

        public void Run(AdoHelper helper, string sql, params object[] values)
        {
            IDataParameter[] parameters = new IDataParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
                parameters[i] = helper.GetParameter("@p" + i, values[i]);
            helper.ExecuteNonQuery(Connection, CommandType.Text, sql, parameters);
        }

        public DORLERIA.FortisBlue.DataContracts.UserInfo Session()
        {
            return new DORLERIA.FortisBlue.DataContracts.UserInfo { UserName = UserName, AuthenticationToken = Token, IPAddress = "127.0.0.1", ProductID = "Base Client" };
        }

        /// <summary>
        /// A one-page image (or the text given) uploaded and imported as an Invoice document into a
        /// folder, as a client does through DocumentService; the new version's ID.
        /// </summary>
        public Guid Import(Guid folderID, string name, string text = null)
        {
            IDocumentService documents = NewClient<IDocumentService>("DocumentService.svc");
            byte[] image;
            using (var bitmap = new System.Drawing.Bitmap(100, 50))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                image = text == null ? stream.ToArray() : Encoding.ASCII.GetBytes(text);
            }
            UploadResponse upload = documents.Upload(new UploadRequest { UserInfo = Session(), DatabaseID = DatabaseID, DestinationFolderID = folderID, Bytes = image, SequenceNumber = 1, OriginalFilename = name + (text == null ? ".png" : ".txt"), Source = CaptureSource.Import });
            Assert.Equal("0", upload.ResultInfo.ResultCode);
            ImportResponse import = documents.Import(new ImportRequest
            {
                UserInfo = Session(), FileInfo = new[] { upload.UploadID.ToString() },
                Import = new ImportInfo { DBID = DatabaseID, DestinationFolderOrInboxID = folderID, TypeID = TypeID, Name = name, FieldData = new object[] { name }, ImageEnhancementSettings = new ImageEnhancementSettings() },
            });
            Assert.Equal("0", import.ResultInfo.ResultCode);
            return import.VersionIDs[0];
        }

        /// <summary>
        /// The names of the documents in the folder of that name under a parent folder.
        /// </summary>
        public string[] DocumentNames(Guid parentID, string folder)
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            DataSet rows = helper.ExecuteDataset(DocumentConnection, CommandType.Text, "SELECT d.[Name] FROM [FTBDocument] d JOIN [FTBContainer] c ON c.[ContainerID] = d.[FolderID] WHERE c.[ParentID] = @p0 AND c.[Name] = @p1",
                helper.GetParameter("@p0", parentID), helper.GetParameter("@p1", folder));
            return rows.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r[0]).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        public T NewClient<T>(string service)
        {
            return new ChannelFactory<T>(new BasicHttpBinding { MaxReceivedMessageSize = 104857600 }, new EndpointAddress(Address + service)).CreateChannel();
        }

        public void Dispose()
        {
            host.Close();
            AppDomain.Unload(domain);
            Npgsql.NpgsqlConnection.ClearAllPools();
            database.Dispose();
        }
    }

    /// <summary>
    /// The FortisBlue queue service (021) run as mono-service starts it, fed through the folder
    /// queue that stands in for MSMQ.
    /// </summary>
    [Collection("Database")]
    public class QueueTests : IClassFixture<QueueFixture>, IDisposable
    {
        readonly QueueFixture fixture;
        readonly string runDir = TestPaths.NewFolder();
        readonly string queues;
        readonly string log;

        public QueueTests(QueueFixture fixture)
        {
            this.fixture = fixture;
            queues = Path.Combine(runDir, "queues");
            log = Path.Combine(runDir, "queue.log");
            // the service writes into its own config (LoadConfig): it runs from a copy
            string bin = Path.Combine(TestDatabase.SourceRoot(), "021_DORLERIA", "bin", "Debug");
            foreach (string file in Directory.GetFiles(bin))
                File.Copy(file, Path.Combine(runDir, Path.GetFileName(file)));
            // the site's sections, as LoadConfig copies them, with a log of its own
            File.WriteAllText(Path.Combine(runDir, "FortisBlueQueue.exe.config"), File.ReadAllText(fixture.Config)
                .Replace(Path.Combine(fixture.Folder, "log", "FortisBlueServices.log"), log));
            var start = new ProcessStartInfo("mono-service", "-l:service.lock -d:. FortisBlueQueue.exe")
            {
                UseShellExecute = false,
                WorkingDirectory = runDir,
            };
            start.EnvironmentVariables["FORTISBLUE_QUEUES"] = queues;
            Process.Start(start).WaitForExit();
            // the service creates its queues once it has started
            Wait(() => Directory.Exists(Path.Combine(queues, "FortisBlueMove")));
        }

        public void Dispose()
        {
            string lockFile = Path.Combine(runDir, "service.lock");
            if (File.Exists(lockFile))
                Process.GetProcessById(int.Parse(File.ReadAllText(lockFile).Trim())).Kill();
        }

        static void Wait(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
                Thread.Sleep(100);
            Assert.True(done());
        }

        // sends as ObjectAccessLayer does: a one-way call on the copy queue
        void QueueCopyItem(FortisCopyQueueItem item)
        {
            Environment.SetEnvironmentVariable("FORTISBLUE_QUEUES", queues);
            var binding = new CustomBinding(new BinaryMessageEncodingBindingElement(), new FolderQueueTransportBindingElement());
            var factory = new ChannelFactory<IFortisCopyQueueProcessing>(binding, new EndpointAddress(@"msmq.formatname:DIRECT=OS:.\private$\FortisBlueFolder"));
            factory.Endpoint.Behaviors.Add(new MsmqMessageFormatting());
            factory.CreateChannel().ProcessFortisCopyItem(new MsmqMessage<FortisCopyQueueItem>(item));
        }

        [Fact]
        public void CopyQueueRefusesAnItemTypeItDoesNotHandle()
        {
            // a move on the copy queue is logged as unsupported and taken off the queue, not retried
            QueueCopyItem(new FortisCopyQueueItem { ItemType = QueueItemType.MoveDocument, ObjectID = Guid.NewGuid() });
            Wait(() => File.Exists(log) && File.ReadAllText(log).Contains(" ERROR "));
            Thread.Sleep(1000);
            Assert.Empty(Directory.GetFiles(Path.Combine(queues, "FortisBlueFolder"), "*.msg"));
            Assert.DoesNotContain("WARNING", File.ReadAllText(log));
        }

        [Fact]
        public void ObjectAccessLayerCopyCloseReachesTheService()
        {
            // ObjectAccessLayer's own send (Document.QueueActivityClose, which CopyDocsInFolder
            // calls after queuing the copies) goes into the copy queue's folder, and the service
            // takes it from there (closing the activity then needs the database)
            Environment.SetEnvironmentVariable("FORTISBLUE_QUEUES", queues);
            object document = FormatterServices.GetUninitializedObject(typeof(Document));
            typeof(Document).GetMethod("QueueActivityClose", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(document, new object[] { Guid.NewGuid() });
            Wait(() => Directory.GetFiles(queues, "*.*", SearchOption.AllDirectories).All(f => Path.GetFileName(f) == ".transactional"));
            Assert.Equal(new[] { "FortisBlue", "FortisBlueEmail", "FortisBlueFolder", "FortisBlueMove" },
                Directory.GetDirectories(queues).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void ACopyThatCannotBeDoneLandsInTheQueueErrors()
        {
            // a copy of a document into a folder that is no longer there fails, is queued again
            // once (MSMQRetryCount 0), fails again and is handed to the error queue, which
            // AdministrationService lists (021 writes an error only for a document whose
            // properties it can read: an item naming no document at all is dropped)
            Guid version = fixture.Import(fixture.TargetFolderID, "ACME 4713");
            QueueCopyItem(new FortisCopyQueueItem { ItemType = QueueItemType.CopyDocument, DatabaseID = fixture.DatabaseID, ObjectID = version, DestinationFolderID = Guid.NewGuid(), User = new User { ID = fixture.UserID } });
            IAdministrationService admin = fixture.NewClient<IAdministrationService>("AdministrationService.svc");
            QueueErrorInfo[] errors = null;
            Wait(() => (errors = admin.QueueErrorGetList(new QueueErrorGetListRequest { UserInfo = fixture.Session() }).QueueErrorInfos).Any(e => e.ObjectID == version));
            QueueErrorInfo error = errors.Single(e => e.ObjectID == version);
            Assert.Equal(QueueItemType.CopyDocument, error.ItemType);
            Assert.Equal(fixture.DatabaseID, error.DatabaseID);
            Assert.Contains("ACME 4713", error.ErrorText);
        }

        [Fact]
        public void AFolderCopyOfTwoDocumentsIsDoneByTheService()
        {
            // DocumentService's FolderCopy makes the new folder under Target and queues a copy of
            // each document (016 Document.CopyDocsInFolder); the running service copies them there,
            // an image and a text file (whose pages the rendition service counts)
            Environment.SetEnvironmentVariable("FORTISBLUE_QUEUES", queues);
            fixture.Import(fixture.SourceFolderID, "ACME 4711");
            fixture.Import(fixture.SourceFolderID, "ACME 4712", "Invoice 4712 from ACME");
            IDocumentService documents = fixture.NewClient<IDocumentService>("DocumentService.svc");
            FolderCopyResponse copy = documents.FolderCopy(new FolderCopyRequest { UserInfo = fixture.Session(), DatabaseID = fixture.DatabaseID, FolderID = fixture.SourceFolderID, NewDatabaseID = fixture.DatabaseID, NewParentFolderID = fixture.TargetFolderID, IncludeDocuments = true });
            Assert.Equal("0", copy.ResultInfo.ResultCode);
            Wait(() => fixture.DocumentNames(fixture.TargetFolderID, "Source").Length == 2);
            Assert.Equal(new[] { "ACME 4711", "ACME 4712" }, fixture.DocumentNames(fixture.TargetFolderID, "Source"));
        }

        // An attachments-only IMAP monitor of run/mail.sh's mailbox (one message, a file attached),
        // saved as the site saves it (NOAL, in a domain of the site's configuration), is run through
        // AdministrationService's EmailInboxMonitorInit, which hands it to the e-mail queue (016
        // EmailInboxMonitorBase.AddToQueue); the service takes it from FortisBlueEmail and imports
        // the attachment into the monitor's folder, named by the message's subject
        [Fact]
        public void AnEmailMonitorRunIsTakenFromTheEmailQueue()
        {
            string mail = Path.Combine(TestDatabase.SourceRoot(), "run", "mail.sh");
            int imap = SchedulerServiceFixture.FreePort();
            File.WriteAllText(Path.Combine(runDir, "1.eml"), "From: clerk@example.com\nSubject: M-301\nContent-Type: multipart/mixed; boundary=b\n\n--b\n\nSee the file\n--b\nContent-Disposition: attachment; filename=r1.txt\n\nReceipt 1\n--b--\n");
            Process.Start("env", "MAIL_IMAP_PORT=" + imap + " MAIL_POP3_PORT=" + SchedulerServiceFixture.FreePort() + " bash " + mail + " start " + runDir + "/mail " + runDir + "/1.eml").WaitForExit();
            AppDomain domain = AppDomain.CreateDomain("Monitor", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = fixture.Config });
            try
            {
                domain.SetData("monitor", new object[] { imap, fixture.DatabaseID, fixture.TargetFolderID, fixture.TypeID });
                domain.DoCallBack(SaveMonitor);
                Environment.SetEnvironmentVariable("FORTISBLUE_QUEUES", queues);
                IAdministrationService admin = fixture.NewClient<IAdministrationService>("AdministrationService.svc");
                Assert.Equal("0", admin.EmailInboxMonitorInit(new EmailInboxMonitorInitRequest { UserInfo = fixture.Session(), ID = (int)domain.GetData("id") }).ResultInfo.ResultCode);
                AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
                Guid root = (Guid)helper.ExecuteDataset(fixture.DocumentConnection, CommandType.Text, "SELECT [ParentID] FROM [FTBContainer] WHERE [ContainerID] = @p0", helper.GetParameter("@p0", fixture.TargetFolderID)).Tables[0].Rows[0][0];
                Wait(() => fixture.DocumentNames(root, "Target").Contains("M-301"));
            }
            finally
            {
                AppDomain.Unload(domain);
                Process.Start("bash", mail + " stop " + runDir + "/mail").WaitForExit();
            }
        }

        static void SaveMonitor()
        {
            object[] values = (object[])AppDomain.CurrentDomain.GetData("monitor");
            var monitor = (EmailInboxMonitorData)FormatterServices.GetUninitializedObject(typeof(EmailInboxMonitorData));
            monitor.Name = monitor.AccountType = "IMAP";
            monitor.ImportAttachmentsOnly = true;
            monitor.User = "monitor"; monitor.Password = "monitor-pw"; monitor.IncomingMailServer = "127.0.0.1"; monitor.IncomingMailServerPort = (int)values[0];
            monitor.Database = (Guid)values[1]; monitor.Folder = (Guid)values[2]; monitor.DocType = (Guid)values[3];
            AppDomain.CurrentDomain.SetData("id", new DORLERIA.FortisBlue.OAL.NOAL(true).EmailInboxMonitorUpdate(monitor));
        }
    }
}
