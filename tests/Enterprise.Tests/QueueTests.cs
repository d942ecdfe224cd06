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
    /// A system database of the queue tests' own (a copy of the test database, dropped at the
    /// end), which is also the document database, with a signed-in user, a Source and a Target
    /// folder; the site's configuration (033 web.config) pointed at it, which the queue service
    /// reads as its own (LoadConfig copies the site's sections on Windows); and the
    /// AdministrationService and DocumentService hosted in an application domain of that
    /// configuration.
    /// </summary>
    public class QueueFixture : IDisposable
    {
        public readonly string Folder = TestPaths.NewFolder();
        public readonly string Config;
        public readonly string UserName = "FORTIS\\QUEUETESTER";
        public readonly string Token = Guid.NewGuid().ToString();
        public readonly Guid UserID = Guid.NewGuid();
        public readonly Guid DatabaseID = Guid.NewGuid();
        public readonly Guid SourceFolderID = Guid.NewGuid();
        public readonly Guid TargetFolderID = Guid.NewGuid();
        public readonly Guid TypeID = Guid.NewGuid();
        public readonly string Address;
        public readonly string Connection;
        readonly TestDatabase database = new TestDatabase();
        readonly string maintenance;
        readonly string name = "queuetest" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly AppDomain domain;
        readonly QueueServicesHost host;

        public QueueFixture()
        {
            var builder = new Npgsql.NpgsqlConnectionStringBuilder(database.ConnectionString);
            string template = builder.Database;
            builder.Database = "postgres";
            maintenance = builder.ConnectionString;
            Sql(maintenance, "CREATE DATABASE " + name + " TEMPLATE " + template);
            builder.Database = name;
            Connection = builder.ConnectionString;

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/FortisBlueServices/";
            listener.Stop();
            foreach (string sub in new[] { "files", "log", "license", "export", "archive" })
                Directory.CreateDirectory(Path.Combine(Folder, sub));
            Config = Path.Combine(Folder, "site.config");
            File.WriteAllText(Config, File.ReadAllText(Path.Combine(TestDatabase.SourceRoot(), "033_FortisBlueServices", "web.config"))
                .Replace("/tmp/fortis-run", Folder).Replace("Port=55432", "Port=" + builder.Port)
                .Replace("value=\"fortissystem\"", "value=\"" + name + "\"")
                .Replace("<add key=\"RefreshUsersOnStartup\" value=\"Yes\" />", "<add key=\"RefreshUsersOnStartup\" value=\"No\" />")
                // the rendition service (037) that an import calls, hosted beside the services
                .Replace("http://127.0.0.1:8740/RenditionService/", Address + "RenditionService/"));
            Seed(builder.Port);

            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Config };
            domain = AppDomain.CreateDomain("QueueServices", null, setup);
            host = (QueueServicesHost)domain.CreateInstanceAndUnwrap(typeof(QueueServicesHost).Assembly.FullName, typeof(QueueServicesHost).FullName);
            host.Open(Address);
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
        /// As DocumentServiceFixture: the user in the product's users group, the database listed
        /// as a document database of that group holding its own row, and a live token of the user
        /// from 127.0.0.1, and the System account, as which the queue service works, in that group
        /// too; here the folders and the type grant both every right.
        /// </summary>
        void Seed(int port)
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            Guid group = Guid.NewGuid();
            string session = Convert.ToBase64String(new SHA1CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("127.0.0.1" + UserName)));
            Run(helper, "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'User', 0, GETUTCDATE(), GETUTCDATE())", UserID, UserName);
            Run(helper, "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'Group', 0, GETUTCDATE(), GETUTCDATE())", group, "FORTIS\\FORTISBLUEUSERS");
            Guid system = new Guid("c4cc3d78-bd60-49b9-93dc-9a8cfac5b5d0");
            foreach (string table in new[] { "FTBGroupMembership", "FTBFlatGroupMembership" })
                foreach (Guid member in new[] { UserID, system })
                    Run(helper, "INSERT INTO [" + table + "] ([GroupID], [UserID]) VALUES (@p0, @p1)", group, member);
            Run(helper, "INSERT INTO [FTBSysDatabase] ([DbID], [DBMSName], [Version], [Name], [DBUser], [DBAdmin], [DateCreated], [DateModified], [SvrName], [Provider], [ConnectionOptions], [Description], [UserDB], [Online]) VALUES (@p0, @p1, '', 'Documents', @p2, @p2, now(), now(), @p3, 'PostgreSql', 'Username=postgres;', '', 1, 1)", DatabaseID, name, group, "127.0.0.1;Port=" + port);
            Run(helper, "INSERT INTO [FTBDatabase] ([DbID], [Name], [Version], [Flags]) VALUES (@p0, 'Documents', '', 0)", DatabaseID);
            Guid root = Guid.NewGuid();
            Guid acl = Guid.NewGuid();
            byte[] all = Enumerable.Repeat((byte)0xFF, 81).ToArray();
            Run(helper, "INSERT INTO [FTBACL] ([Name], [ListID], [OwnerID], [DateCreated], [DateModified], [Description]) VALUES ('Everything', @p0, @p1, now(), now(), '')", acl, system);
            foreach (Guid member in new[] { UserID, system })
                Run(helper, "INSERT INTO [FTBACLPermissions] ([ListID], [UserID], [FolderView], [MasterDocumentView], [OldDocumentView], [QueryView], [TypeView], [TypeAdd], [InboxView], [Permissions]) VALUES (@p0, @p1, true, true, true, true, true, true, true, @p2)", acl, member, all);
            // the root folder keeps its files in the archive folder of the run, the others inherit it
            Guid storage = Guid.NewGuid();
            Run(helper, "INSERT INTO [FTBStorage] ([StorageID], [VolumeLabel], [StoragePath]) VALUES (@p0, '', @p1)", storage, Path.Combine(Folder, "archive"));
            foreach (object[] folder in new[] { new object[] { root, Guid.Empty, "Root", storage }, new object[] { SourceFolderID, root, "Source", DBNull.Value }, new object[] { TargetFolderID, root, "Target", DBNull.Value } })
            {
                Run(helper, "INSERT INTO [FTBContainer] ([ContainerID], [TypeID], [ParentID], [OwnerID], [Attributes], [MarkedAsDeleted], [Name], [StorageID], [DateCreated], [DateModified], [Description]) VALUES (@p0, '00000000-0000-0000-0000-000000000000', @p1, @p2, 0, false, @p3, @p4, now(), now(), '')", folder[0], folder[1], system, folder[2], folder[3]);
                Run(helper, "INSERT INTO [FTBObjectSecurity] ([ObjectID], [ListID], [OwnerID], [ObjectType]) VALUES (@p0, @p1, @p2, 3)", folder[0], acl, system);
            }
            // A document type as an installed type leaves it (RWFortisType.Add checks the
            // licence's type limit): its data dictionary field, the type and its field, under the
            // access list of the folders.
            Guid dd = Guid.NewGuid(), field = Guid.NewGuid();
            Run(helper, "INSERT INTO [FTBDataDictionary] ([DDFieldID], [Name], [ColumnName], [FieldName], [DataType], [Size], [Precision], [Scale], [FieldType], [DateCreated], [DateModified], [Description]) VALUES (@p0, 'Invoice No', 'InvoiceNo', 'Invoice No', 'Character', 20, 0, 0, 0, GETUTCDATE(), GETUTCDATE(), '')", dd);
            Run(helper, "INSERT INTO [FTBType] ([TypeID], [Name], [TableName], [ViewName], [Attributes], [DateCreated], [DateModified], [Description], [AutoCreateFolder], [PrimaryFieldID]) VALUES (@p0, 'Invoice', 'FTBuInvoice', '', 257, GETUTCDATE(), GETUTCDATE(), '', '', @p1)", TypeID, field);
            Run(helper, "INSERT INTO [FTBField] ([FieldID], [TypeID], [DDFieldID], [Position], [Attributes]) VALUES (@p0, @p1, @p2, 1, 0)", field, TypeID, dd);
            Run(helper, "INSERT INTO [FTBObjectSecurity] ([ObjectID], [ListID], [OwnerID], [ObjectType]) VALUES (@p0, @p1, @p2, 1)", TypeID, acl, Guid.Empty);
            helper.ExecuteNonQuery(Connection, CommandType.StoredProcedure, "fsp_SetNewToken",
                helper.GetParameter("@token", Token), helper.GetParameter("@productid", "Base Client"),
                helper.GetParameter("@sessionid", session), helper.GetParameter("@username", UserName),
                helper.GetParameter("@timeout", 1200), helper.GetParameter("@groupid", group.ToString()));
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
            DataSet rows = helper.ExecuteDataset(Connection, CommandType.Text, "SELECT d.[Name] FROM [FTBDocument] d JOIN [FTBContainer] c ON c.[ContainerID] = d.[FolderID] WHERE c.[ParentID] = @p0 AND c.[Name] = @p1",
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
            Sql(maintenance, "DROP DATABASE " + name + " WITH (FORCE)");
            database.Dispose();
        }
    }

    public class QueueServicesHost : MarshalByRefObject
    {
        ServiceHost admin;
        ServiceHost documents;
        ServiceHost rendition;

        public void Open(string address)
        {
            rendition = new ServiceHost(typeof(DORLERIA.FortisBlue.Services.RenditionService.Service1), new Uri(address + "RenditionService/"));
            rendition.AddServiceEndpoint(typeof(DORLERIA.FortisBlue.Services.RenditionService.IService1), new BasicHttpBinding(), "");
            rendition.Open();
            admin = new ServiceHost(typeof(AdministrationService), new Uri(address + "AdministrationService.svc"));
            admin.Open();
            documents = new ServiceHost(typeof(DocumentService), new Uri(address + "DocumentService.svc"));
            documents.Open();
        }

        public void Close()
        {
            admin.Close();
            documents.Close();
            rendition.Close();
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
    }
}
