namespace SelbeLix
{
	#region Using directives
    using System;
    using System.Configuration;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using System.Text;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Script.Serialization;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Serialization;
    using UserClient.WCFService;
    using DORLERIA.FortisBlue.DataContracts;
    using System.ServiceModel.Web;
    using log4net;
	#endregion

	public class Export : System.Web.UI.Page
	{
        private DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr rsMgr = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();

        // ***************** 
        // DLL Definition
        // ***************** 

        [DllImport("kernel32.dll",CharSet=CharSet.Unicode, SetLastError = true)]
        static extern bool CopyFile(
          string lpExistingFileName,
          string lpNewFileName,
          Boolean bFailIfExists
          );
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool DeleteFile(          
          string lpFileName
          );
		#region Event Handlers
        protected void Page_Load(object sender, System.EventArgs e)
        {            
            try
            {
                WriteHTML();
            }
            catch (Exception ex)
            {
                this.handleException(ex);
            }
        }
        #endregion

        #region Private Methods
        private void handleException(Exception exc)
        {
            String strShortMsg = "";
            String strDetailMsg = "";
            String strErrorCode = "";

            bool bWriteIISLog = true;

            String strTimeStamp = "SITE@" + Environment.MachineName + "#" +
                DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "@" +
                DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + "." +
                DateTime.Now.Millisecond.ToString();

            if (exc is SelbeLixSafeException)
            {
                strShortMsg = exc.Message;
                strDetailMsg = exc.ToString();
                strErrorCode = ((SelbeLixSafeException)exc).ErrorCode;
            }
            else if (exc is SelbeLixUnsafeException)
            {
                strShortMsg = rsMgr.GetText("ExportError1") + strTimeStamp;
                strDetailMsg = exc.ToString();
                strErrorCode = ((SelbeLixUnsafeException)exc).ErrorCode;
            }
            else if (exc is SelbeLixWcfException)
            {
                strShortMsg = exc.Message;
                strDetailMsg = exc.ToString();
                strErrorCode = ((SelbeLixWcfException)exc).ErrorCode;
                bWriteIISLog = false;
            }
            else if (exc != null)
            {
                strShortMsg = rsMgr.GetText("ExportError1") + strTimeStamp;
                strDetailMsg = exc.ToString();
                strErrorCode = "501";
            }

            //if the compilation debug attribute is true in the Web.config, we'll show more details
            bool debug = ((System.Web.Configuration.CompilationSection)ConfigurationManager.GetSection("system.web/compilation")).Debug;
            String strScriptMsg = strShortMsg;
            if (debug)
            {
                strScriptMsg += "<p>" + exc.Message.Replace("\r\n", "<br>") + "<br>" + exc.StackTrace.Replace("\r\n", "<br>");
            }

            ClientScript.RegisterClientScriptBlock(this.GetType(), "handleExceptionSelbeLix", "<script>" +
                "window.opener.Privirex.Utils.HandleErrors(window.opener.Privirex.Utils.GetPrivirexException('UnexpectedException'," + HttpUtility.JavaScriptStringEncode(strScriptMsg, true) + "," + HttpUtility.JavaScriptStringEncode(strScriptMsg, true) + ")); " +
                "window.opener.focus();</script>");

            StringBuilder bldError = new StringBuilder();

            bldError.Append(Environment.NewLine + rsMgr.GetText("ExportErrCodeLbl") + strErrorCode + Environment.NewLine);
            bldError.Append(rsMgr.GetText("ExportErrMsgLbl") + strShortMsg + Environment.NewLine);

            string errMsg = bldError.ToString();

            bldError.Append(rsMgr.GetText("ExportErrDetailLbl") + strDetailMsg.ToString() + Environment.NewLine);

            if (bWriteIISLog) 
            {
                if (exc is SelbeLixSafeException)
                {
                    bool bLogExceptions = true;
                    try
                    {
                        bLogExceptions = Convert.ToBoolean(ConfigurationManager.AppSettings["LogSafeExceptions"]);
                    }
                    catch (Exception e)
                    {
                        DORLERIA.Fortis.LogManager.LogError(e.ToString());
                    }

                    if (bLogExceptions)
                    {
                        DORLERIA.Fortis.LogManager.LogError(bldError.ToString());
                    }
                }
                else
                {
                    DORLERIA.Fortis.LogManager.LogError(bldError.ToString());
                }
            }

            StringWriter stringWriter = new StringWriter();
            Html32TextWriter htmlWriter = new Html32TextWriter(stringWriter);

            // Write HTML
            htmlWriter.WriteFullBeginTag("HTML");

            htmlWriter.WriteFullBeginTag("HEAD");

            htmlWriter.WriteFullBeginTag("TITLE");
            htmlWriter.Write("Export");
            htmlWriter.WriteEndTag("TITLE");

            htmlWriter.WriteEndTag("HEAD");

            htmlWriter.WriteFullBeginTag("BODY");
            htmlWriter.WriteLine();

            htmlWriter.Write(errMsg);
            htmlWriter.WriteEndTag("BODY");

            htmlWriter.WriteEndTag("HTML");

            Response.Write(stringWriter);
            Response.Flush();

            stringWriter.Close();
            stringWriter.Dispose();

            htmlWriter.Close();
            htmlWriter.Dispose();
        }

