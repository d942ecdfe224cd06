using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.OAL;
using Xunit;
using S = DORLERIA.FortisBlue.Server.DataContracts;
using DC = DORLERIA.FortisBlue.DataContracts;

namespace Enterprise.Tests
{
    /// <summary>
    /// The NOAL session facade over the object access layer, against the PostgreSQL system
    /// database, set up as in ObjectAccessLayerTests: an application domain whose configuration
    /// names the test database, and sessions that begin behind the licence check (the user's token
    /// is already in FTBAuthentication, as after a sign-in).
    /// </summary>
    [Collection("Database")]
    public class NoalTests
    {
        // Upper case, as UserGrp looks names up (SQL Server compares them without case).
        const string Admin = "LOCAL\\NOALADMIN";
        // The default access list of the system database.
        static readonly Guid DefaultAcl = new Guid("93E9B73F-FBCA-449F-B125-A197EF82CCD0");
        /// <summary>
        /// One domain for the whole class, kept in a static because xUnit makes a new instance for
        /// each test; the lock lets only the first instance build it.
        /// </summary>
        static AppDomain domain;
        static readonly object sync = new object();

        public NoalTests(TestDatabase database)
        {
            lock (sync)
            {
                // Later instances reuse the domain, users and database the first one made, so the
                // tests share them.
                if (domain != null)
                    return;
                string folder = TestPaths.NewFolder();
                string config = ObjectAccessLayerTests.OalConfig(folder, "noal.config", database.ConnectionString);
                AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
                Guid admins = Guid.NewGuid();
                Insert(helper, database.ConnectionString, admins, "LOCAL\\NOAL ADMINS", "Group", 0);
                Guid adminID = Guid.NewGuid();
                Insert(helper, database.ConnectionString, adminID, Admin, "User", (short)S.AccountLevel.SystemAdministrator);
                // The administrator joins the group in both membership tables, the plain one and
                // the flat one.
                foreach (string table in new[] { "FTBGroupMembership", "FTBFlatGroupMembership" })
                    helper.ExecuteNonQuery(database.ConnectionString, CommandType.Text, "INSERT INTO [" + table + "] ([GroupID], [UserID]) VALUES (@p0, @p1)",
                        helper.GetParameter("@p0", admins), helper.GetParameter("@p1", adminID));
                // The token the administrator's sign-in would have left, for the session id
                // Authentication gives a caller at 127.0.0.1.
                string session;
                using (var sha1 = new SHA1CryptoServiceProvider())
                    session = Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes("127.0.0.1" + Admin)));
                // The token is the one Session passes, stored with a timeout of 1200 and an empty
                // group id.
                helper.ExecuteNonQuery(database.ConnectionString, CommandType.StoredProcedure, "fsp_SetNewToken",
                    helper.GetParameter("@token", "token-noaladmin"), helper.GetParameter("@productid", "Base Client"),
                    helper.GetParameter("@sessionid", session), helper.GetParameter("@username", Admin),
                    helper.GetParameter("@timeout", 1200), helper.GetParameter("@groupid", Guid.Empty.ToString()));
                // "noaltest" plus eight lower-case hex digits of a new GUID gives 16 characters
                // and a new name on each run. The name is already lower case, so PostgreSQL keeps
                // it unquoted as given.
                string dbmsName = "noaltest" + Guid.NewGuid().ToString("N").Substring(0, 8);
                helper.ExecuteNonQuery(database.ConnectionString, CommandType.Text, "CREATE DATABASE " + dbmsName);
                AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
                AppDomain created = AppDomain.CreateDomain("NoalTests", null, setup);
                // The new domain has its own copies of the static fields, so whatever its steps
                // need crosses as domain data.
                created.SetData("folder", folder);
                created.SetData("dbms", dbmsName);
                created.SetData("admins", admins);
                created.SetData("connection", database.ConnectionString);
                // Set before the first step, because InDomain runs through this field; if that
                // step fails, the domain stays and no later instance repeats it.
                domain = created;
                InDomain("CreateDatabase");
            }
        }

        /// <summary>
        /// The name fills the user name, distinguished name and friendly name alike; type goes to
        /// UserType and level to AccountType.
        /// </summary>
        static void Insert(AdoHelper helper, string connectionString, Guid id, string name, string type, short level)
        {
            helper.ExecuteNonQuery(connectionString, CommandType.Text,
                "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) " +
                "VALUES (@p0, @p1, @p1, @p1, '', '', @p3, @p2, GETUTCDATE(), GETUTCDATE())",
                helper.GetParameter("@p0", id), helper.GetParameter("@p1", name), helper.GetParameter("@p2", level), helper.GetParameter("@p3", type));
        }

        // The caller as a service operation hands it on: token, product, user name, address.
        static NOAL Session(string token)
        {
            // The address and Admin must be the pair the stored session id was hashed from.
            return new NOAL(new DC.UserInfo { AuthenticationToken = token, ProductID = "Base Client", SessionID = "", UserName = Admin, Password = "", IPAddress = "127.0.0.1" });
        }

        // Runs a step of this class in the domain; what it throws comes back as text, since the
        // OAL's exceptions cannot cross domains.
        static void InDomain(string step)
        {
            domain.SetData("step", step);
            domain.SetData("error", null);
            // Dispatch runs in the test domain and reads the step name from that domain's data.
            domain.DoCallBack(Dispatch);
            string error = (string)domain.GetData("error");
            // A null error passes; otherwise the message is the step's exception text.
            Assert.True(error == null, error);
        }

        static void Dispatch()
        {
            try
            {
                // Steps must be private, static and without parameters. A name that is not found
                // gives null, and the exception that follows is not the one caught below.
                typeof(NoalTests).GetMethod((string)AppDomain.CurrentDomain.GetData("step"),
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // Only the step's own exception is kept, unwrapped from the reflection wrapper.
                AppDomain.CurrentDomain.SetData("error", e.InnerException.ToString());
            }
        }

        static Guid Db
        {
            // Meaningful only inside the test domain, after CreateDatabase has stored the id.
            get { return (Guid)AppDomain.CurrentDomain.GetData("db"); }
        }

        static void CreateDatabase()
        {
            NOAL noal = Session("token-noaladmin");
            // The same group serves as both the database's users and its administrators.
            S.DatabaseProperties props = new S.DatabaseProperties
            {
                Name = "NOAL Test",
                DBMSName = (string)AppDomain.CurrentDomain.GetData("dbms"),
                RootFolderArchivePath = Path.Combine((string)AppDomain.CurrentDomain.GetData("folder"), "archive"),
                DbUserID = (Guid)AppDomain.CurrentDomain.GetData("admins"),
                DbAdminID = (Guid)AppDomain.CurrentDomain.GetData("admins"),
                RootFolderSecurityPolicyID = DefaultAcl,
            };
            // The new database's id is kept for later steps, which read it through Db.
            AppDomain.CurrentDomain.SetData("db", noal.CreateDatabase(props));
        }

        // A session from the token lists the databases, the one it made among them, and makes a
        // folder under that database's root, which it reads back.
        static void ListDatabasesAndCreateFolder()
        {
            NOAL noal = Session("token-noaladmin");
            // Guid.Empty as the parent puts the folder under the root.
            Guid id = noal.CreateFolder(Db, Guid.Empty, new S.Folder { Name = "Contracts", StorageLocationIsInherited = true });
            AppDomain.CurrentDomain.SetData("folder", noal.GetFolder(Db, id).Name);
            // Only strings go back, and the host reads them with a cast.
            AppDomain.CurrentDomain.SetData("databases", noal.GetDatabases().Select(d => d.Name).ToArray());
        }

        [Fact]
        public void SessionFromTokenListsDatabasesAndMakesAFolder()
        {
            InDomain("ListDatabasesAndCreateFolder");
            // Contains rather than Equal, since the system database can list other databases too.
            Assert.Contains("NOAL Test", (string[])domain.GetData("databases"));
            Assert.Equal("Contracts", (string)domain.GetData("folder"));
        }

        // A document made as the Connector makes one (ServiceOperations Upload, then Import), and
        // read back as DocumentGetEx reads it: name, index value and file content. The type is
        // written as an installed type leaves it (ObjectAccessLayerTests.AddInvoiceType).
        static void CreateAndReadDocument()
        {
            NOAL noal = Session("token-noaladmin");
            Guid folder = noal.CreateFolder(Db, Guid.Empty, new S.Folder { Name = "Letters", StorageLocationIsInherited = true });
            // Sequence number 1; the returned upload id is handed to Import as a string.
            Guid upload = noal.PutFileBits(Db, folder, System.Text.Encoding.ASCII.GetBytes("Dear ACME, invoice 4711"), 1, "letter.txt", DC.CaptureSource.Import);
            Guid[] versions = Session("token-noaladmin").Import(new S.ImportInfo
            {
                DBID = Db, DestinationFolderOrInboxID = folder, TypeID = (Guid)AppDomain.CurrentDomain.GetData("type"), Name = "Letter 4711",
                FieldData = new object[] { "4711" }, ImageEnhancementSettings = new S.ImageEnhancementSettings(),
            }, new[] { upload.ToString() });
            S.Document doc = Session("token-noaladmin").GetDataEx(Db, versions[0]).Documents[0];
            AppDomain.CurrentDomain.SetData("read", new[] { doc.Name, doc.FieldData[0].ToString(), File.ReadAllText(doc.Fileinfo[0].Path) });
        }

        [Fact]
        public void DocumentIsCreatedAndReadBack()
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            string system = (string)domain.GetData("connection");
            // The type goes into the system database from this domain before the step. It is
            // removed in the finally block, since a type in FTBType makes later database creations
            // read the licence.
            Guid[] ids = ObjectAccessLayerTests.AddInvoiceType(helper, system);
            try
            {
                domain.SetData("type", ids[0]);
                InDomain("CreateAndReadDocument");
            }
            finally
            {
                ObjectAccessLayerTests.RemoveInvoiceType(helper, system, ids);
            }
            // Asserted after the cleanup, so a failing check still leaves the type removed.
            Assert.Equal(new[] { "Letter 4711", "4711", "Dear ACME, invoice 4711" }, (string[])domain.GetData("read"));
        }

        // A document imported through the session while the import's audit event is enabled.
        static void AuditedImport()
        {
            NOAL noal = Session("token-noaladmin");
            Guid folder = noal.CreateFolder(Db, Guid.Empty, new S.Folder { Name = "Archived", StorageLocationIsInherited = true });
            Guid upload = noal.PutFileBits(Db, folder, Encoding.ASCII.GetBytes("Invoice 4713"), 1, "invoice.txt", DC.CaptureSource.Import);
            Session("token-noaladmin").Import(new S.ImportInfo
            {
                DBID = Db, DestinationFolderOrInboxID = folder, TypeID = (Guid)AppDomain.CurrentDomain.GetData("type"), Name = "Invoice 4713",
                FieldData = new object[] { "4713" }, ImageEnhancementSettings = new S.ImageEnhancementSettings(),
            }, new[] { upload.ToString() });
        }

        // The audit archive keeping one day, then the audit report without and with the archive.
        static void ArchiveAndReport()
        {
            // One day is kept, so the event backdated two days leaves the report for the archive.
            Session("token-noaladmin").ArchiveAuditRecords(1);
            AppDomain.CurrentDomain.SetData("report", Session("token-noaladmin").GetAuditReport(new S.AuditReportFilter { Name = "Invoice 4713" }, null).EventData.Select(e => e.EventName).ToArray());
            AppDomain.CurrentDomain.SetData("archive", Session("token-noaladmin").GetAuditReport(new S.AuditReportFilter { Name = "Invoice 4713", SearchArchive = true }, null).EventData.Select(e => e.EventName + "|" + e.DatabaseName).ToArray());
        }

        [Fact]
        public void TheAuditArchiveMovesOlderEventsOutOfTheReport()
        {
            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            string system = (string)domain.GetData("connection");
            // The audit database is on the same server as the system database, under the name
            // fortisauditing.
            string auditing = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = system, ["Database"] = "fortisauditing" }.ConnectionString;
            Guid[] ids = ObjectAccessLayerTests.AddInvoiceType(helper, system);
            // The import's event enabled, as in ObjectAccessLayerTests.AnAuditedImportIsInTheAuditReport.
            helper.ExecuteNonQuery(auditing, CommandType.Text, "INSERT INTO FTBEventSetting (DatabaseID, EventNameID) VALUES (@p0, @p1); UPDATE FTBTimestamps SET Setting = 1 WHERE Setting = 1",
                helper.GetParameter("@p0", Guid.Empty), helper.GetParameter("@p1", (int)S.AuditEvent.Indexed));
            try
            {
                domain.SetData("type", ids[0]);
                InDomain("AuditedImport");
                // The event as written two days ago.
                helper.ExecuteNonQuery(auditing, CommandType.Text, "UPDATE FTBEvent SET EventTime = @p0 WHERE Name = 'Invoice 4713'", helper.GetParameter("@p0", DateTime.Now.AddDays(-2)));
                // By now the event is backdated two days in local time, beyond the one day
                // ArchiveAuditRecords keeps.
                InDomain("ArchiveAndReport");
            }
            finally
            {
                ObjectAccessLayerTests.RemoveInvoiceType(helper, system, ids);
                // Undoes the setting, the events in both places, the database's name and the
                // administrator's row in the audit database, keyed by the id CreateDatabase
                // stored.
                helper.ExecuteNonQuery(auditing, CommandType.Text, "DELETE FROM FTBEventSetting WHERE EventNameID = @p1; UPDATE FTBTimestamps SET Setting = 1 WHERE Setting = 1;" +
                    "DELETE FROM FTBDBEvent WHERE DatabaseID = @p0; DELETE FROM FTBEvent WHERE Name = 'Invoice 4713'; DELETE FROM FTBDBEventArchive WHERE DatabaseID = @p0;" +
                    "DELETE FROM FTBEventArchive WHERE Name = 'Invoice 4713'; DELETE FROM FTBDatabaseNames WHERE DatabaseID = @p0; DELETE FROM FTBUser WHERE DistinguishedName = @p2",
                    helper.GetParameter("@p0", (Guid)domain.GetData("db")), helper.GetParameter("@p1", (int)S.AuditEvent.Indexed), helper.GetParameter("@p2", Admin));
            }
            Assert.Empty((string[])domain.GetData("report"));
            Assert.Equal(new[] { "Indexed|NOAL Test" }, (string[])domain.GetData("archive"));
        }

        static void WrongToken()
        {
            try
            {
                // Reaching the next line means the token was accepted.
                Session("token-wrong");
                AppDomain.CurrentDomain.SetData("result", "session");
            }
            catch (Exception e)
            {
                // Type name and message together, so the check covers both.
                AppDomain.CurrentDomain.SetData("result", e.GetType().Name + ": " + e.Message);
            }
        }

        [Fact]
        public void WrongTokenIsRefused()
        {
            InDomain("WrongToken");
            Assert.Equal("OALSafeException: " + DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("AuthenticationFailure"), (string)domain.GetData("result"));
        }

        // A picklist saved without a description, as a caller that leaves the field empty saves
        // it, is read back and listed with an empty description.
        static void PicklistWithoutDescription()
        {
            NOAL noal = Session("token-noaladmin");
            // Description is never set, so it goes in as null and must come back as an empty
            // string.
            Guid id = noal.SetPickList(new S.Picklist { Name = "Regions" }, new[] { new S.PicklistItem { ValueField = "North" } });
            try
            {
                S.PicklistItem[] items;
                AppDomain.CurrentDomain.SetData("read", noal.GetPicklistDefinition(id, out items).Description);
                AppDomain.CurrentDomain.SetData("listed", noal.GetPicklists().Single(p => p.ID == id).Description);
            }
            finally
            {
                // Deleted even when a read throws.
                noal.DeletePicklist(id);
            }
        }

        [Fact]
        public void APicklistWithoutADescriptionIsReadBackAndListed()
        {
            InDomain("PicklistWithoutDescription");
            Assert.Equal("", (string)domain.GetData("read"));
            Assert.Equal("", (string)domain.GetData("listed"));
        }
    }
}
