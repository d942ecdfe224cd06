using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Server.DataContracts;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// The object access layer (016) against the PostgreSQL system database. The OAL reads its
    /// settings from the running program's configuration, so the tests run in an application
    /// domain whose configuration names the test database. Sessions begin behind the licence
    /// check: the user's token is already in FTBAuthentication, as after a sign-in.
    /// </summary>
    [Collection("Database")]
    public class ObjectAccessLayerTests
    {
        // Upper case, as UserGrp looks names up (SQL Server compares them without case).
        const string Admin = "LOCAL\\OALADMIN";
        const string Clerk = "LOCAL\\OALCLERK";
        static AppDomain domain;
        static readonly object sync = new object();

        public ObjectAccessLayerTests(TestDatabase database)
        {
            lock (sync)
            {
                if (domain != null)
                    return;
                var builder = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = database.ConnectionString };
                string folder = TestPaths.NewFolder();
                string config = Path.Combine(folder, "oal.config");
                string section = "type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\"";
                File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <configSections>\n" +
                    "    <section name=\"OAL.Settings\" " + section + " />\n" +
                    "    <section name=\"DORLERIA.Fortis.Settings\" " + section + " />\n" +
                    "  </configSections>\n  <OAL.Settings>\n" +
                    "    <add key=\"SystemDBProvider\" value=\"PostgreSql\" />\n" +
                    "    <add key=\"SystemDBName\" value=\"" + builder["Database"] + "\" />\n" +
                    "    <add key=\"SystemDBServer\" value=\"" + builder["Host"] + "\" />\n" +
                    "    <add key=\"DefaultDBServer\" value=\"" + builder["Host"] + "\" />\n" +
                    "    <add key=\"DefaultConnectString\" value=\"Port=" + builder["Port"] + ";Username=" + builder["Username"] + ";\" />\n" +
                    "  </OAL.Settings>\n  <DORLERIA.Fortis.Settings>\n" +
                    "    <add key=\"UserGroupAssembly\" value=\"ObjectAccessLayer\" />\n" +
                    "    <add key=\"UserGroupClass\" value=\"DORLERIA.FortisBlue.Server.FortisUserGrpInfo\" />\n" +
                    "    <add key=\"InactivityTimeout\" value=\"20\" />\n" +
                    "    <add key=\"SessionExpiredTimeout\" value=\"24\" />\n" +
                    "    <add key=\"FortisGroupName\" value=\"LOCAL\\FortisBlue Users\" />\n" +
                    "    <add key=\"FortisAdminGroupName\" value=\"LOCAL\\FortisBlue Administrators\" />\n" +
                    "  </DORLERIA.Fortis.Settings>\n</configuration>\n");
                AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
                SignIn(helper, database.ConnectionString, Admin, (short)AccountLevel.SystemAdministrator);
                SignIn(helper, database.ConnectionString, Clerk, (short)AccountLevel.NormalUser);
                // The empty database that the document database goes into, made beforehand as on a
                // server where the service may not create databases (CreateDBMS then does nothing).
                string dbmsName = "oaltest" + Guid.NewGuid().ToString("N").Substring(0, 8);
                helper.ExecuteNonQuery(database.ConnectionString, CommandType.Text, "CREATE DATABASE " + dbmsName);
                AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
                AppDomain created = AppDomain.CreateDomain("ObjectAccessLayerTests", null, setup);
                created.SetData("folder", folder);
                created.SetData("dbms", dbmsName);
                domain = created;
                InDomain("CreateDatabase");
            }
        }

        // A FortisBlue user and the token its sign-in would have left, for the session id
        // Authentication gives a caller at 127.0.0.1.
        static void SignIn(AdoHelper helper, string connectionString, string name, short level)
        {
            helper.ExecuteNonQuery(connectionString, CommandType.Text,
                "INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) " +
                "VALUES (@p0, @p1, @p1, @p1, '', '', 'User', @p2, GETUTCDATE(), GETUTCDATE())",
                helper.GetParameter("@p0", Guid.NewGuid()), helper.GetParameter("@p1", name), helper.GetParameter("@p2", level));
            string session;
            using (var sha1 = new SHA1CryptoServiceProvider())
                session = Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes("127.0.0.1" + name)));
            helper.ExecuteNonQuery(connectionString, CommandType.StoredProcedure, "fsp_SetNewToken",
                helper.GetParameter("@token", Token(name)), helper.GetParameter("@productid", "Base Client"),
                helper.GetParameter("@sessionid", session), helper.GetParameter("@username", name),
                helper.GetParameter("@timeout", 1200), helper.GetParameter("@groupid", Guid.Empty.ToString()));
        }

        static string Token(string name)
        {
            return "token-" + name.Substring(6);
        }

        static UserGrp User(string name)
        {
            string token;
            return UserFactory.GetFactory().GetUser(Token(name), "Base Client", "", name, "", "127.0.0.1", 0, out token);
        }

        // Runs a step of this class in the domain; what it throws comes back as text, since the
        // OAL's exceptions cannot cross domains.
        static void InDomain(string step)
        {
            domain.SetData("step", step);
            domain.SetData("error", null);
            domain.DoCallBack(Dispatch);
            string error = (string)domain.GetData("error");
            Assert.True(error == null, error);
        }

        static void Dispatch()
        {
            try
            {
                typeof(ObjectAccessLayerTests).GetMethod((string)AppDomain.CurrentDomain.GetData("step"),
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                AppDomain.CurrentDomain.SetData("error", e.InnerException.ToString());
            }
        }

        static Guid Db
        {
            get { return (Guid)AppDomain.CurrentDomain.GetData("db"); }
        }

        static void CreateDatabase()
        {
            UserGrp admin = User(Admin);
            RWDatabase system = RWDatabaseFactory.GetFactory().GetRWDatabase(admin);
            DatabaseProperties props = new DatabaseProperties
            {
                Name = "OAL Test",
                DBMSName = (string)AppDomain.CurrentDomain.GetData("dbms"),
                RootFolderArchivePath = Path.Combine((string)AppDomain.CurrentDomain.GetData("folder"), "archive"),
                DbUserID = Guid.Empty,
                DbAdminID = admin.ID,
            };
            AppDomain.CurrentDomain.SetData("db", system.CreateDocumentDatabase(props));
        }

        [Fact]
        public void CreatesADocumentDatabase()
        {
            Assert.NotEqual(Guid.Empty, (Guid)domain.GetData("db"));
        }
    }
}
