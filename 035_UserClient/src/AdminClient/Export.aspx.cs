/*
 * Serves an admin export page that either streams an already generated spreadsheet as a download
 * or builds a new one from the administration web service. Page_Load hands all work to WriteHTML,
 * and if anything throws, it replies with a small HTML page holding localized error text. When a
 * filename is in the query string, WriteHTML checks it with IsInExportFolder and passes it to
 * SendFile, which streams the file and then removes it and its folder. Otherwise the Type
 * parameter picks an audit report or a system log query. The returned rows are written into an
 * .xls workbook under a fresh GUID folder, and the reply is an HTML page linking to that file,
 * which a later request fetches through the filename path.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ExcelLibrary.SpreadSheet;
using UserClient.AdminWCFService;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.Fortis.Server.ResourceMgr;

namespace AdminClient
{
    public partial class Export : System.Web.UI.Page
    {
        /// <summary>
        /// Used only to look up the localized error text written in Page_Load's catch block.
        /// </summary>
        private ResourceMgr rsMgr = ResourceMgr.GetInstance();
        /// <summary>
        /// Number of data rows each sheet is padded to. Shorter results get blank cells down to
        /// this row, so the sheet always spans at least rows 1 to 200 below the header.
        /// </summary>
        private static int MINROWS = 200;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Any exception from WriteHTML lands in the catch below. That includes the
            // FileNotFoundException thrown for a path outside the export folders, a failed service
            // call, a failed date parse or a failed file write.
            try
            {
                WriteHTML();
            }
            catch (Exception)
            {
                StringWriter stringWriter = new StringWriter();

                Html32TextWriter htmlWriter = new Html32TextWriter(stringWriter);
                htmlWriter.WriteFullBeginTag("HTML");
                htmlWriter.WriteFullBeginTag("HEAD");
                htmlWriter.WriteFullBeginTag("TITLE");
                htmlWriter.Write("Export");
                htmlWriter.WriteEndTag("TITLE");
                htmlWriter.WriteEndTag("HEAD");
                htmlWriter.WriteFullBeginTag("BODY");
                htmlWriter.WriteLine();
    
                // The same resource key is shown whatever exception was caught, so the page does
                // not tell these causes apart.
                htmlWriter.Write(rsMgr.GetText("ExportErrTooManyResults"));
                
                htmlWriter.WriteEndTag("BODY");
                htmlWriter.WriteEndTag("HTML");

                // HttpResponse.Write(object) writes the writer's accumulated text, and Flush
                // pushes the error page to the client at once.
                Response.Write(stringWriter);
                Response.Flush();
                stringWriter.Close();
                stringWriter.Dispose();
                htmlWriter.Close();
                htmlWriter.Dispose();
            }

        }

        /// <summary>
        /// Picks the client address reported to the service. It uses the ipaddress query parameter
        /// when that is present and non-empty, and otherwise the connection's REMOTE_ADDR server
        /// variable.
        /// </summary>
        private string getIPAddress()
        {
            if (Request.QueryString["ipaddress"] == null || Request.QueryString["ipaddress"] == "")
            {
                return Request.ServerVariables["REMOTE_ADDR"];
            }
            else
            {
                return Request.QueryString["ipaddress"];
            }
        }

        private void WriteHTML()
        {
            // A filename in the query string takes precedence over Type. It names a file produced
            // by an earlier export, such as Output/<guid>/AuditReport.xls from the link written
            // below.
            string filename = Request.QueryString["filename"];
            string filepath;
            if (!string.IsNullOrEmpty(filename))
            {
                // Backslashes become forward slashes so that MapPath gets a virtual path, which it
                // turns into a physical path before the folder check.
                filepath = Server.MapPath(filename.Replace("\\", "/"));
                if (!IsInExportFolder(filepath))
                {
                    throw new FileNotFoundException();
                }
                SendFile(filepath);
                // Returning here skips the report building, so a download request never calls the
                // service.
                return;
            }

            // Both report branches share this client, which is built from the named endpoint
            // configuration.
            AdministrationServiceClient callToService = new AdministrationServiceClient("BasicHttpBinding_IAdministrationService");
            // A new GUID per request gives each export its own output folder, so two exports
            // running at once do not write to the same file.
            String guid = Guid.NewGuid().ToString();
    
            // Type values other than Audit and System fall through both branches and write
            // nothing, leaving an empty response.
            if (Request.QueryString["Type"] == "Audit")
            {
                //Audit Report Export
                UserInfo userinfo = new UserInfo();
                userinfo.AuthenticationToken = Request.QueryString["AuthenticationToken"];
                userinfo.UserName = Request.QueryString["UserName"];
                userinfo.ProductID = Request.QueryString["ProductID"];
                userinfo.IPAddress = getIPAddress();

                AuditReportFilter filter = new AuditReportFilter();
                filter.DatabaseName = Request.QueryString["DatabaseName"];
                filter.EndDate = Request.QueryString["EndDate"];
                filter.EventGroupName = Request.QueryString["EventGroupName"];
                filter.EventName = Request.QueryString["EventName"];
                filter.StartDate = Request.QueryString["StartDate"];
                filter.UserName = Request.QueryString["UserNameFilter"];
                filter.DocumentID = Request.QueryString["DocumentID"];
                filter.Name = Request.QueryString["Name"];
                filter.FieldData = Request.QueryString["AuditFieldData"];

                AuditReportGetRequest request = new AuditReportGetRequest();
                request.StartRow = 0;
                // Rows 0 through 1000000 are requested in a single call, and every returned row is
                // written to the sheet.
                request.EndRow = 1000000;
                request.UserInfo = userinfo;
                request.Filter = filter;
               AuditReportGetResponse results = callToService.AuditReportGet(request);

                Workbook xlsExcel = new Workbook();
                Worksheet xlsTable = new Worksheet("Audit Report");

                bool header = false;
                if (!header)
                {
                    // Row 0 holds the column titles, which is why the data loop below writes
                    // result index count into row count + 1.
                    xlsTable.Cells[0, 0] = new Cell("Time");
                    xlsTable.Cells.ColumnWidth[0] = 5120;
                    xlsTable.Cells[0, 1] = new Cell("Database");
                    xlsTable.Cells.ColumnWidth[1] = 5120;
                    xlsTable.Cells[0, 2] = new Cell("Event Group");
                    xlsTable.Cells.ColumnWidth[2] = 5120;
                    xlsTable.Cells[0, 3] = new Cell("Event Name");
                    xlsTable.Cells.ColumnWidth[3] = 5120;
                    xlsTable.Cells[0, 4] = new Cell("Document ID");
                    xlsTable.Cells.ColumnWidth[4] = 5120;
                    xlsTable.Cells[0, 5] = new Cell("Name");
                    xlsTable.Cells.ColumnWidth[5] = 5120;
                    xlsTable.Cells[0, 6] = new Cell("Path");
                    xlsTable.Cells.ColumnWidth[6] = 5120;
                    xlsTable.Cells[0, 7] = new Cell("User");
                    xlsTable.Cells.ColumnWidth[7] = 5120;
                    xlsTable.Cells[0, 8] = new Cell("Audit Field");
                    xlsTable.Cells.ColumnWidth[8] = 5120;
                    header = true;
                }

                // A null EventData array leaves only the header row before the padding step.
                if (results.EventData != null)
                {
                    for (int count = 0; count < results.EventData.Length; count++)
                    {
                        xlsTable.Cells[count + 1, 0] = new Cell(results.EventData[count].EventTime);
                        xlsTable.Cells[count + 1, 1] = new Cell(results.EventData[count].DatabaseName);
                        xlsTable.Cells[count + 1, 2] = new Cell(results.EventData[count].EventGroupName);
                        xlsTable.Cells[count + 1, 3] = new Cell(results.EventData[count].EventName);
                        xlsTable.Cells[count + 1, 4] = new Cell(results.EventData[count].DocumentID);
                        xlsTable.Cells[count + 1, 5] = new Cell(results.EventData[count].ObjectName);
                        xlsTable.Cells[count + 1, 6] = new Cell(results.EventData[count].ObjectPath);
                        xlsTable.Cells[count + 1, 7] = new Cell(results.EventData[count].UserName);
                        xlsTable.Cells[count + 1, 8] = new Cell(results.EventData[count].FieldData);
                    }
                }

                // Worked example: with 3 events, the loop below runs for i = 0 to 196 and writes
                // empty cells in column 0 of rows 4 to 200. With no events, it fills rows 1 to
                // 200.
                int eventCount = results.EventData == null ? 0 : results.EventData.Length;
                if (eventCount < MINROWS)
                {
                    for (int i = 0; i < MINROWS - eventCount; i++) 
                    {
                        xlsTable.Cells[eventCount + i +1, 0] = new Cell("");
                    }

                }

                xlsExcel.Worksheets.Add(xlsTable);
                // Server.MapPath(".") is the page's own folder, so the workbook lands in
                // Output\<guid>\ beside this page, which matches the relative href written below.
                System.IO.Directory.CreateDirectory(Server.MapPath(".") + "\\Output\\" + guid);

                if (System.IO.File.Exists(Server.MapPath(".") + "\\Output\\AuditReport.xls"))
                {
                    System.IO.File.Delete(Server.MapPath(".") + "\\Output\\AuditReport.xls");
                }
                xlsExcel.Save(Server.MapPath(".") + "\\Output\\" + guid + "\\AuditReport.xls");

                //Send back a link to the generate file
                StringWriter stringWriter = new StringWriter();

                Html32TextWriter htmlWriter = new Html32TextWriter(stringWriter);
                htmlWriter.WriteFullBeginTag("HTML");
                htmlWriter.WriteFullBeginTag("HEAD");
                htmlWriter.WriteFullBeginTag("TITLE");
                htmlWriter.Write("Export");
                htmlWriter.WriteEndTag("TITLE");
                htmlWriter.WriteEndTag("HEAD");
                htmlWriter.WriteFullBeginTag("BODY");
                htmlWriter.WriteLine();
                // The form tag and its runat attribute are emitted as literal markup in the
                // response text, not as a server control.
                htmlWriter.WriteBeginTag("FORM");
                htmlWriter.WriteAttribute("id", "FORM1");
                htmlWriter.WriteAttribute("runat", "server");
                htmlWriter.Write(">");
                htmlWriter.WriteFullBeginTag("OL");

                for (int i = 0; i < 1; i++)
                {
                    htmlWriter.WriteFullBeginTag("LI");
                    htmlWriter.WriteBeginTag("A");
                    // The href is relative, so the browser resolves it against this page's URL,
                    // and the download request later comes back in through the filename parameter
                    // or a direct fetch.
                    htmlWriter.WriteAttribute("href", "Output/" + guid + "/AuditReport.xls");
                    htmlWriter.Write(">");
                    htmlWriter.Write("Audit Report.xls");
                    htmlWriter.WriteEndTag("A");
                    htmlWriter.WriteEndTag("LI");
                    htmlWriter.WriteBreak();
                }
                htmlWriter.WriteEndTag("OL");
                htmlWriter.WriteEndTag("FORM");
                htmlWriter.WriteEndTag("BODY");
                htmlWriter.WriteEndTag("HTML");

                // The link page is written without a Flush, so it goes out when the page finishes
                // normally.
                Response.Write(stringWriter);
                stringWriter.Close();
                stringWriter.Dispose();
                htmlWriter.Close();
                htmlWriter.Dispose();
            }
            else
            {
                if (Request.QueryString["Type"] == "System")
                {

                    //System Log Export
                    UserInfo userinfo = new UserInfo();
                    userinfo.AuthenticationToken = Request.QueryString["AuthenticationToken"];
                    userinfo.UserName = Request.QueryString["UserName"];
                    userinfo.ProductID = Request.QueryString["ProductID"];
                    userinfo.IPAddress = getIPAddress();
                    // A missing parameter gives null, which is not equal to "".
                    // Convert.ToDateTime(null) returns DateTime.MinValue, the same value the
                    // empty-string case keeps from new DateTime(), so both cases send MinValue's
                    // text.
                    string startDateText = Request.QueryString["StartDate"];
                    string endDateText = Request.QueryString["EndDate"];
                    DateTime startDate = new DateTime();
                    DateTime endDate = new DateTime();

                    if (startDateText != "")
                    {
                        // Text that Convert.ToDateTime cannot parse throws a FormatException,
                        // which surfaces as the error page from Page_Load.
                        startDate = Convert.ToDateTime(startDateText);
                    }
                    if (endDateText != "")
                    {
                        endDate = Convert.ToDateTime(endDateText);
                    }


                    SystemLogFilter filter = new SystemLogFilter();
                    filter.Category = Request.QueryString["Category"];
                    // DateTime.ToString() formats with the server's current culture, so the
                    // service receives the date in that culture's general format.
                    filter.EndDate = endDate.ToString();
                    filter.Keyword = Request.QueryString["Keyword"];
                    filter.Source = Request.QueryString["Source"];
                    filter.StartDate = startDate.ToString();

                    SystemLogGetRequest request = new SystemLogGetRequest();
                    request.StartRow = 0;
                    request.EndRow = 1000000;
                    request.UserInfo = userinfo;
                    request.Filter = filter;

                    SystemLogGetResponse results = callToService.SystemLogGet(request);

                    Workbook xlsExcel = new Workbook();
                    Worksheet xlsTable = new Worksheet("System Log Report");

                    bool header = false;
                    if (!header)
                    {
                        xlsTable.Cells[0, 0] = new Cell("Date Created");
                        xlsTable.Cells.ColumnWidth[0] = 5120;
                        xlsTable.Cells[0, 1] = new Cell("Category");
                        xlsTable.Cells.ColumnWidth[1] = 5120;
                        xlsTable.Cells[0, 2] = new Cell("Source");
                        xlsTable.Cells.ColumnWidth[2] = 5120;
                        xlsTable.Cells[0, 3] = new Cell("Message");
                        xlsTable.Cells.ColumnWidth[3] = 5120;
                       
                        header = true;
                    }

                    if (results.SystemLogs != null)
                    {
                        for (int count = 0; count < results.SystemLogs.Length; count++)
                        {
                            xlsTable.Cells[count + 1, 0] = new Cell(results.SystemLogs[count].DateCreated);
                            xlsTable.Cells[count + 1, 1] = new Cell(results.SystemLogs[count].Category);
                            xlsTable.Cells[count + 1, 2] = new Cell(results.SystemLogs[count].Source);
                            xlsTable.Cells[count + 1, 3] = new Cell(results.SystemLogs[count].FullMessage);
                        }
                    }

                    int logCount = results.SystemLogs == null ? 0 : results.SystemLogs.Length;
                    if (logCount < MINROWS)
                    {
                        for (int i = 0; i < MINROWS - logCount; i++)
                        {
                            xlsTable.Cells[logCount + i + 1, 0] = new Cell("");
                        }

                    }

                    xlsExcel.Worksheets.Add(xlsTable);
                    // RenditionCachePath must exist in appSettings. If it is absent, calling
                    // ToString on null throws, and the request ends in the error page.
                    string filePath = System.Configuration.ConfigurationManager.AppSettings["RenditionCachePath"].ToString();
                    if (!filePath.EndsWith("\\"))
                    {
                        filePath += "\\";
                    }

                    // The directory chain is built one level at a time: with the setting D:\Cache,
                    // it becomes D:\Cache\RenditionCache\, then RenderedOutput\, then <guid>\.
                    // Each level is created if missing.
                    filePath += "RenditionCache\\";
                    if (!System.IO.Directory.Exists(filePath))
                    {
                        System.IO.Directory.CreateDirectory(filePath);
                    }

                    string outputDir = guid + "\\";
                    filePath += "RenderedOutput\\";
                    if (!System.IO.Directory.Exists(filePath))
                    {
                        System.IO.Directory.CreateDirectory(filePath);
                    }
                    filePath += outputDir;

                    if (!System.IO.Directory.Exists(filePath))
                    {
                        System.IO.Directory.CreateDirectory(filePath);
                    }

                    if (System.IO.File.Exists(Server.MapPath(".") + "\\Output\\SystemLogReport.xls"))
                    {
                        System.IO.File.Delete(Server.MapPath(".") + "\\Output\\SystemLogReport.xls");
                    }

                    xlsExcel.Save(filePath + "\\SystemLogReport.xls");

                    //Send back a link to the generate file
                    StringWriter stringWriter = new StringWriter();

                    Html32TextWriter htmlWriter = new Html32TextWriter(stringWriter);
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
                    htmlWriter.WriteFullBeginTag("OL");

                    for (int i = 0; i < 1; i++)
                    {
                        htmlWriter.WriteFullBeginTag("LI");
                        htmlWriter.WriteBeginTag("A");
                        // The link is rooted at the application's virtual path. It assumes the
                        // cache folder is served at RenditionCache/RenderedOutput, and
                        // IsInExportFolder accepts both that mapped location and the configured
                        // one.
                        htmlWriter.WriteAttribute("href", Request.ApplicationPath + "/RenditionCache/RenderedOutput/" + guid + "/SystemLogReport.xls");

                        htmlWriter.Write(">");
                        htmlWriter.Write("System Log Report.xls");
                        htmlWriter.WriteEndTag("A");
                        htmlWriter.WriteEndTag("LI");
                        htmlWriter.WriteBreak();
                    }
                    htmlWriter.WriteEndTag("OL");
                    htmlWriter.WriteEndTag("FORM");
                    htmlWriter.WriteEndTag("BODY");
                    htmlWriter.WriteEndTag("HTML");

                    Response.Write(stringWriter);
                    stringWriter.Close();
                    stringWriter.Dispose();
                    htmlWriter.Close();
                    htmlWriter.Dispose();

                }
            }

        }

        /// <summary>
        /// Returns true only when the resolved path lies inside one of up to four base folders.
        /// These are the page's Output folder, the application's Output folder, the application's
        /// RenditionCache/RenderedOutput folder, and the RenderedOutput folder under the configured
        /// cache path.
        /// </summary>
        private bool IsInExportFolder(string filepath)
        {
            // GetFullPath resolves relative segments such as "..", so a path like
            // Output\..\web.config is compared in its resolved form, which no longer starts with
            // an Output base.
            string fullPath = Path.GetFullPath(filepath);
            string cachePath = ConfigurationManager.AppSettings["RenditionCachePath"];
            string[] baseDirs = new string[] {
                Server.MapPath(".") + "\\Output",
                Server.MapPath("~/Output"),
                Server.MapPath("~/RenditionCache/RenderedOutput"),
                cachePath == null ? null : Path.Combine(cachePath, "RenditionCache\\RenderedOutput")
            };
            foreach (string baseDir in baseDirs)
            {
                // The null cache entry and any empty entry are skipped instead of being passed to
                // GetFullPath.
                if (string.IsNullOrEmpty(baseDir))
                {
                    continue;
                }
                // A trailing separator is forced onto the base so that prefixes match whole folder
                // names only. For example, C:\site\Output becomes C:\site\Output\, which
                // C:\site\Output2\a.xls does not start with.
                string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // The comparison ignores case, as file paths on Windows do.
                if (fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Streams the file as an attachment and then deletes it along with its containing folder,
        /// so each generated report can be downloaded once.
        /// </summary>
        private void SendFile(string filepath) 
        {
            using (FileStream fs = File.OpenRead(filepath))
            {
                long bytesToSend = fs.Length;
                // The buffer is at most 32 KB. A 100,000-byte file is read as 32768, 32768, 32768
                // and 1696 bytes, while a 500-byte file gets a 500-byte buffer and one read. A
                // zero-length file gives a zero-size buffer, and the loop never runs.
                int buffersize = (bytesToSend >= 1024 * 32) ? 1024 * 32 : (int)bytesToSend;
                byte[] buffer = new byte[buffersize];

                // Clearing the response drops any buffered page output and headers, so the client
                // gets only the file bytes and the download headers below.
                Response.Clear();
                Response.ClearContent();
                Response.ClearHeaders();
                // The download name is the text after the last backslash of the physical path, so
                // ...\Output\<guid>\AuditReport.xls is offered as AuditReport.xls.
                Response.AddHeader("Content-Disposition", "attachment; filename=\"" + filepath.Substring(filepath.LastIndexOf("\\")+1) + "\"");
                Response.AddHeader("Content-Length", fs.Length.ToString());
                Response.ContentType = "application/octet-stream";

                int dataToSend;
                // The loop stops early if the client disconnects. Each pass subtracts the bytes
                // actually read, so a short read just leads to another pass.
                while (bytesToSend > 0 && Response.IsClientConnected)
                {
                    dataToSend = fs.Read(buffer, 0, buffersize);
                    Response.OutputStream.Write(buffer, 0, dataToSend);
                    bytesToSend -= dataToSend;
                }
                Response.Flush();
                // Close ends the HTTP response, so nothing else is sent for this request after the
                // file.
                Response.Close();
            }
            // The file is removed even if the client disconnected partway through, because
            // deletion follows the using block unconditionally.
            File.Delete(filepath);
            string fileDir = filepath.Substring(0, filepath.LastIndexOf("\\"));
            // The folder is the text before the last backslash, which is the per-export GUID
            // folder. Directory.Delete without recursion requires that folder to be empty, which
            // holds here because the export wrote only the one report into it.
            Directory.Delete(fileDir);

        }
    }
}
