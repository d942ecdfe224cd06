/*
 * Tests the SharePoint integration service through its WCF proxy client, with the service host
 * running as a separate mono process on a free loopback port. The fixture copies the host
 * executable into its folder, writes beside it a configuration that points at a sites folder on
 * disk and a log file, and waits for the host's first output line before any test runs. NewSite
 * lays out a site as folders and files of random content under that sites folder. Tests then call
 * list, get-file and type operations and compare the results with those files.
 * SharePointRepositoryTests also drive AdministrationService of a separate database to register
 * such sites and to map content types.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.ServiceModel;
using DORLERIA.FortisBlue.Server.FBSPIntegrationContracts;
using DORLERIA.FortisBlue.SharePointFactory.FBSPProxy;
using DC = DORLERIA.FortisBlue.DataContracts;
using FBSP = DORLERIA.FortisBlue.Server.FBSPIntegrationContracts;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// Starts the stand-in host of the FBSP integration service (026, stubs/SharePointHost) on
    /// 127.0.0.1 as a program of its own, whose configuration names the folder of the SharePoint
    /// stand-in's sites and the log file. SPFactoryManager (029) begins each call with
    /// LicenseManager.HasSharePoint(), which no licence here passes: the tests begin behind it,
    /// with 029's proxy client. The service impersonates the caller (WindowsIdentity), which Mono
    /// does by switching the host's process to the caller's Unix account (an unknown account: uid
    /// 4294967294): the log and the shared folders are open to every account.
    /// </summary>
    public class SharePointServiceFixture : IDisposable
    {
        /// <summary>
        /// Base address of the host; repositories registered in the tests store it as
        /// SPIntegrationEPAddress.
        /// </summary>
        public readonly string Address;
        public readonly string Folder = TestPaths.NewFolder();
        /// <summary>
        /// Root the host serves sites from; NewSite places each site at sites/name under it.
        /// </summary>
        public readonly string Sites;
        public readonly string LogFile;
        /// <summary>
        /// The host process, killed in Dispose.
        /// </summary>
        readonly Process host;

        public SharePointServiceFixture()
        {
            // Port 0 lets the operating system choose a free port, and the listener is released so
            // the host can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/FBSPIntegrationService/";
            listener.Stop();

            Sites = Path.Combine(Folder, "sites");
            Directory.CreateDirectory(Sites);
            LogFile = Path.Combine(Folder, "fbsp.log");
            // The log file is created and its permissions widened before the host starts, because
            // the host writes to it under another account.
            File.WriteAllText(LogFile, "");
            OpenToAll(LogFile);
            string exe = Path.Combine(Folder, "SharePointHost.exe");
            // The executable is copied so that its .config file can sit beside it; MONO_PATH lets
            // the copy load the other assemblies from the runner's directory.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharePointHost.exe"), exe);
            // appSettings names the sites folder, the log section names the log file, and the
            // service entry exposes the integration service over basicHttpBinding at Address.
            File.WriteAllText(exe + ".config",
                "<configuration><configSections><section name=\"DORLERIA.Fortis.Log.Settings\" " +
                "type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" /></configSections>" +
                "<appSettings><add key=\"SharePointSitesFolder\" value=\"" + Sites + "\" /></appSettings>" +
                "<DORLERIA.Fortis.Log.Settings><add key=\"LogFilePath\" value=\"" + LogFile + "\" /></DORLERIA.Fortis.Log.Settings>" +
                "<system.serviceModel><services><service name=\"DORLERIA.FortisBlue.FBSPIntegration.FBSPIntegrationService\"><host><baseAddresses>" +
                "<add baseAddress=\"" + Address + "\" /></baseAddresses></host><endpoint address=\"\" binding=\"basicHttpBinding\" " +
                "contract=\"DORLERIA.FortisBlue.FBSPIntegration.IFBSPIntegrationService\" /></service></services>" +
                "<behaviors><serviceBehaviors><behavior name=\"\" /></serviceBehaviors></behaviors></system.serviceModel></configuration>");

            // Standard output is redirected so the constructor can read the host's ready line;
            // redirection requires UseShellExecute to be false.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
            // The ReadLine below blocks until the host prints a line. If the host exits first, it
            // returns null and the assertion fails.
            host = Process.Start(start);
            // The host writes its address once the service is open.
            Assert.StartsWith("FBSP integration service listening at", host.StandardOutput.ReadLine());
        }

        /// <summary>
        /// A site collection of its own, at /sites/name, holding the given files (paths under the
        /// site, '/' separated); returns the site's URL.
        /// </summary>
        public string NewSite(string name, params string[] files)
        {
            // A site is the folder Sites/sites/name, and its .web file holds the web's title. The
            // listing test writes a .web into a subfolder and expects its text back as
            // ParentWebName.
            string site = Path.Combine(Sites, "sites", name);
            Directory.CreateDirectory(site);
            File.WriteAllText(Path.Combine(site, ".web"), name);
            foreach (string file in files)
            {
                // Paths separated by '/' are converted to the platform separator, and missing
                // directories are created first.
                string path = Path.Combine(site, file.Replace('/', Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // Each file holds the 16 bytes of a new Guid, so byte comparisons tell files
                // apart.
                File.WriteAllBytes(path, Guid.NewGuid().ToByteArray());
            }
            // Keeps only the scheme, host and port of Address and appends /sites/name.
            return new Uri(Address).GetLeftPart(UriPartial.Authority) + "/sites/" + name;
        }

        /// <summary>
        /// A folder that the impersonated caller may write to, as the share of the real farm.
        /// </summary>
        public static string NewSharedFolder()
        {
            string folder = TestPaths.NewFolder();
            OpenToAll(folder);
            return folder;
        }

        /// <summary>
        /// chmod is called from the C library through P/Invoke, so this works only on a Unix-like
        /// system.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        static extern int chmod(string path, uint mode);

        static void OpenToAll(string path)
        {
            // "777" parsed in base 8 is 511: read, write and execute for owner, group and others.
            chmod(path, Convert.ToUInt32("777", 8));
        }

        public FBSPProxyClient NewClient()
        {
            // The receive limit is raised above the binding's default of 65536 bytes so large
            // responses are accepted.
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = 204003200 };
            return new FBSPProxyClient(binding, new EndpointAddress(Address));
        }

        public void Dispose()
        {
            host.Kill();
            // WaitForExit lets the kill complete before the Process object is disposed.
            host.WaitForExit();
            host.Dispose();
        }
    }

    public class SharePointTests : IClassFixture<SharePointServiceFixture>
    {
        readonly SharePointServiceFixture service;

        public SharePointTests(SharePointServiceFixture service)
        {
            this.service = service;
        }

        static FBSP.UserInfo User(string site)
        {
            // The user name is domain-qualified; the third argument is null and the last is the
            // site URL.
            return new FBSP.UserInfo(@"FORTIS\admin", "secret", null, site);
        }

        [Fact]
        public void ListFolderGetList_returns_the_libraries_and_folders_of_every_web()
        {
            // Two files go under Shared Documents/Reports and one under team/Invoices; the
            // assertions expect two libraries in that order.
            string site = service.NewSite("lists", "Shared Documents/Reports/2024/q1.pdf", "Shared Documents/Reports/q4.pdf", "team/Invoices/inv.tif");
            File.WriteAllText(Path.Combine(service.Sites, "sites", "lists", "team", ".web"), "Team site");

            FBSPListFolderGetListRespose response = service.NewClient().FBSPListFolderGetList(new FBSPListFolderGetListRequest(User(site)));

            Assert.Equal("0", response.ResultInfo.ResultCode);
            Assert.Equal(new[] { "Shared Documents", "Invoices" }, response.FBSPLists.Select(l => l.Title).ToArray());
            // Reports holds q4.pdf directly and q1.pdf inside its subfolder, so FileCount 1 counts
            // only direct files.
            FBSPFolder reports = response.FBSPLists[0].RootFolder.SubFBSPFolder.Single();
            Assert.Equal("/sites/lists/Shared Documents/Reports", reports.ServerRelativeUrl);
            Assert.Equal(1, reports.FileCount);
            Assert.Equal("2024", reports.SubFBSPFolder.Single().Name);
            Assert.Equal("Team site", response.FBSPLists[1].ParentWebName);
            // The user comes back with its password emptied.
            Assert.Equal("", response.UserInfo.Password);
        }

        [Fact]
        public void ListFolderGetList_of_a_site_the_host_does_not_hold_reports_the_failure()
        {
            // The site URL has no folder under Sites.
            string site = new Uri(service.Address).GetLeftPart(UriPartial.Authority) + "/sites/nowhere";

            FBSPListFolderGetListRespose response = service.NewClient().FBSPListFolderGetList(new FBSPListFolderGetListRequest(User(site)));

            // 501 is the failure code the service reports in ResultInfo.
            Assert.Equal("501", response.ResultInfo.ResultCode);
            Assert.Contains("/sites/nowhere", response.ResultInfo.ResultMessage);
        }

        [Fact]
        public void GetFile_copies_the_file_into_the_shared_folder_unchanged()
        {
            string site = service.NewSite("files", "Shared Documents/scan.tif");
            byte[] stored = File.ReadAllBytes(Path.Combine(service.Sites, "sites", "files", "Shared Documents", "scan.tif"));
            string shared = SharePointServiceFixture.NewSharedFolder();

            FBSPGetFileRequest request = new FBSPGetFileRequest(User(site));
            // The space in the library name is percent-encoded here; the missing-file test passes
            // it unencoded.
            request.SpFileURL = new[] { site + "/Shared%20Documents/scan.tif" };
            request.SharedFolder = shared;
            FBSPGetFileResponse response = service.NewClient().FBSPGetFile(request);

            Assert.Equal("0", response.ResultInfo.ResultCode);
            // The copy lands directly in the shared folder, under a name ending in a dash and the
            // original file name.
            Assert.StartsWith(shared + Path.DirectorySeparatorChar, response.FileNames[0]);
            Assert.EndsWith("-scan.tif", response.FileNames[0]);
            Assert.Equal(stored, File.ReadAllBytes(response.FileNames[0]));
        }

        [Fact]
        public void GetFile_of_a_missing_file_logs_the_error_and_reports_the_failure()
        {
            string site = service.NewSite("missing", "Shared Documents/there.pdf");

            FBSPGetFileRequest request = new FBSPGetFileRequest(User(site));
            request.SpFileURL = new[] { site + "/Shared Documents/gone.pdf" };
            request.SharedFolder = SharePointServiceFixture.NewSharedFolder();
            FBSPGetFileResponse response = service.NewClient().FBSPGetFile(request);

            Assert.Equal("501", response.ResultInfo.ResultCode);
            // FileNames keeps one slot per requested URL, null where the copy failed.
            Assert.Null(response.FileNames[0]);
            // The failure is written to the host's log with the file's name.
            Assert.Contains("gone.pdf", File.ReadAllText(service.LogFile));
        }

        [Fact]
        public void A_failing_operation_comes_back_as_fault_501_with_a_support_ticket()
        {
            string site = service.NewSite("fault");
            // The user name carries no domain, which the service's UPN needs.
            FBSP.UserInfo user = new FBSP.UserInfo("admin", "secret", null, site);

            FBSPListFolderGetListRespose response = service.NewClient().FBSPListFolderGetList(new FBSPListFolderGetListRequest(user));

            Assert.Equal("501", response.ResultInfo.ResultCode);
            Assert.Contains("Operation Name: FBSPListFolderGetList (Error code: 501) - (Support Ticket: FBSPINTEGRATIONSERVICE@", response.ResultInfo.ResultMessage);
            // The password is emptied on failure too.
            Assert.Equal("", response.UserInfo.Password);
        }
    }

    /// <summary>
    /// AdministrationService (that of a document database of its own, OwnDatabase, with its
    /// administrator's session) registers a site of the stand-in host, whose ID it reads from
    /// the host's REST service through the client object model.
    /// </summary>
    [Collection("Database")]
    public class SharePointRepositoryTests : IClassFixture<OwnDatabase>, IClassFixture<SharePointServiceFixture>
    {
        /// <summary>
        /// Supplies the administration client, sessions for its user and token, and the folder that
        /// holds the server's log.
        /// </summary>
        readonly OwnDatabase service;
        readonly SharePointServiceFixture sharePoint;
        readonly IAdministrationService client;

        public SharePointRepositoryTests(OwnDatabase service, SharePointServiceFixture sharePoint)
        {
            this.service = service;
            this.sharePoint = sharePoint;
            client = service.NewClient<IAdministrationService>("AdministrationService.svc");
        }

        DC.SharePointRepositorySetResponse Set(string site)
        {
            // SPIntegrationEPAddress points at the host, so registering the site calls the host;
            // the shared folder and port number are left empty.
            DC.SharePointRepository repository = new DC.SharePointRepository { Name = "Team", Description = "", SPAddress = site, SPIntegrationEPAddress = sharePoint.Address, SPVersion = "2013", SPSharedFolder = "", SPAdminName = @"FORTIS\admin", SPAdminPassword = "secret", SPServerPortNumber = "" };
            // Each call opens a new session from the fixture's user name and token.
            return client.SharePointRepositorySet(new DC.SharePointRepositorySetRequest { UserInfo = service.Session(service.UserName, service.Token), SharePointRepository = repository });
        }

        [Fact]
        public void SharePointRepositorySet_registers_a_site_of_the_host_and_GetList_lists_it()
        {
            string site = sharePoint.NewSite("registered", "Shared Documents/a.pdf");
            DC.SharePointRepositorySetResponse set = Set(site);
            Assert.Equal("0", set.ResultInfo.ResultCode);
            DC.SharePointRepositoryGetListResponse list = client.SharePointRepositoryGetList(new DC.SharePointRepositoryGetListRequest { UserInfo = service.Session(service.UserName, service.Token) });
            // Exactly one repository carries the returned SPID, and its SPAddress must be the site
            // given.
            Assert.Equal(site, Assert.Single(list.SharePointRepositories, r => r.SPID == set.SPID).SPAddress);
        }

        [Fact]
        public void Registered_sites_keep_the_service_address_and_list_files_whose_addresses_fetch_them()
        {
            string[] sites = { sharePoint.NewSite("team", "Shared Documents/welcome.txt"), sharePoint.NewSite("projects", "Shared Documents/plan.txt") };
            foreach (string site in sites)
            {
                Assert.Equal("0", Set(site).ResultInfo.ResultCode);
            }
            DC.SharePointRepository[] stored = client.SharePointRepositoryGetList(new DC.SharePointRepositoryGetListRequest { UserInfo = service.Session(service.UserName, service.Token) }).SharePointRepositories;

            foreach (string site in sites)
            {
                // As SPFactoryManager after its licence line, with the address and site of the stored repository.
                DC.SharePointRepository repository = Assert.Single(stored, r => r.SPAddress == site);
                // The proxy is built from the stored endpoint address, so this fails unless the
                // repository kept the host's address.
                FBSPProxyClient proxy = new FBSPProxyClient(new BasicHttpBinding { MaxReceivedMessageSize = 204003200 }, new EndpointAddress(repository.SPIntegrationEPAddress));
                // The user is the database's user with a null password, addressed at the stored
                // site.
                FBSP.UserInfo user = new FBSP.UserInfo(service.UserName, null, null, repository.SPAddress);
                // Each site holds one library, and its root folder ID drives the next two calls.
                FBSPList library = Assert.Single(proxy.FBSPListFolderGetList(new FBSPListFolderGetListRequest(user)).FBSPLists);
                string folder = library.RootFolder.UniqueId.ToString();
                // The folder must report exactly one content type, which selects the documents
                // listed next.
                string type = Assert.Single(proxy.FBSPListFolderGetTypes(new FBSPFolderTypesGetRequest(user, folder)).ContentTypes);
                // Asks for rows 1 to 10 of that type and expects a single file.
                FBSPFile file = Assert.Single(proxy.FBSPFolderDocumentsGetListByType(new FBSPFolderDocumentsGetListByTypeRequest(user) { FolderID = folder, TypeName = type, StartRow = 1, EndRow = 10 }).FBSPFiles);

                // The file's URL must return the bytes stored on disk; the path is rebuilt from
                // the site URL's path under Sites.
                Assert.Equal(File.ReadAllBytes(Path.Combine(sharePoint.Sites, new Uri(site).AbsolutePath.TrimStart('/'), "Shared Documents", file.Name)), new WebClient().DownloadData(file.URL));
            }
        }

        [Fact]
        public void A_site_the_host_does_not_hold_is_refused()
        {
            // No site folder exists for this URL under Sites.
            string site = new Uri(sharePoint.Address).GetLeftPart(UriPartial.Authority) + "/sites/unknown";

            DC.SharePointRepositorySetResponse set = Set(site);

            // The OAL's error, which carries no code: the caller gets the server's general message.
            Assert.Contains("Operation Name: SharePointRepositorySet", set.ResultInfo.ResultMessage);
            // The detailed reason appears only in the server's log under the database fixture's
            // folder.
            Assert.Contains("Error adding the site: " + site, File.ReadAllText(Path.Combine(service.Folder, "log", "FortisBlueServices.log")));
        }

        [Fact]
        public void The_same_content_type_and_document_type_may_be_mapped_on_each_site()
        {
            // One document type ID is mapped on two different site IDs, and both creations must
            // succeed.
            Guid type = Guid.NewGuid();
            foreach (Guid site in new[] { Guid.NewGuid(), Guid.NewGuid() })
            {
                // The field mappings are an empty array.
                DC.SharePointContentTypeMapping mapping = new DC.SharePointContentTypeMapping { SharePointSiteID = site, SharePointContentTypeID = "0x0101", SharePointContentTypeName = "Document", FortisBlueTypeID = type, FortisBlueTypeName = "Invoice", FieldMappings = new DC.SharePointFieldMapping[0] };
                DC.SharePointMappingCreateResponse created = client.SharePointMappingCreate(new DC.SharePointMappingCreateRequest { UserInfo = service.Session(service.UserName, service.Token), Mapping = mapping });

                Assert.Equal("Success", created.ResultInfo.ResultMessage);
            }
        }
    }
}
