/*
 * Defines an exception family that carries a string error code, a serializable result holder for
 * code, message and detail, and the web client's default page. On load, the page may first
 * redirect anonymous requests. It then writes startup scripts: a block of upload ids, a
 * barcode-type list built from an enum, localized script text, and global variables for install
 * type, render type and a workflow flag. Install type and render type are read from the services
 * application's web.config in a sibling folder. A failure reading install type stops the page with
 * an exception, while render type and the workflow flag fall back to defaults.
 */
using System;
using System.Configuration;
using System.Runtime.Serialization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Configuration;
using System.Web.Script.Serialization;
using System.Text;
using WebSupergoo.ABCUpload6;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace SelbeLix
{
    /// <summary>
    /// Abstract root of the family. Each constructor overload forwards to the matching Exception
    /// constructor, and only the overloads taking errorCode replace the default code.
    /// </summary>
    public abstract class SelbeLixBaseException : Exception
    {
        #region Fields
        /// <summary>
        /// Default code kept by every constructor that is not given an errorCode argument.
        /// </summary>
        private string _errorCode = "501";

        public string ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        #endregion

        #region Constructors
        public SelbeLixBaseException()
            : base()
        { }

        /// <summary>
        /// Exception-only overloads pass String.Empty as the message, so Message is empty and the
        /// detail lives only in InnerException.
        /// </summary>
        public SelbeLixBaseException(Exception ex)
            : base(String.Empty, ex)
        { }

        public SelbeLixBaseException(Exception ex, string errorCode)
            : base(String.Empty, ex)
        {
            _errorCode = errorCode;
        }

        public SelbeLixBaseException(string message)
            : base(message)
        { }

        public SelbeLixBaseException(string message, string errorCode) 
            : base(message)
        {
            _errorCode = errorCode;
        }

        public SelbeLixBaseException(string message, Exception inner) 
            : base(message, inner)
        { }

        public SelbeLixBaseException(string message, Exception inner, string errorCode) 
            : base(message, inner)
        {
            _errorCode = errorCode;
        }

        #endregion
    }

    /// <summary>
    /// Adds no members and exists only as a distinct type, so catch clauses can tell it apart from
    /// the other subclasses.
    /// </summary>
    public class SelbeLixUnsafeException : SelbeLixBaseException
    {
        #region Constructors
        public SelbeLixUnsafeException()
            : base()
        { }

        /// <summary>
        /// Calls the base (string, Exception) overload with an empty message, which has the same
        /// effect as the base (Exception) overload.
        /// </summary>
        public SelbeLixUnsafeException(Exception ex)
            : base(String.Empty, ex)
        { }

        public SelbeLixUnsafeException(Exception ex, string errorCode) 
            : base(String.Empty, ex, errorCode)
        { }

        public SelbeLixUnsafeException(string message)
            : base(message)
        { }

        public SelbeLixUnsafeException(string message, string errorCode) 
            : base(message, errorCode)
        { }

        public SelbeLixUnsafeException(string message, Exception inner) 
            : base(message, inner)
        { }

        public SelbeLixUnsafeException(string message, Exception inner, string errorCode) 
            : base(message, inner, errorCode)
        { }

        #endregion
    }

    /// <summary>
    /// Like the other subclasses, it only forwards constructors, so it differs from them by type
    /// alone.
    /// </summary>
    public class SelbeLixSafeException : SelbeLixBaseException
    {
        #region Constructors
        public SelbeLixSafeException()
            : base()
        { }

        public SelbeLixSafeException(Exception ex)
            : base(String.Empty, ex)
        { }

        public SelbeLixSafeException(Exception ex, string errorCode) 
            : base(String.Empty, ex, errorCode)
        { }

        public SelbeLixSafeException(string message)
            : base(message)
        { }

        public SelbeLixSafeException(string message, string errorCode) 
            : base(message, errorCode)
        { }

        public SelbeLixSafeException(string message, Exception inner) 
            : base(message, inner)
        { }

        public SelbeLixSafeException(string message, Exception inner, string errorCode) 
            : base(message, inner, errorCode)
        { }

        #endregion
    }

    /// <summary>
    /// Another constructor-only subclass, distinguished from the others by type alone.
    /// </summary>
    public class SelbeLixWcfException : SelbeLixBaseException
    {
        #region Constructors
        public SelbeLixWcfException()
            : base()
        { }

        public SelbeLixWcfException(Exception ex)
            : base(String.Empty, ex)
        { }

        public SelbeLixWcfException(Exception ex, string errorCode)
            : base(String.Empty, ex, errorCode)
        { }

        public SelbeLixWcfException(string message)
            : base(message)
        { }

        public SelbeLixWcfException(string message, string errorCode)
            : base(message, errorCode)
        { }

        public SelbeLixWcfException(string message, Exception inner)
            : base(message, inner)
        { }

        public SelbeLixWcfException(string message, Exception inner, string errorCode)
            : base(message, inner, errorCode)
        { }

        #endregion
    }

    /// <summary>
    /// Only members marked DataMember are serialized by the data contract serializer, and all three
    /// strings stay null until set.
    /// </summary>
    [DataContract]
    public class SelbeLixExceptionResultInfo
    {
        #region Properties
        private string resultCode;
        [DataMember]
        public string ResultCode
        {
            get { return resultCode; }
            set { resultCode = value; }
        }

        private string resultMessage;
        [DataMember]
        public string ResultMessage
        {
            get { return resultMessage; }
            set { resultMessage = value; }
        }

        private string resultDetail;
        [DataMember]
        public string ResultDetail
        {
            get { return resultDetail; }
            set { resultDetail = value; }
        }

        #endregion

        #region Default Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public SelbeLixExceptionResultInfo()
        { }

        #endregion
    }

    /// <summary>
    /// Page whose only work is Page_Load, which emits client-side script blocks and configuration
    /// values.
    /// </summary>
    public class _Default : System.Web.UI.Page
    {
        protected HtmlForm atalaForm;

        /// <summary>
        /// Instance fetched once per page object and used for every localized text lookup in
        /// Page_Load.
        /// </summary>
        private DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr rsMgr = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();

        protected void Page_Load(object sender, EventArgs e)
        {
            string autoAuthentication = ConfigurationManager.AppSettings["AutoAuthentication"];
            // The null and empty checks stop ToLower being called on a missing setting. Redirect
            // happens only when the setting is "true" in any case and LOGON_USER is empty, so
            // "True" with no logged-on user redirects. Response.Redirect with a single argument
            // ends the response, so nothing after it runs.
            if (autoAuthentication != null && autoAuthentication != "" && autoAuthentication.ToLower() == "true" && Request.ServerVariables["LOGON_USER"] == "")
            {
                Response.Redirect("Noanonymousaccess.aspx");
            }

            // build the client side cache arrays
            StringBuilder startUpArrays = new StringBuilder();
            startUpArrays.Append("<SCRIPT Language='javascript'>");
            startUpArrays.Append("Ext.namespace('Ext.ClientCacheData');");
            startUpArrays.Append("Ext.ClientCacheData.uploadIds = [");
            // Emits exactly 100 ids, and the i < 99 test keeps a trailing comma off the last one.
            for (int i = 0; i < 100; i++)
            {
                startUpArrays.Append(Progress.UniqueID().ToString());
                if (i < 99)
                {
                    startUpArrays.Append(",");
                }
            }
            startUpArrays.Append("];");

            startUpArrays.Append("Ext.ClientCacheData.barcodesStore = [");
            // GetNames and GetValues both return members sorted by value, so nameIndex pairs each
            // value with its own name. A member with value 3 named X becomes [3, 'X'], because
            // ToString("D") gives the decimal number.
            string[] barCodeNames = Enum.GetNames(typeof(DORLERIA.FortisBlue.DataContracts.BarCodeType));
            int nameIndex = 0;
            foreach (DORLERIA.FortisBlue.DataContracts.BarCodeType barCodeType in Enum.GetValues(typeof(DORLERIA.FortisBlue.DataContracts.BarCodeType)))
            {
                startUpArrays.Append("[" + barCodeType.ToString("D") + ", '" + barCodeNames[nameIndex++] + "']");
                // nameIndex equals Length only after the last member, so the comma is left off
                // there. An enum with no members yields an empty array.
                if (nameIndex != barCodeNames.Length)
                {
                    startUpArrays.Append(",");
                }
            }
            startUpArrays.Append("];");
            startUpArrays.Append("</SCRIPT>");
            // The key identifies the registration, so registering the same key again on this page
            // adds nothing.
            RegisterStartupScript("ClientCacheData.PrivirexStartUpArrays", startUpArrays.ToString());

            // Register localization methods
            ClientScript.RegisterStartupScript(this.GetType(), "LocalizationJs", rsMgr.GetLocalizedText("UserClientLocText").ToString());
            // This overload adds no script tags, so each resource text is inserted exactly as
            // stored and must form a complete script block itself.
            ClientScript.RegisterStartupScript(this.GetType(), "ExitLocalizationJs", rsMgr.GetLocalizedText("ExitPageLocText").ToString());
            ClientScript.RegisterStartupScript(this.GetType(), "GlobalLocalizationJs", rsMgr.GetLocalizedText("GlobalLocText").ToString());
            ClientScript.RegisterStartupScript(this.GetType(), "WebflowGlobalJs", rsMgr.GetLocalizedText("WebflowGlobal").ToString());
            ClientScript.RegisterStartupScript(this.GetType(), "WebflowUserClientJs", rsMgr.GetLocalizedText("WebflowUserClient").ToString());

            // Defaults that reach the client when reading fails. renderType stays "Image" if the
            // cacheQuality lookup throws.
            int cacheQuality = 0;
            string installType = "";
            string renderType = "Image";
            string showOneDotFiveWorkflow = "false";

            // determine the installation type from the services configuration (the /FortisBlueServices web.config,
            // in its folder beside this application's: another application's virtual path maps to nothing under fastcgi)
            try
            {
                // The path is resolved relative to this application's physical root, so the
                // services folder must sit beside it.
                System.Configuration.Configuration servicesConfig = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = System.IO.Path.Combine(HttpRuntime.AppDomainAppPath, "../FortisBlueServices/web.config") }, ConfigurationUserLevel.None);
                AppSettingsSection fortisSettings = (AppSettingsSection)servicesConfig.GetSection("DORLERIA.Fortis.Settings");
                installType = fortisSettings.Settings["UserGroupAssembly"].Value;
            }
            catch
            {
                // Any failure, such as a missing file, section or key, or a failed cast, is
                // replaced by this generic message and the original error is dropped.
                throw new Exception("Unable to determine installation type. Please contact your administrator.");
            }
            ClientScript.RegisterStartupScript(this.GetType(), "installType", "<SCRIPT Language='javascript'>var installType = '" + installType + "';</SCRIPT>");

            // determine the render type from the cache quality
            try
            {
                // The configuration is opened again here rather than reused, so each lookup stands
                // on its own inside its own try block.
                System.Configuration.Configuration servicesConfig = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = System.IO.Path.Combine(HttpRuntime.AppDomainAppPath, "../FortisBlueServices/web.config") }, ConfigurationUserLevel.None);
                AppSettingsSection processingSettings = (AppSettingsSection)servicesConfig.GetSection("DORLERIA.Image.Processing");
                cacheQuality = Convert.ToInt32(processingSettings.Settings["cacheQuality"].Value);
                // A positive value selects JPG, and zero or a negative value selects TIF. For
                // example, 75 gives JPG and 0 gives TIF, while a non-numeric value throws and
                // leaves "Image".
                if (cacheQuality > 0)
                {
                    renderType = "JPG";
                }
                else
                {
                    renderType = "TIF";
                }
            }
            catch
            {
            }
            finally
            {
                // Runs whether or not the lookup succeeded, so renderType is always defined for
                // the client.
                ClientScript.RegisterStartupScript(this.GetType(), "renderType", "<SCRIPT Language='javascript'>var renderType = '" + renderType + "';</SCRIPT>");
            }

            try
            {
                // The raw setting is passed through unchanged, and "false" is kept only when the
                // key is absent.
                if (ConfigurationManager.AppSettings["ShowOneDotFiveWorkflow"] != null)
                {
                    showOneDotFiveWorkflow = ConfigurationManager.AppSettings["ShowOneDotFiveWorkflow"];
                }
            }
            catch
            {
            }
            finally
            {
                // Registered in finally, so the client always receives showOneDotFiveWorkflow as a
                // string, not as a boolean.
                ClientScript.RegisterStartupScript(this.GetType(), "showOneDotFiveWorkflow", "<SCRIPT Language='javascript'>var showOneDotFiveWorkflow = '" + showOneDotFiveWorkflow + "';</SCRIPT>");
            }
        }
    }
}
