/*
 * Sets up the admin client page at load time, sending the client localized text and several
 * JavaScript globals: app version, SaaS flag, install type, the barcode list and an image render
 * type. If auto-authentication is on and the request has no logged-on user, the page redirects
 * instead. The SaaS and render-type values are read from the sibling FortisBlueServices
 * application's web.config. A failure while reading the SaaS settings aborts the page. A failure
 * while reading the render setting is ignored.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using DORLERIA.Fortis;
using DORLERIA.Fortis.Server.ResourceMgr;
using UserClient.WCFService;
using DORLERIA.FortisBlue.DataContracts;
using ConfigurationManager = System.Configuration.ConfigurationManager;
using Configuration = System.Configuration.Configuration;

// auto authentication
using System.Security.Principal;

using System.Web.Configuration;

public class _AdminDefault : System.Web.UI.Page
{
    private DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr rsMgr = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Get localization info
        ClientScript.RegisterStartupScript(this.GetType(), "LocalizationJs", rsMgr.GetLocalizedText("AdminClientLocText").ToString());
        ClientScript.RegisterStartupScript(this.GetType(), "ExitLocalizationJs", rsMgr.GetLocalizedText("ExitPageLocText").ToString());
        ClientScript.RegisterStartupScript(this.GetType(), "GlobalLocalizationJs", rsMgr.GetLocalizedText("GlobalLocText").ToString());

        // if installation is windows authenticated, but user doesn't have rights to logon, let them know they are foobar'd
        if (ConfigurationManager.AppSettings["AutoAuthentication"] != null && ConfigurationManager.AppSettings["AutoAuthentication"].ToString() != "" && ConfigurationManager.AppSettings["AutoAuthentication"].ToString().ToLower() == "true" && Request.ServerVariables["LOGON_USER"] == "")
            Response.Redirect("Noanonymousaccess.aspx");

        // These starting values are what the client gets when a lookup below fails or a setting is
        // absent. For example, renderType stays "Image" if the cacheQuality read throws before it
        // is assigned.
        String sVersion = "";
        String sIsSaaS = "";
        String sUserGroupAssy = "";
        int cacheQuality = 0;
        String renderType = "Image";
        try
        {
            if (ConfigurationManager.AppSettings["FortisBlueAppVersion"] != null)
                sVersion = ConfigurationManager.AppSettings["FortisBlueAppVersion"].ToString();
        }
        catch (Exception ex)
        {
            LogManager.LogError(ex.Message + "\n\n" + ex.StackTrace);
        }
        // sVersion is still empty here when the FortisBlueAppVersion key is missing or its read
        // threw, so the client sees an empty version string.
        ClientScript.RegisterStartupScript(this.GetType(), "appVersionJS", "<SCRIPT Language='javascript'>var privirexAppVersion = '" + sVersion + "';</SCRIPT>");

        //Check for installation as SaaS (the /FortisBlueServices application's web.config, in its folder
        //beside this one: a virtual path of another application maps under fastcgi-mono-server4 to nothing)
        try
        {
            // The file path is built from the physical application path, so the sibling
            // application's web.config is opened as a mapped exe configuration rather than through
            // a virtual path.
            Configuration cfg = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = System.IO.Path.Combine(HttpRuntime.AppDomainAppPath, "../FortisBlueServices/web.config") }, ConfigurationUserLevel.None);
            AppSettingsSection appSection =
                (AppSettingsSection)cfg.GetSection("DORLERIA.Fortis.Settings");
            // A missing section or key makes this line throw. The catch below replaces any such
            // failure with a generic exception, so the page does not render.
            sIsSaaS = appSection.Settings["SaaS"].Value.ToLower();
            sUserGroupAssy = appSection.Settings["UserGroupAssembly"].Value.ToLower();
        }
        catch
        {
            throw new Exception("Unable to determine installation type. Please contact your administrator.");
        }


        //User created data fields have been removed.  We're just keeping the barcode values now.
        StringBuilder sb2 = new StringBuilder();
        
        sb2.Append("<SCRIPT Language='javascript'>");
        sb2.Append("Ext.namespace('Ext.ClientCacheData');");
        sb2.Append("Ext.ClientCacheData.barcodesStore = [");

        //Barcodes
        String[] barcodeNames = Enum.GetNames(typeof(BarCodeType));
        // barCount keeps barcodeNames in step with Enum.GetValues, since both list the members in
        // the same order.
        int barCount = 0;
        foreach (BarCodeType obj in Enum.GetValues(typeof(BarCodeType)))
        {
            //value, Name
            sb2.Append("[" + ((int)obj).ToString("D") + ", '" + barcodeNames[barCount]+"']");
            barCount++;
            // A comma is added only while more names remain, so there is no trailing comma. For
            // three members the output is three bracketed pairs joined by two commas.
            if (barCount < barcodeNames.Length) sb2.Append(",");
        }

        sb2.Append("];");
        sb2.Append("</SCRIPT>");
        ClientScript.RegisterStartupScript(this.GetType(), "ClientCacheData.PrivirexStartUpArrays", sb2.ToString());

        ClientScript.RegisterStartupScript(this.GetType(), "isSaaS", "<SCRIPT Language='javascript'>var isSaaS = '" + sIsSaaS.ToLower() + "';</SCRIPT>");
        ClientScript.RegisterStartupScript(this.GetType(), "installType", "<SCRIPT Language='javascript'>var installType = '" + sUserGroupAssy.ToLower() + "';</SCRIPT>");
         //get image render type, for caching purposes.
        try
        {
            Configuration cfg = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = System.IO.Path.Combine(HttpRuntime.AppDomainAppPath, "../FortisBlueServices/web.config") }, ConfigurationUserLevel.None);
            AppSettingsSection appSection =
                (AppSettingsSection)cfg.GetSection("DORLERIA.Image.Processing");
            // Convert.ToInt32 of a null value gives 0, which selects "TIF". A missing key throws
            // on .Value instead, and renderType then stays "Image".
            cacheQuality = Convert.ToInt32(appSection.Settings["cacheQuality"].Value);
            // Any positive quality selects JPG; zero or a negative value selects TIF. For example,
            // 75 gives "JPG" and 0 gives "TIF".
            if (cacheQuality > 0) renderType = "JPG";//ExtJS 2.0 doesn't support multiple tif images, so we use jpg whenever possible.
            else renderType = "TIF";
           
        }
        catch
        {

        }
        finally
        {
            // Because this runs in finally, the client always gets a renderType variable, even
            // when the settings read failed.
            ClientScript.RegisterStartupScript(this.GetType(), "renderType", "<SCRIPT Language='javascript'>var renderType = '" + renderType + "';</SCRIPT>");
        }

       
    }
}
