/*
 * Builds a printable HTML page for one or more stored documents. Page_Load calls WriteHTML, which
 * reads credentials, a page range and document IDs from the request and asks the document service
 * to render each document as JPG pages. It then writes an IMG tag for each image file, scaled to
 * fit 637 by 825 pixels, and the body's onload handler prints and then closes the window. Errors
 * escaping WriteHTML, and errors for single images, go to handleException, which reports them
 * through the opener window's script and logs them by exception type and configuration.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using Atalasoft.Imaging;
using DORLERIA.Fortis;
using System.Collections.Generic;
using System.IO;
using System.Net;
using AtalasoftLicenser;
using DORLERIA.Fortis.Server.ResourceMgr;
using UserClient.WCFService;
using DORLERIA.FortisBlue.DataContracts;
using ConfigurationManager = System.Configuration.ConfigurationManager;

namespace SelbeLix
{
    public class Print : System.Web.UI.Page
    {
        /// <summary>
        /// Shared instance from ResourceMgr.GetInstance, used only by handleException to look up
        /// localized error text and log labels.
        /// </summary>
        ResourceMgr rsMgr = ResourceMgr.GetInstance();
        /// <summary>
        /// One entry of the documents list. Both properties hold GUID strings that WriteHTML passes
        /// to new Guid, so a missing or malformed value throws there.
        /// </summary>
        class PrintDocument
        {
            public string DatabaseID { get; set; }
            public string DocumentID { get; set; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                WriteHTML();
            }
            catch (Exception exc)
            {
                // Any exception escaping WriteHTML ends here, including the service failure it
                // throws. The print HTML is then not sent, because Response.Write comes only at
                // the end of WriteHTML.
                handleException(exc);
            }
        }

        /// <summary>
        /// Reset the Atalasoft License
        /// </summary>
        protected override void FrameworkInitialize()
        {
            // Runs only on a first request when the OverrideAtalasoftLicense setting reads true.
            // Convert.ToBoolean gives false for a missing setting, and the license code is set
            // before base initialization.
            if (!this.Page.IsPostBack && Convert.ToBoolean(ConfigurationManager.AppSettings["OverrideAtalasoftLicense"]))
            {
                AtalasoftLicenser.AtalasoftLicenser.SetLicenseCode();
                base.FrameworkInitialize();
            }
        }

        private void handleException(Exception exc)
        {
            string errorMessage = "";
            string errorDetails = "";
            string errorCode = "";
            bool logError = true;

            // Tag shown to the user for unsafe and unrecognised errors: machine name plus local
            // date and time. No part is zero padded, so five past nine appears as 9:5.
            string errorId = "SITE@" + Environment.MachineName + "#" + DateTime.Now.Year.ToString() + "-"
                                        + DateTime.Now.Month.ToString() + "-"
                                        + DateTime.Now.Day.ToString() + "@"
                                        + DateTime.Now.Hour.ToString() + ":"
                                        + DateTime.Now.Minute.ToString() + ":"
                                        + DateTime.Now.Second.ToString() + "."
                                        + DateTime.Now.Millisecond.ToString();

            bool logUnsafeOrUnhandledError = false;
            bool logSafeExceptions = true;
            // Safe exceptions show their own message. Whether they are logged is decided later by
            // the LogSafeExceptions setting, because logUnsafeOrUnhandledError sends them down
            // that path.
            if (exc is SelbeLixSafeException)
            {
                logUnsafeOrUnhandledError = true;
                errorMessage = exc.Message;
                errorDetails = exc.ToString();
                errorCode = ((SelbeLixSafeException)exc).ErrorCode;
            }

            else if (exc is SelbeLixUnsafeException)
            {
                // The message is replaced by the localized generic text plus errorId, while the
                // full exception text is kept for the log.
                errorMessage = (rsMgr.GetText("PrintError1") + errorId);
                errorDetails = exc.ToString();
                errorCode = ((SelbeLixUnsafeException)exc).ErrorCode;

            }
            else if (exc is SelbeLixWcfException)//dont log
            {
                errorMessage = exc.Message;
                errorDetails = exc.ToString();
                errorCode = ((SelbeLixWcfException)exc).ErrorCode;
                // Service failures show the result message and code from the document service, and
                // they are never logged.
                logError = false;
            }
            else if (exc != null)
            {
                errorMessage = (rsMgr.GetText("PrintError1") + errorId);
                errorDetails = exc.ToString();
                // Any other exception gets the generic text and the fixed code 501.
                errorCode = "501";
            }

            // When compilation debug is on, the exception message and stack trace are appended,
            // with CRLF turned into br tags.
            bool debug = ((System.Web.Configuration.CompilationSection)ConfigurationManager.GetSection("system.web/compilation")).Debug;
            string tempErrorMessage = errorMessage;
            if (debug == true)
            {
                tempErrorMessage = tempErrorMessage + "<p>" + exc.Message.Replace("\r\n", "<br>") + "<br>" + exc.StackTrace.Replace("\r\n", "<br>");
            }

            // Passing true wraps the result in double quotes, so it can be placed directly as a
            // JavaScript string literal.
            string encodedErrorMessage = HttpUtility.JavaScriptStringEncode(tempErrorMessage, true);
            // The script runs in this popup, calls the opening window's error handler and then
            // refocuses that window. With this fixed key only the first registration per request
            // is kept, so a second error in the same request adds no message.
            ClientScript.RegisterClientScriptBlock(this.GetType(), "handleExceptionSelbeLix", "<script>window.opener.Privirex.Utils.HandleErrors(window.opener.Privirex.Utils.GetPrivirexException('UnexpectedException'," + encodedErrorMessage + "," + encodedErrorMessage + ")); window.opener.focus();</script>");

            if (logError)
            {
                //should we log the error
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                // The log text puts code, message and full details on separate lines, each after a
                // localized label.
                builder.Append(System.Environment.NewLine + rsMgr.GetText("PrintErrCodeLbl") + errorCode + System.Environment.NewLine);
                builder.Append(rsMgr.GetText("PrintErrMsgLbl") + errorMessage + System.Environment.NewLine);
                builder.Append(rsMgr.GetText("PrintErrDetailLbl") + errorDetails.ToString() + System.Environment.NewLine);

                //LogSafeExceptions is a flag to log exceptions, even the safe ones
                if (logUnsafeOrUnhandledError)
                {
                    try
                    {
                        // A missing setting reads false. An unparsable value throws, is logged,
                        // and leaves logSafeExceptions at true, so the safe error is still logged.
                        logSafeExceptions = Convert.ToBoolean(ConfigurationManager.AppSettings["LogSafeExceptions"]);
                    }
                    catch (Exception err)
                    {
                        LogManager.LogError(err.ToString());
                    }

                    if (logSafeExceptions)
                        LogManager.LogError(builder.ToString());
                }
                else
                {
                    // Unsafe and unrecognised exceptions are always logged.
                    LogManager.LogError(builder.ToString());
                }
            }
        }
        


        private void WriteHTML()
        {
            string userName = "";
            string authToken = "";
            string ipAddress = getIPAddress();
            string printRangeFrom = "";
            string printRangeThru = "";

            var documents = new List<PrintDocument>();

            // Two request shapes are accepted. One is a query string naming a single document. The
            // other is read through Request, which also searches form fields and cookies, and
            // carries a JSON array of documents.
            if (Request.QueryString["authToken"] != null)
            {
                userName = Request.QueryString["userName"];
                authToken = Request.QueryString["authToken"];
                printRangeFrom = Request.QueryString["printRangeFrom"];
                printRangeThru = Request.QueryString["printRangeThru"];

                documents.Add(new PrintDocument {
                    DatabaseID = Request.QueryString["databaseId"],
                    DocumentID = Request.QueryString["documentId"]
                });
            }
            else if (Request["authToken"] != null)
            {

                userName = Request["userName"];
                authToken = Request["authToken"];
                printRangeFrom = Request["printRangeFrom"];
                printRangeThru = Request["printRangeThru"];

                // Expects a JSON array whose objects carry DatabaseID and DocumentID strings. Each
                // object becomes one PrintDocument, printed in array order.
                string documentsJson = Request["documentsjson"];
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                documents = serializer.Deserialize<List<PrintDocument>>(documentsJson);
            }

            // Without a token nothing is written to the response here.
            if (!string.IsNullOrEmpty(authToken))
            {
                UserInfo userInfo = new UserInfo();
                userInfo.AuthenticationToken = authToken;
                userInfo.UserName = userName;
                userInfo.IPAddress = ipAddress;

                OutputRequest request = new OutputRequest();
                // One OutputRequest is shared by every document, so the same page range applies to
                // all of them. Convert.ToInt32 turns a missing value into 0 but throws on an empty
                // or non-numeric string.
                request.EndPage = Convert.ToInt32(printRangeThru);
                request.Format = OutputFormat.JPG;
                request.Quality = 95;
                request.StartPage = Convert.ToInt32(printRangeFrom);

                StringWriter writer = new StringWriter();
                Html32TextWriter textWriter = new Html32TextWriter(writer);
                textWriter.WriteFullBeginTag("HTML");
                textWriter.WriteFullBeginTag("HEAD");
                textWriter.WriteFullBeginTag("TITLE");
                textWriter.Write("Print");
                textWriter.WriteEndTag("TITLE");
                textWriter.WriteEndTag("HEAD");                                          
                // The onload handler is written as part of the tag name, because WriteFullBeginTag
                // only wraps its argument in angle brackets. print() opens the dialog, then the 1
                // ms timer closes the window.
                textWriter.WriteFullBeginTag("BODY onload='print(); setTimeout(function(){window.close();}, 1);'");
                textWriter.WriteLine();                                
                textWriter.WriteBeginTag("FORM");
                textWriter.WriteAttribute("id", "FORM1");
                textWriter.WriteAttribute("runat","server");
                textWriter.Write(">");

                for (int i = 0; i < documents.Count; i++)
                {
                    OutputDocumentRequest request2 = new OutputDocumentRequest();
                    request2.AnnotationsToBurn = null;
                    // new Guid throws for a null or malformed ID, which ends the whole page
                    // through Page_Load's handler.
                    request2.DatabaseID = new Guid(documents[i].DatabaseID);
                    request2.RequestedOutput = request;
                    request2.UserInfo = userInfo;
                    request2.VersionID = new Guid(documents[i].DocumentID);

                    // A new client is built for each document from the
                    // BasicHttpBinding_IDocumentService endpoint configuration.
                    DocumentServiceClient client = new DocumentServiceClient("BasicHttpBinding_IDocumentService");
                    OutputDocumentResponse response = client.PrintDocument(request2);
                    // Any result code other than "0" aborts the whole page with the service's
                    // message, detail and code.
                    if (response.ResultInfo.ResultCode != "0")
                    {
                        throw new SelbeLixWcfException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
                    }

                    // A response without files adds nothing for that document, and the loop moves
                    // on.
                    if (response != null && response.OutputRendition != null && response.OutputRendition.Files != null && response.OutputRendition.Files.Length > 0)
                    {
                        // Index of the last file, used below to leave the page break off after it.
                        // The count includes every file, image or not.
                        int numberOfActualPages = response.OutputRendition.Files.Length - 1;
                        for (int j = 0; j < response.OutputRendition.Files.Length; j++)
                        {
                            // The disk path is built by plain concatenation, so RenditionCachePath
                            // and DocumentPath must supply any separators themselves.
                            string pathToFile = ConfigurationManager.AppSettings["RenditionCachePath"] + response.OutputRendition.DocumentPath + response.OutputRendition.Files[j];

                            // Lowercased so that, for example, .JPG matches. Files with other
                            // extensions are skipped with no output.
                            var extension = Path.GetExtension(pathToFile).ToLower();

                            if (extension == ".jpg" || extension == ".jpeg" || extension == ".gif" || extension == ".png" || extension == ".tiff" || extension == ".tif")
                            {
                                // The image is opened from disk only to read its pixel size. A
                                // failure such as a missing file is reported through
                                // handleException, and the loop goes on to the next file.
                                try
                                {
                                    //Check the size of the image and adjust accordingly
                                    // 8.5in x 11in at 75 DPI = 637 by 825
                                    AtalaImage printImg = new AtalaImage(pathToFile);

                                    //DPI = Dot Per Inch    //Ok to use horiz dpi for vertical because of stretch
                                    //Pixels = DPI * Inch
                                    //Inch = Pixels / DPI

                                    textWriter.WriteBeginTag("IMG");

                                    var directory = Path.GetDirectoryName(response.OutputRendition.Files[j]);
                                    var fileName = Path.GetFileName(response.OutputRendition.Files[j]);

                                    // UrlEncode writes spaces as +, which a URL path keeps as a
                                    // literal plus, so + is replaced: page 1.jpg becomes
                                    // page%201.jpg.
                                    string encodedFileName = HttpUtility.UrlEncode(fileName).Replace("+", "%20");

                                    // The browser loads the image by this relative URL, built from
                                    // DocumentPath and the file's own subdirectory, not by the
                                    // disk path.
                                    textWriter.WriteAttribute("src", response.OutputRendition.DocumentPath + directory + "/" + encodedFileName);
                                    // The 637 by 825 box is a letter page at 75 DPI. Larger images
                                    // are shrunk with their aspect ratio kept.
                                    if (printImg.Height > 825 || printImg.Width > 637)
                                    {
                                        double heightScale = (double)printImg.Height / 825.0;
                                        double widthScale = (double)printImg.Width / 637.0;

                                        // The larger ratio decides. For 1000 wide by 2000 high,
                                        // heightScale is 2000/825 ≈ 2.42 and widthScale is
                                        // 1000/637 ≈ 1.57, so height is 825 and width is 1000/2.42
                                        // = 412.5.
                                        if (heightScale > widthScale)//height is greater then  width, so resize to limiting height
                                        {
                                            textWriter.WriteAttribute("height", "825");
                                            textWriter.WriteAttribute("width", (printImg.Width / heightScale).ToString());
                                        }
                                        else//width  is greater then height, so resize to limiting width
                                        {
                                            // Width limits here. For 1274 by 825, widthScale is 2
                                            // and heightScale is 1, giving width 637 and height
                                            // 412.5, written as decimal text.
                                            textWriter.WriteAttribute("height", (printImg.Height / widthScale).ToString());
                                            textWriter.WriteAttribute("width", "637");
                                        }
                                    }
                                    else //picture fits inside, set it in native size
                                    {
                                        // Images inside the box keep their native pixel size.
                                        textWriter.WriteAttribute("height", printImg.Height.ToString());
                                        textWriter.WriteAttribute("width", printImg.Width.ToString());
                                    }

                                    textWriter.Write(">");
                                    textWriter.WriteEndTag("IMG");

                                    textWriter.WriteBreak();
                                    textWriter.WriteBreak();

                                    //Make it move to next page, as long as not the last page
                                    textWriter.WriteBeginTag("DIV");
                                    // Every file but the last gets page-break-after so each image
                                    // prints on its own page.
                                    if (j != numberOfActualPages)
                                    {
                                        textWriter.WriteAttribute("style", "page-break-after:always");
                                        textWriter.Write(">");
                                    }
                                    textWriter.WriteEndTag("DIV");
                                }
                                catch (Exception exc)
                                {
                                    handleException(exc);
                                }
                            }
                        }
                    }
                }
                textWriter.WriteEndTag("FORM");
                textWriter.WriteEndTag("BODY");
                textWriter.WriteEndTag("HTML");
                // The StringWriter's accumulated text is sent during Page_Load, so it comes before
                // anything the page renders later.
                Response.Write(writer);
                writer.Close();
                writer.Dispose();
                textWriter.Close();
                textWriter.Dispose();
            }
        }


        /// <summary>
        /// Uses an ipaddress value from the request when one is given, otherwise the connection's
        /// REMOTE_ADDR.
        /// </summary>
        private string getIPAddress()
        {
            if (String.IsNullOrEmpty(Request.QueryString["ipaddress"]) && String.IsNullOrEmpty(Request["ipaddress"]))
            {
                return Request.ServerVariables["REMOTE_ADDR"];
            }
            else if (Request.QueryString["ipaddress"] != null)
            {
                // A present but empty query-string value still wins here over a form value, so an
                // empty string is returned.
                return Request.QueryString["ipaddress"];
            }
            else
            {
                return Request["ipaddress"];
            }
        }
    }
}
