using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using DORLERIA.Fortis;
using Xunit;

namespace Enterprise.Tests
{
    // A private slapd (run/ldap.sh) as the domain FORTIS: alice, a member of staff and of the
    // built-in Administrators group.
    public class SlapdFixture : IDisposable
    {
        readonly string folder = TestPaths.NewFolder();

        public SlapdFixture()
        {
            string ldif = Path.Combine(folder, "users.ldif");
            File.WriteAllText(ldif,
                Entry("cn=alice", "user", "alice", "person", "S-1-5-21-1004336348-1177238915-682003330-1105") +
                "sn: Example\ndisplayName: Alice Example\nuserPassword: alice-pw\n\n" +
                Entry("cn=staff", "group", "staff", "group", "S-1-5-21-1004336348-1177238915-682003330-1106") +
                "member: cn=alice,dc=fortis,dc=local\n\n" +
                Entry("cn=administrators", "group", "administrators", "group", "S-1-5-32-544") +
                "member: cn=alice,dc=fortis,dc=local\n\n");
            // Port 0 lets the system pick a free loopback port. The listener is stopped before
            // slapd starts so that slapd can bind the same port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Run("start", ldif, port);
            // Set for the whole process, so every provider the tests create reaches this slapd.
            Environment.SetEnvironmentVariable("LDAPURI", "ldap://127.0.0.1:" + port);
        }

        static string Entry(string rdn, string objectClass, string account, string category, string sid)
        {
            // objectSid holds the SID's binary form. The double colon marks a base64 value in
            // LDIF, so 'Convert.ToBase64String' matches it.
            byte[] binary = new byte[new SecurityIdentifier(sid).BinaryLength];
            new SecurityIdentifier(sid).GetBinaryForm(binary, 0);
            return "dn: " + rdn + ",dc=fortis,dc=local\nobjectClass: " + objectClass + "\ncn: " + account +
                "\nsAMAccountName: " + account + "\nobjectCategory: " + category + "\nobjectSid:: " + Convert.ToBase64String(binary) + "\n";
        }

        void Run(string command, string ldif, int port)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder to the first folder holding run/ldap.sh.
            // TrimEnd('/') makes GetDirectoryName drop a whole folder rather than only a trailing
            // slash.
            while (!File.Exists(Path.Combine(root, "run", "ldap.sh")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + Path.Combine(root, "run", "ldap.sh") + "\" " + command + " \"" + Path.Combine(folder, "ldap") + "\" \"" + ldif + "\"");
            start.UseShellExecute = false;
            start.EnvironmentVariables["LDAP_PORT"] = port.ToString();
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("run/ldap.sh " + command + " failed");
            }
        }

        public void Dispose()
        {
            // Stop passes no LDIF and port 0. Only the data folder is shared with the start call.
            Run("stop", "", 0);
        }
    }

    public class UserGroupProviderTests : IClassFixture<SlapdFixture>
    {
        public UserGroupProviderTests()
        {
            // The refused sign-in's message is compared with English text below, so the culture is
            // fixed for each test.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        // The provider is chosen by the settings UserGroupAssembly and UserGroupClass, as 016 does.
        static IUserGrpInfo Provider()
        {
            return (IUserGrpInfo)Assembly.Load("DORLERIA.Lanratra").CreateInstance("DORLERIA.Lanratra.UserGrpInfo");
        }

        static IUserGrpInfo Bound(string objectGuid, string domainUsername, bool group)
        {
            IUserGrpInfo info = Provider();
            info.Bind(objectGuid, domainUsername, group);
            // The provider's Error is the failure message, so a failed bind shows its reason.
            Assert.True(info.IsBound, info.Error);
            return info;
        }

        [Fact]
        public void LdapUserSignsInAndListsItsGroups()
        {
            // No domain argument is given, so the domain comes from the FORTIS prefix. The last
            // test gives a bare name with domain OTHER instead.
            Assert.True(Provider().Authenticate("FORTIS\\alice", "alice-pw", null));

            IUserGrpInfo alice = Bound(null, "FORTIS\\alice", false);
            Assert.Equal("alice", alice.Name);
            Assert.Equal("Alice Example", alice.FriendlyName);
            Assert.Equal("S-1-5-21-1004336348-1177238915-682003330-1105", alice.SID);
            IUserGrpInfo staff = Bound(null, "FORTIS\\staff", true);
            IUserGrpInfo administrators = Bound(null, "FORTIS\\administrators", true);
            Assert.Equal("S-1-5-32-544", administrators.SID);
            ArrayList groups = alice.GetMembership();
            // Both lists are sorted, so only the set of group GUIDs is compared, not the order
            // GetMembership returns.
            groups.Sort();
            ArrayList expected = new ArrayList { staff.ObjectGuid, administrators.ObjectGuid };
            expected.Sort();
            Assert.Equal(expected, groups);

            // the object access layer keeps the GUID and binds by it later
            IUserGrpInfo again = Bound(alice.ObjectGuid, null, false);
            Assert.Equal("FORTIS\\alice", again.DomainName);
        }

        [Fact]
        public void LdapRefusesAWrongPasswordAndAnUnknownDomain()
        {
            OALSafeException wrong = Assert.Throws<OALSafeException>(() => Provider().Authenticate("FORTIS\\alice", "wrong", null));
            Assert.Equal("The user name or password is incorrect.", wrong.Message);
            Assert.Throws<OALSafeException>(() => Provider().Authenticate("alice", "alice-pw", "OTHER"));
        }
    }
}