        private void WriteHTML()
        {
            UserInfo user = new UserInfo();
            user.AuthenticationToken = Request.QueryString["authToken"];
            user.UserName = Request.QueryString["userName"];
            user.IPAddress = getIPAddress();
            if (!string.IsNullOrEmpty(Request.QueryString["productID"])) user.ProductID = Request.QueryString["productID"];

            string filename = Request.QueryString["filename"];

            if (!string.IsNullOrEmpty(filename))
            {
                // the download takes the session's token, as the page's exports do
                DocumentServiceClient localDocSvc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");
                UserFeatureAccessGetRequest accessRequest = new UserFeatureAccessGetRequest();
                accessRequest.UserInfo = user;
                UserFeatureAccessGetResponse accessResponse = localDocSvc.UserFeatureAccessGet(accessRequest);
                if (accessResponse.ResultInfo.ResultCode != "0")
                {
                    throw new SelbeLixWcfException(accessResponse.ResultInfo.ResultMessage, new Exception(accessResponse.ResultInfo.ResultDetail), accessResponse.ResultInfo.ResultCode);
                }

                filename = HttpUtility.UrlDecode(filename);

                string[] pathSplit = filename.Split('/');

                //use the server path of the first chunk of the filename path
                string strServerPath = Server.MapPath(pathSplit[0]);

                //start with the directory portion of the filename
                string strFilePath = strServerPath;
                string strShortFilePath = strServerPath;

                for (int i = 1; i < pathSplit.Length; i++)
                {
                    // each section below the mapped directory must be a plain name
                    if (!IsPlainPathSegment(pathSplit[i]))
                    {
                        throw new ArgumentException("Invalid file name.", "filename");
                    }

                    // build the FULL SERVER PATH
                    // do this by combining the directory, and each section of the filename
                    if (strFilePath.Length > 0)
                    {
                        strFilePath += "\\";
                        strShortFilePath += "\\";
                    }

                    // for the last sub-string of the file name, we also want to remove the extension
                    // for the "shortpath" we only use the timestamp and extention
                    // this allows us to create a file for this action and delete it when we are done
                    if (i == (pathSplit.Length - 1))
                    {
                        strFilePath += pathSplit[i];

                        string[] sFileNameParts = pathSplit[i].Split('.');

                        strShortFilePath = strShortFilePath + DateTime.Now.Ticks.ToString() + "." + sFileNameParts[1];
                    }
                    else
                    {
                        // if this is not a "file", just add the directory

                        strFilePath += pathSplit[i];
                        strShortFilePath += pathSplit[i];
                    }
                }

                // the file must lie in the export folder that the page's download links name
                if (!Path.GetFullPath(strFilePath).StartsWith(Path.GetFullPath(Server.MapPath("RenditionCache/RenderedOutput")) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("Invalid file name.", "filename");
                }
 
                //  the documentum file needs extended notification to work
                string sLongFilePath = strFilePath;
                if (sLongFilePath.StartsWith(@"\\"))
                {
                    sLongFilePath = sLongFilePath.Replace(@"\\", @"\\?\UNC\");
                }
                else
                {
                    sLongFilePath = @"\\?\" + sLongFilePath;
                }

                string sLongShortFilePath = strShortFilePath;
                if (sLongShortFilePath.StartsWith(@"\\"))
                {
                    sLongShortFilePath = sLongShortFilePath.Replace(@"\\", @"\\?\UNC\");
                }
                else
                {
                    sLongShortFilePath = @"\\?\" + sLongShortFilePath;
                }

                // load the file into the user's OS file buffer
                // this lets us do a fast delete of the source immediately after loading
                if (CopyFile(sLongFilePath, sLongShortFilePath, true) == false)
                {
                    //If the copy fails, throw an error
                    log4net.Util.NativeError err  = log4net.Util.NativeError.GetLastError();
                    throw new Exception("Failed to Copy File from [" + sLongFilePath + "] to [" + sLongShortFilePath + "]. Error: " + err.ToString());
                }

                // we are using the "temp" strFilePath, which is often and normally 
                // the actual data file
                SendFile(strFilePath, strShortFilePath);                
            }
            else
            {
                Response.Cache.SetNoStore();
                Response.Cache.SetCacheability(HttpCacheability.NoCache);

                OutputRequest outputRequest = new OutputRequest();
                outputRequest.EndPage = Convert.ToInt32(Request.QueryString["exportRangeThru"]);
                outputRequest.EncPassword = Request.QueryString["encPassword"];
                try
                {
                    outputRequest.CalculateSHA1 = Convert.ToBoolean(ConfigurationManager.AppSettings["ComputeSHA1"]);
                }
                catch (Exception e)
                {
                    DORLERIA.Fortis.LogManager.LogError(e.ToString());
                    outputRequest.CalculateSHA1 = false;
                }

                string formatType = Request.QueryString["formatType"];
                if (formatType == null)
                {
                    formatType = Request.Form["formatType"];//this is only set during an upload and download of search results;
                }

                // the CSV & FEX methods will not return the request back to here
                // they send it directly back to the user
                if (formatType == "CSV")
                {
                    this.exportReport();
                    return;
                }
                else if (formatType == "FEX")
                {
                    this.exportReport(true);
                    return;
                }
                else if (formatType == "CSV-FIND")
                {
                    this.exportFindReport();
                    return;
                }
                else if (formatType == "FEX-FIND")
                {
                    this.exportFindReport(true);
                    return;
                }
                else if (formatType == "JPG")
                {
                    outputRequest.Format = OutputFormat.JPG;
                    outputRequest.Quality = 95;
                }
                else if (formatType == "TIF")
                {
                    outputRequest.Format = OutputFormat.Tiff;
                }
                else if (formatType == "PDF")
                {
                    outputRequest.Format = OutputFormat.Pdf;
                }
                else if (formatType == "Native")
                {
                    outputRequest.Format = OutputFormat.Native;
                }
                else if (formatType == "JPGZIP")
                {
                    outputRequest.Format = OutputFormat.JPGZIP;
                    outputRequest.Quality = 95;
                }

                outputRequest.StartPage = Convert.ToInt32(Request.QueryString["exportRangeFrom"]);

                OutputDocumentRequest request = new OutputDocumentRequest();
                request.AnnotationsToBurn = null;
                request.DatabaseID = new Guid(Request.QueryString["databaseId"].ToString());
                request.RequestedOutput = outputRequest;
                request.UserInfo = user;
                request.VersionID = new Guid(Request.QueryString["documentId"].ToString());


                DocumentServiceClient localDocSvc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");

                OutputDocumentResponse response = localDocSvc.OutputDocument(request);

                if (response.ResultInfo.ResultCode != "0")
                {
                    throw new SelbeLixWcfException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
                }

                StringWriter stringWriter = new StringWriter();
                Html32TextWriter htmlWriter = new Html32TextWriter(stringWriter);

                // Write HTML
                htmlWriter.WriteFullBeginTag("HTML");

                htmlWriter.WriteFullBeginTag("HEAD");

                htmlWriter.WriteFullBeginTag("TITLE");
                htmlWriter.Write("Export");
                htmlWriter.WriteEndTag("TITLE");

                htmlWriter.WriteEndTag("HEAD");

                htmlWriter.WriteFullBeginTag("BODY");
                htmlWriter.WriteLine();
                htmlWriter.WriteBeginTag("FORM");
                htmlWriter.WriteAttribute("id", "FORM1");
                htmlWriter.WriteAttribute("runat", "server");
                htmlWriter.Write(">");

                htmlWriter.Write("<OL style='list-style-type: decimal'>");

                for (int i = 0; i < response.OutputRendition.Files.Length; i++)
                {
                    htmlWriter.Write("<LI style='margin-left:15px;'>");
                    htmlWriter.WriteBeginTag("A");
                    string[] fileSeparator = response.OutputRendition.Files[i].Split('\\');
                    string downloadUrl = response.OutputRendition.DocumentPath.Replace("\\","/") + fileSeparator[0] + "/" + Uri.EscapeDataString(fileSeparator[1]);
                    htmlWriter.WriteAttribute("href", downloadUrl);
                    htmlWriter.WriteAttribute("target", "_blank");
                    htmlWriter.Write(">");
                    htmlWriter.Write(response.OutputRendition.Files[i].Substring(response.OutputRendition.Files[i].LastIndexOf("\\") + 1));
                    htmlWriter.WriteEndTag("A");
                    if(outputRequest.CalculateSHA1)
                        htmlWriter.Write("<BR>SHA1 Hash: " + response.SHA1Hashes[i] );
                    htmlWriter.WriteEndTag("LI");
                    htmlWriter.WriteBreak();

                }
                htmlWriter.WriteEndTag("OL");

                htmlWriter.WriteEndTag("FORM");

                htmlWriter.WriteEndTag("BODY");

                htmlWriter.WriteEndTag("HTML");

                Response.Write(stringWriter);
                Response.Flush();
                
                stringWriter.Close();
                stringWriter.Dispose();

                htmlWriter.Close();
                htmlWriter.Dispose();
            }
        }

        /// <summary>
        /// This method renders a binary file to the user's browser.  this is usually a TIF-G4, ZIP
        /// or other artifact of an export request.
        /// This method will also delete the source, and its directory.
        /// </summary>
        /// <param name="strFilePath">a path to the data file.  this path is actual data</param>
        /// <param name="strShortFilePath">
        /// a path to a file that this method will delete once the render is complete
        /// </param>
        private void SendFile(string strFilePath, string strShortFilePath)
        {
            // we present the web download dialog to the user based ont he FILE PATH
            // this is the actual data, so the file needs to be presented as such.
            //
            // the operation of actually sending the response is based on the "short path" of this
            // file.  it is a shortcut to avoid the shared server issues related tothe remote path
            // also, so we satisfy both needs in this method.

            using (System.IO.FileStream fs = System.IO.File.OpenRead(strShortFilePath))
            {
                long contSizeBytes = fs.Length;
                const int pageSize = 1024 * 32;
                int bufferSize = contSizeBytes >= pageSize ? pageSize : (int)contSizeBytes;
                byte[] buffer = new Byte[bufferSize];

                // Clear all content output from the buffer stream
                Response.Clear();
                Response.ClearContent();
                Response.ClearHeaders();

                // short treatment for IE which interprets ";" as a command
                if (Request.Browser.Browser == "IE")
                {
                    Response.AddHeader("Content-Disposition", "attachment; filename=\"" + strFilePath.Substring(strFilePath.LastIndexOf("\\") + 1).Replace(";", "%3B") + "\"");
                }
                else
                {
                    Response.AddHeader("Content-Disposition", "attachment; filename=\"" + strFilePath.Substring(strFilePath.LastIndexOf("\\") + 1) + "\"");
                }
                Response.AddHeader("Content-Length", fs.Length.ToString());
                Response.Cache.SetNoStore();
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.ContentType = "application/octet-stream";

                while (contSizeBytes > 0 && Response.IsClientConnected)
                {
                    int length = fs.Read(buffer, 0, bufferSize);
                    Response.OutputStream.Write(buffer, 0, length);
                    contSizeBytes -= length;
                }

                Response.Flush();
                Response.Close();

                fs.Close();
            }

            {
                //store path for later use
                string dataSourcePath = strFilePath;

                //BEFORE making the change to the "short file path", store it for later reference
                // AND extrapolate on it so that we can delete the directory that is presumably last on it
                string dataSourceDirectory;

                // we are tyring architect a workaround that suits this server's version of the .Net Framework
                // whereby we can delete the file and the directory "quickly".  this is fundamentally
                // a race condition with either the users, the site, or our own code, so we have to find a
                // practical solution to the conundrum, and still report proper errors when they happen

                // since we know we have created a solitary source, we can make the official change
                // to the working "source" path
                //  the documentum file needs extended notification to work
                if (strShortFilePath.StartsWith(@"\\"))
                {
                    strShortFilePath = strShortFilePath.Replace(@"\\", @"\\?\UNC\");
                }
                else
                {
                    strShortFilePath = @"\\?\" + strShortFilePath;
                }

                if (DeleteFile(strShortFilePath) == false)
                {
                    log4net.Util.NativeError err = log4net.Util.NativeError.GetLastError();
                    throw new Exception("Failed to delete file [" + strShortFilePath + "]. Error: " + err.ToString());
                }

                //Now do the work on the next one
                if (strFilePath.StartsWith(@"\\"))
                {
                    strFilePath = strFilePath.Replace(@"\\", @"\\?\UNC\");
                }
                else
                {
                    strFilePath = @"\\?\" + strFilePath;
                }

                if (DeleteFile(strFilePath) == false)
                {
                    log4net.Util.NativeError err = log4net.Util.NativeError.GetLastError();
                    throw new Exception("Failed to delete file [" + strFilePath + "]. Error: " + err.ToString());
                }

                dataSourceDirectory = dataSourcePath.Substring(0, dataSourcePath.LastIndexOf("\\"));
                if (Directory.GetFileSystemEntries(dataSourceDirectory).Length == 0)
                    Directory.Delete(dataSourceDirectory, false);//Usually not needed, but occasionally CSV and FEX files will be in their own directories, but not always.
            }
        }
        /// <summary>
        /// creates a report, according to the provided QueryExportRequest as described in the method
        /// then renders the created data directly to the user's browser
        /// </summary>
        private void exportReport(bool exportToDocuWare=false)

        {
            DocumentServiceClient localDocSvc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");

            // collect the user's notional identity
            UserInfo user = new UserInfo();
            user.AuthenticationToken = Request.QueryString["authToken"];
            user.UserName = Request.QueryString["userName"];
            user.IPAddress = getIPAddress();
            if (!string.IsNullOrEmpty(Request.QueryString["productID"])) user.ProductID = Request.QueryString["productID"];

            // step 1:  determine how many prompts the query needs so we can tell them to the service

            // define the query that we need to inspect to count the prompts
            QueryGetRequest queryGetRequest = new QueryGetRequest();
            queryGetRequest.DatabaseId = new Guid(Request.QueryString["databaseId"].ToString());
            queryGetRequest.QueryId = new Guid(Request.QueryString["documentId"].ToString());
            queryGetRequest.UserInfo = user;

            // retrieve the query from the service
            // we need to examine the QueryDefinition property,
            // in order to learn about the data types that are involved in the prompts
            // the values to those prompts do not fit into a generic data model in scale or scope
            // they will be specified by a user for each download
            QueryGetResponse queryGetResponse = new QueryGetResponse();
            queryGetResponse = localDocSvc.QueryGet(queryGetRequest);

            // step 1.1:  convert the QueryDefintion.QueryType array into a GUID array, so the service understands it
            // we dont really need that many, but theoretically we could and we make them all the same
            Guid[] typeIDlist = new Guid[queryGetResponse.QueryDefinition.QueryTypes.Length];
            for (int i = 0; i < queryGetResponse.QueryDefinition.QueryTypes.Length; i++)
            {
                typeIDlist[i] = queryGetResponse.QueryDefinition.QueryTypes[0].TypeID;
            }

            // step 2:  tell the service to get us all the prompts that might be appropriate
            QueryGetTypesAndPromptsRequest m_QGTAPReq = new QueryGetTypesAndPromptsRequest();
            m_QGTAPReq.DatabaseId = queryGetRequest.DatabaseId;
            m_QGTAPReq.QueryId = queryGetRequest.QueryId;
            m_QGTAPReq.TypeIds = typeIDlist;
            m_QGTAPReq.UserInfo = user;

            QueryGetTypesAndPromptsResponse QGTAPRes = new QueryGetTypesAndPromptsResponse();

            QGTAPRes = localDocSvc.QueryGetTypesAndPrompts(m_QGTAPReq);

            // step 3:  complete a query export request
            //
            // we have to collate the prompt responses into a PromptFieldResponse collection
            // by POST identifier and populate them appropriately
            // this is a clone of the prompt collection, which we will populate with the responses
            QueryExportRequest exportRequest = new QueryExportRequest();

            exportRequest.DatabaseId = new Guid(Request.QueryString["databaseId"].ToString());
            exportRequest.QueryId = new Guid(Request.QueryString["documentId"].ToString());

            exportRequest.QueryPrompts = this.getQueryPrompts(QGTAPRes);
            exportRequest.UserInfo = user;
            exportRequest.ExportToDocuWare = exportToDocuWare;

            QueryExportResponse exportResponse = new QueryExportResponse();

            exportResponse = localDocSvc.QueryExport(exportRequest);

            if(exportToDocuWare)
                this.writeExportMigrationHTML(exportResponse.OutputRendition);
            else
                this.writeExportHTML(exportResponse.OutputRendition);
        }

        private void exportFindReport(bool exportToDocuWare = false)
        {
            //get parameters from request
            string sSimpleQueryRunByTypeRequest = Request.Form["SimpleQueryRunByTypeRequest"];
            JavaScriptSerializer ser = new JavaScriptSerializer();
            SimpleQueryRunByTypeRequest queryStandardSearch = ser.Deserialize<SimpleQueryRunByTypeRequest>(sSimpleQueryRunByTypeRequest);


            //get search results
            DocumentServiceClient localDocSvc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");
            //set exportToDocuWare Flag
            queryStandardSearch.ExportToDocuWare = exportToDocuWare;
            SimpleQueryRunByTypeResponse standardQueryResponse = localDocSvc.SimpleQueryRunByType(queryStandardSearch);

            if (exportToDocuWare)
                this.writeExportMigrationHTML(standardQueryResponse.OutputRendition);
            else
                this.writeExportHTML(standardQueryResponse.OutputRendition);
        }

        private void writeExportHTML(RenditionInfo outputRendition)
        {
            StringWriter stringWriter = new StringWriter();
            Html32TextWriter htmlWriter = new Html32TextWriter(stringWriter);

            // Write HTML
            htmlWriter.WriteFullBeginTag("HTML");

            htmlWriter.WriteFullBeginTag("HEAD");

            htmlWriter.WriteFullBeginTag("TITLE");
            htmlWriter.Write("Export");
            htmlWriter.WriteEndTag("TITLE");

            htmlWriter.WriteEndTag("HEAD");

            htmlWriter.WriteFullBeginTag("BODY");
            htmlWriter.WriteLine();
            htmlWriter.WriteBeginTag("FORM");
            htmlWriter.WriteAttribute("id", "FORM1");
            htmlWriter.WriteAttribute("runat", "server");
            htmlWriter.Write(">");
            
            htmlWriter.Write("<OL style='list-style-type: decimal'>");


            for (int i = 0; i < outputRendition.Files.Length; i++)
            {
                htmlWriter.Write("<LI style='margin-left:15px;'>");
                htmlWriter.WriteBeginTag("A");
                string downloadUrl = outputRendition.DocumentPath.Replace("\\", "/") + Uri.EscapeDataString(outputRendition.Files[i]);
                htmlWriter.WriteAttribute("href", downloadUrl);
                htmlWriter.WriteAttribute("target", "_blank");
                htmlWriter.Write(">");
                htmlWriter.Write(outputRendition.Files[i].Substring(outputRendition.Files[i].LastIndexOf("\\") + 1));
                htmlWriter.WriteEndTag("A");

                htmlWriter.WriteEndTag("LI");
                htmlWriter.WriteBreak();

            }
            htmlWriter.WriteEndTag("OL");

            htmlWriter.WriteEndTag("FORM");

            htmlWriter.WriteEndTag("BODY");

            htmlWriter.WriteEndTag("HTML");

            Response.Write(stringWriter);
            Response.Flush();

            stringWriter.Close();
            stringWriter.Dispose();

            htmlWriter.Close();
            htmlWriter.Dispose();
        }

        private void writeExportMigrationHTML(RenditionInfo outputRendition)
        {
            StringWriter stringWriter = new StringWriter();
            Html32TextWriter htmlWriter = new Html32TextWriter(stringWriter);

            // Write HTML
            htmlWriter.WriteFullBeginTag("HTML");

            htmlWriter.WriteFullBeginTag("HEAD");

            htmlWriter.WriteFullBeginTag("TITLE");
            htmlWriter.Write("Export");
            htmlWriter.WriteEndTag("TITLE");

            htmlWriter.WriteEndTag("HEAD");

            htmlWriter.WriteFullBeginTag("BODY");
            htmlWriter.WriteLine();
            htmlWriter.WriteBeginTag("FORM");
            htmlWriter.WriteAttribute("id", "FORM1");
            htmlWriter.WriteAttribute("runat", "server");
            htmlWriter.Write(">");
            string helpContent = "<p>In order to copy documents to your DocuWare system, you will have to install the Migration Helper.</p>\r\n                                <p><a href='./download.html' target='_new' style='color:#15428b; font-weight:bold; text-decoration: none;'>Click here if you haven't already installed the Migration Helper</a></p>\r\n                                <br>\r\n                                <p>Click below to start downloading the migration file for the documents returned by your query.  Open the migration file to start the Migration Helper.<p>";
            htmlWriter.Write(helpContent);
            

            for (int i = 0; i < outputRendition.Files.Length; i++)
            {
                htmlWriter.WriteBeginTag("A");
                string downloadUrl = outputRendition.DocumentPath.Replace("\\", "/") + Uri.EscapeDataString(outputRendition.Files[i]);
                string filename = outputRendition.Files[i].Substring(outputRendition.Files[i].LastIndexOf("\\") + 1);
                htmlWriter.WriteAttribute("href", downloadUrl);
                htmlWriter.WriteAttribute("target", "_blank");
                htmlWriter.WriteAttribute("style", "color:#15428b; font-weight:bold; text-decoration: none;");
                htmlWriter.Write(">");
                htmlWriter.Write("Download");
                htmlWriter.WriteEndTag("A");

                htmlWriter.WriteBreak();

            }
            
            htmlWriter.WriteEndTag("FORM");

            htmlWriter.WriteEndTag("BODY");

            htmlWriter.WriteEndTag("HTML");

            Response.Write(stringWriter);
            Response.Flush();

            stringWriter.Close();
            stringWriter.Dispose();

            htmlWriter.Close();
            htmlWriter.Dispose();
        }

        private QueryPrompts getQueryPrompts(QueryGetTypesAndPromptsResponse QGTAPRes)
        {
            // a slot for the prompt fields collection we are about to create
            QueryPrompts promptsAndFields = null;

            //For now, the "promptFieldResults" will be forma a string of delimeter-red prompt values

            // step 3.1:  if there are prompts in place, populate them as specified
            string prompts = Request.QueryString["promptFieldResults"];

            //we could try to sanity-check the incoming text, but validating the presence of the required
            //query type data is going to be key, and frankliy too hard.....
            if (Request.QueryString["promptFieldResults"]!="undefined" && Request.QueryString["promptFieldResults"] != "")
            {
                // the query type is the clone if the prompts..it has all the VALUES the prompts
                // have, but none of the response data
                promptsAndFields = QGTAPRes.Prompts;

                // step 3.1.1 load the string that we got to an array data structure
                string[] promptAndFieldValue = prompts.Split('|');

                // step 3.1.2:  populate the prompts and the prompt fields with the result
                // by creating the PromptFieldResponse objects within the parent PromptResponse
                for (int i = 0; i < promptsAndFields.PromptFields.Length; i++)
                {
                    //a blank response to a prompt arrives as the word 'undefined'
                    if (promptAndFieldValue[i] == "undefined")
                    {
                        promptAndFieldValue[i] = "";
                    }
                    promptsAndFields.PromptFields[i].PromptResult = promptAndFieldValue[i];
                }
            }

            return promptsAndFields;
        }
        #endregion

        private static bool IsPlainPathSegment(string segment)
        {
            if (segment.IndexOfAny(new char[] { '\\', ':' }) >= 0)
            {
                return false;
            }
            return segment.Length == 0 || segment.Trim('.', ' ').Length > 0;
        }

        private string getIPAddress()
        {
            if (Request.QueryString["ipaddress"] == null || Request.QueryString["ipaddress"] == "")
                return Request.ServerVariables["REMOTE_ADDR"];
            else
                return Request.QueryString["ipaddress"];
        }
    }
}
