using System.Globalization;
using System.Threading;
using Xunit;

namespace Enterprise.Tests
{
    public class ResourceMgrTests
    {
        public ResourceMgrTests()
        {
            // The expected strings below are the en-US ones; xUnit builds a new instance for every
            // test, so the culture is set again before each one.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        [Fact]
        public void ServerResourceMgrGivesTextsAndScript()
        {
            var rsMgr = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();

            Assert.Equal("The user name or password is incorrect.", rsMgr.GetText("AuthenticationFailure"));
            // An unknown key gives an empty string, not null and no exception.
            Assert.Equal("", rsMgr.GetText("NoSuchKey"));
            // An unknown group still yields the script, with the default date format in it.
            Assert.Contains("Privirex.Resource.DefaultDateFormat='n/j/Y';", rsMgr.GetLocalizedText("NoSuchGroup"));
            Assert.Equal(new[] { "Documents", "Folders", "Inboxes", "Preferences", "Queries", "Processes", "Batch Import Tasks" }, rsMgr.GetCategoryList("SysCategories"));
            Assert.Equal(new[] { "Documents", "Folders", "Inboxes", "Queries" }, rsMgr.GetCategoryIDList("DBCategories"));
        }

        [Fact]
        public void CallerGetsItsTextWithPlaceholderFilled()
        {
            // The provider name fills the placeholder of the resource text.
            var ex = Assert.Throws<DORLERIA.Fortis.OALException>(() => DORLERIA.Fortis.OAL.Internal.SQLHelper.ProviderUsesSchemaName("Sybase"));

            Assert.Equal("The data provider Sybase is not valid.", ex.Message);
        }

        [Fact]
        public void FormItResourceMgrGivesTexts()
        {
            Assert.Equal("Success", FormIt.ResourceMgr.ResourceMgr.GetInstance().GetText("FormItSvcSuccess"));
        }

        [Fact]
        public void ResourceManagerGivesEmptyForUnknownKey()
        {
            Assert.Equal("", ResourceManager.ResourceMgr.GetInstance().GetText("NoSuchKey"));
        }
    }
}
