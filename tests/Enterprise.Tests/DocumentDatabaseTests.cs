using System;
using System.IO;
using System.Linq;
using DORLERIA.Fortis.Data.DAL;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// The services on a document database of its own, made through DatabaseCreate (OwnDatabase).
    /// </summary>
    [Collection("OwnDatabase")]
    public class DocumentDatabaseTests
    {
        readonly OwnDatabase own;

        public DocumentDatabaseTests(OwnDatabase own)
        {
            this.own = own;
        }

        // 016 reads the types from the system database by its name. Listing a type asks the
        // licence (LicenseManager.IsExpressInstall), which the tests do not have: with no type the
        // list answers empty; with one the type row is read and the licence file is looked for.
        [Fact]
        public void TheViewableTypesOfTheDatabaseAreReadFromTheSystemDatabase()
        {
            IDocumentService documents = own.NewClient<IDocumentService>("DocumentService.svc");
            var request = new TypesGetListRequest { UserInfo = own.Session(own.UserName, own.Token), DatabaseId = own.DatabaseID };
            TypesGetListResponse none = documents.TypesGetViewableList(request);
            Assert.True(none.ResultInfo.ResultCode == "0", none.ResultInfo.ResultMessage);
            Assert.Empty(none.Types);

            AdoHelper helper = AdoHelper.CreateHelper("PostgreSql", "DORLERIA.Fortis.Data.DAL.PostgreSql");
            Guid[] type = ObjectAccessLayerTests.AddInvoiceType(helper, own.Connection);
            try
            {
                Assert.Equal("501", documents.TypesGetViewableList(request).ResultInfo.ResultCode);
                string log = File.ReadAllText(Path.Combine(own.Folder, "log", "FortisBlueServices.log"));
                Assert.Contains("FortisBlue.license", log);
                Assert.DoesNotContain("cross-database", log);
            }
            finally
            {
                ObjectAccessLayerTests.RemoveInvoiceType(helper, own.Connection, type);
            }
        }

        // The database's root folder has the default policy, which grants nothing; a right granted
        // on it to the users group is found for a member of the group.
        [Fact]
        public void ARightGrantedOnAPolicyIsFoundForAMemberOfTheGroup()
        {
            string clerk = "FORTIS\\OWNCLERK";
            Guid clerkID = Guid.NewGuid();
            own.Run("INSERT INTO [FTBUser] ([UserID], [DomainUserName], [DistinguishedName], [FriendlyName], [Description], [EMail], [UserType], [AccountType], [DateCreated], [DateModified]) VALUES (@p0, @p1, @p1, @p1, '', '', 'User', 0, GETUTCDATE(), GETUTCDATE())", clerkID, clerk);
            foreach (string table in new[] { "FTBGroupMembership", "FTBFlatGroupMembership" })
                own.Run("INSERT INTO [" + table + "] ([GroupID], [UserID]) VALUES (@p0, @p1)", own.UserGroupID, clerkID);
            string token = Guid.NewGuid().ToString();
            own.SignIn(clerk, token, own.UserGroupID);

            IAdministrationService admin = own.NewClient<IAdministrationService>("AdministrationService.svc");
            SecurityPolicy policy = admin.SecurityPolicyGet(new SecurityPolicyGetRequest { UserInfo = own.Session(own.UserName, own.Token), SecurityPolicyID = OwnDatabase.DefaultPolicyID }).Policy;
            ObjectPermissions[] before = policy.Permissions ?? new ObjectPermissions[0];
            policy.Permissions = before.Concat(new[] { new ObjectPermissions { UserID = own.UserGroupID, FolderView = true, FolderAdd = true } }).ToArray();
            try
            {
                SecurityPolicyUpdateResponse updated = admin.SecurityPolicyUpdate(new SecurityPolicyUpdateRequest { UserInfo = own.Session(own.UserName, own.Token), Policy = policy });
                Assert.True(updated.ResultInfo.ResultCode == "0", updated.ResultInfo.ResultMessage);

                FolderGetListRespond folders = own.NewClient<IDocumentService>("DocumentService.svc").FolderGetList(
                    new FolderGetListRequest { UserInfo = own.Session(clerk, token), DatabaseId = own.DatabaseID });
                Assert.True(folders.ResultInfo.ResultCode == "0", folders.ResultInfo.ResultMessage);
                Assert.True(folders.Folders[0].UsersEffPerms.FolderAdd);
            }
            finally
            {
                policy = admin.SecurityPolicyGet(new SecurityPolicyGetRequest { UserInfo = own.Session(own.UserName, own.Token), SecurityPolicyID = OwnDatabase.DefaultPolicyID }).Policy;
                policy.Permissions = before;
                admin.SecurityPolicyUpdate(new SecurityPolicyUpdateRequest { UserInfo = own.Session(own.UserName, own.Token), Policy = policy });
            }
        }
    }
}
