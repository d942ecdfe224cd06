using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using System.IO;
using UserClient.WCFService;
using DORLERIA.FortisBlue.DataContracts;
using Atalasoft.Imaging.WebControls.Annotations;
using Atalasoft.Imaging.WebControls;
using Atalasoft.Imaging;
using AtalaLogger = DORLERIA.Fortis.LogManager;
using SelbeLix;
using DORLERIA.FortisBlue.Annotations.AnnotationClasses;
using Atalasoft.Annotate;
using DORLERIA.FortisBlue.Annotations;
using Atalasoft.Annotate.UI;
using Atalasoft.Annotate.Renderer;
using Atalasoft.Imaging.Codec;


public class WebImageViewer : System.Web.UI.Page
{
    #region Fields (3) 

    /// <summary>
    /// Shared resource manager that supplies every localized caption, error text and client
    /// localization script used on this page.
    /// </summary>
    DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr rsMgr = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();
    /// <summary>
    /// _startPage, _endPage and _pageCount are filled only by RenderPages and read by the thumbnail
    /// selection handler to build its caption; a new page object serves each request, so they hold
    /// 0 unless RenderPages ran during the same request.
    /// </summary>
    private int _startPage;
    private int _endPage;
    private int _pageCount;
    /// <summary>
    /// Set only on the service branch of GetWorkingVersionID; it stays empty when the version id is
    /// taken straight from the documentId query value.
    /// </summary>
    public string relevantDocId = "";

    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlForm FormWebImageViewer;
    /// <summary>
    /// The image viewer holds both the current page image and the annotation layers, with one layer
    /// per rendered file, so layer indexes double as page offsets within the rendered range.
    /// </summary>
    protected WebAnnotationViewer WebImageViewer1;
    /// <summary>
    /// Linked to the image viewer in OnPreInit through ViewerID, using a derived id that differs
    /// from the viewer's only by its prefix.
    /// </summary>
    protected WebThumbnailViewer WebThumbnailViewer1;

    #endregion Fields 

    #region Event Handlers (6) 

    /// <summary>
    /// Reads the atala_id query value to tell a fresh launch (no id) apart from a request sent by
    /// an existing viewer pair; the controls must be renamed here, before OnInit and view state, so
    /// that both ids are settled when the framework starts using them.
    /// </summary>
    protected override void OnPreInit(EventArgs e)
    {
        // We have all these numbers to keep our two controls somewhat
        // in sync, but make them unique and work across postbacks and
        // over several browser windows.

        string id = Request.QueryString["atala_id"];
        // For a new launch, both controls receive ids that share one GUID, so any later request
        // naming either control can rebuild the other's id by swapping the prefix.
        if (id == null)
        {
            // We are in the launcher window
            Guid guid = Guid.NewGuid();
            // Dashes become underscores so the id can be used as a JavaScript variable name in the
            // generated script, since identifiers there cannot contain '-'; for example "a1-b2"
            // becomes "a1_b2".
            string guidString = guid.ToString().Replace('-', '_');

            // Ids that already start with "gen_" are kept; any other id gets "gen_iv_" or
            // "gen_tv_" plus the shared GUID, and the prefix swap in the else branch depends on
            // exactly these two prefixes.
            if (!WebImageViewer1.ID.StartsWith("gen_"))
                WebImageViewer1.ID = "gen_iv_" + guidString;

            if (!WebThumbnailViewer1.ID.StartsWith("gen_"))
                WebThumbnailViewer1.ID = "gen_tv_" + guidString;

            // Javascript to make those names for everyone else
            ClientScript.RegisterClientScriptBlock(typeof(SelbeLix._Default),
                        "MakeObjects",
                         "var WebImageViewer1; var WebThumbnailViewer1;\n" +
                         "function MakeObjects()\n{\n\tWebImageViewer1 = " +
                         WebImageViewer1.ClientID + ";\n" +
                         "\tWebThumbnailViewer1 = " +
                         WebThumbnailViewer1.ClientID + ";\n}\n", true);
            // No reason for that to be called right away but good a place as any.
            ClientScript.RegisterStartupScript(typeof(SelbeLix._Default),
                        "CallMakeObjects",
                        "atalaInitClientScript('MakeObjects();')", true);
        }
        else
        {
            //get the stream id, will be null if not a stream request
            string streamId = Request.QueryString["atala_si"];
            // Only stream requests, which carry atala_si, are checked against the rendition cache;
            // each check that finds a missing file ends the response, so later checks and the id
            // handling below never run for that request.
            if (!String.IsNullOrEmpty(streamId))
            {
                string getimg = Request.QueryString["atalaopenthumb"];
                string getThumb = Request.QueryString["atalagetthumb"];
                string getTile = Request.QueryString["atalagettile"];
                string remote = Request.QueryString["atalaremote"];
                // Path.Combine joins the configured cache folder with the stream id, for example
                // "C:\cache" and "doc1" give "C:\cache\doc1"; the image and thumbnail checks then
                // append the first atala_dsp entry directly, without adding a separator.
                string cachedPath = Path.Combine(ConfigurationManager.AppSettings["RenditionCachePath"], streamId);
                if (getimg == "true")
                {
                    // atala_dsp may list several paths separated by ';' and only the first is
                    // checked; for "/p1.png;/p2.png" the test is File.Exists(cachedPath +
                    // "/p1.png"). A missing atala_dsp makes Split throw on null.
                    string[] paths = Request.QueryString["atala_dsp"].Split(';');
                    if (!File.Exists(cachedPath + paths[0]))
                    {
                        // Clearing before TransmitFile drops any output already buffered, so the
                        // browser receives only the placeholder file, and Response.End stops the
                        // rest of the page lifecycle.
                        Response.Clear();
                        Response.ContentType = "text/html";
                        // Prebuilt HTML file displaying an error graphic
                        Response.TransmitFile("docMissing.htm");
                        Response.End();
                    }
                }
                // A thumbnail whose first file is missing gets a small GIF placeholder instead of
                // the HTML error page that full image requests receive.
                if (getThumb == "true")
                {
                    string[] paths = Request.QueryString["atala_dsp"].Split(';');
                    if (!File.Exists(cachedPath + paths[0]))
                    {
                        Response.Clear();
                        Response.ContentType = "application/gif";
                        Response.TransmitFile("images/s.gif");
                        Response.End();
                    }
                }
                // Tile requests test cachedPath itself rather than a path taken from atala_dsp, so
                // they fall back to placeholders only when the whole stream entry is missing.
                if (getTile == "true" && !File.Exists(cachedPath))
                {
                    // Int32.Parse throws on a missing or non-numeric atala_tx or atala_ty, and
                    // nothing here catches that.
                    int x = Int32.Parse(Request.QueryString["atala_tx"]);
                    int y = Int32.Parse(Request.QueryString["atala_ty"]);
                    // Only the top-left tile (0,0) receives the error graphic and every other tile
                    // gets a white pixel, so the error image is drawn once at the page corner
                    // instead of repeating across the tiled page.
                    if (x == 0 && y == 0)
                    {
                        Response.Clear();
                        Response.ContentType = "application/png";
                        // Prebuilt PNG file displaying an error graphic
                        Response.TransmitFile("images/docNotFound.png");
                        Response.End();
                    }
                    else
                    {
                        Response.Clear();
                        Response.ContentType = "application/gif";
                        Response.TransmitFile("images/whitePixel.gif");
                        Response.End();
                    }
                }
                // When a remote method call targets a missing cache entry, the method is not run;
                // the browser instead gets a small HTML frame whose loaded() function tells the
                // calling client object to pause and resume refreshing and then reports the call
                // as finished.
                if (remote == "true" && !File.Exists(cachedPath))
                {
                    // This is the only way to invoke the remote callback
                    // on any platform or any IE.
                    String callbackScript = "window.parent['" + HttpUtility.JavaScriptStringEncode(Request.QueryString["atala_id"]) + "']";
                    // The frame is built in a StringWriter through Html32TextWriter and then
                    // written out as one block, so nothing from the normal page render reaches the
                    // response.
                    Response.Clear();
                    Response.ContentType = "text/html";
                    // Fire up an HtmlWriter to make writing GOOD html easy
                    System.IO.StringWriter stringWriter = new System.IO.StringWriter();
                    Html32TextWriter htmlWriter = new Html32TextWriter(stringWriter);
                    htmlWriter.WriteFullBeginTag("HTML");
                    htmlWriter.WriteFullBeginTag("HEAD");
                        htmlWriter.WriteFullBeginTag("TITLE");
                        htmlWriter.Write("Atalasoft Client-Side Callback Frame");
                        htmlWriter.WriteEndTag("TITLE");
                        htmlWriter.WriteLine("<script language=\"javascript\" src=\"scripts/ClientTools.js\" type=\"text/javascript\"></script>");
                        htmlWriter.WriteLine("<script language=\"javascript\" type=\"text/javascript\">");
                        // callbackScript names the client object stored on the parent window under
                        // the encoded atala_id, so each generated call lands on the viewer that
                        // made the request; for example id "gen_iv_X" yields
                        // window.parent['gen_iv_X'].PauseRefresh().
                        string br = "function loaded() {" + callbackScript + ".PauseRefresh();" + callbackScript + ".ResumeRefresh();";
                        // Only the z-order call receives an explicit return value, the string
                        // 'False', before RemoteInvoked runs; every other remote method gets no
                        // return value in this fallback frame.
                        if (Request.QueryString["atala_rm"] == "ZOrderAnnotationCalledFromClient")
                        {
                            br += callbackScript + ".setReturnValue('False');";
                        }
                        br += callbackScript + ".RemoteInvoked();}</script>";
                        htmlWriter.WriteLine(br);
                        htmlWriter.WriteLine("</script>");
                    htmlWriter.WriteEndTag("HEAD");

                    // The body is opened with WriteBeginTag plus attributes and a literal ">", so
                    // the onLoad handler that calls loaded() sits on the body tag itself.
                    htmlWriter.WriteBeginTag("BODY");
                    htmlWriter.WriteAttribute("style", "margin: 0em;");
                    htmlWriter.WriteAttribute("onLoad", "loaded();");
                    htmlWriter.Write(">");
                    // A form for some reason - this just keeps ASP.Net calm during
                    // callbacks
                    htmlWriter.WriteLine("<form id=\"atalaform\" method=\"post\"><input id=\"atala_post\" name=\"atala_post\" type=\"text\" value=\"\" /></form>");
                    // Let the specifier define backgrounds for HTML streams and
                    // other good stuff like that
                    htmlWriter.WriteLine();
                    htmlWriter.WriteEndTag("BODY");
                    htmlWriter.WriteEndTag("HTML");

                    // Now push that puppy back down the wire
                    Response.Write(stringWriter);
                    // Flush pushes the frame to the client before the writers are closed and
                    // Response.End stops any further processing of the request.
                    Response.Flush();
                    stringWriter.Close();
                    stringWriter.Dispose();
                    htmlWriter.Close();
                    htmlWriter.Dispose();
                    Response.End();
                }
            }
            // On follow-up requests the query id names one of the two controls; the other id is
            // derived by swapping prefixes, for example "gen_iv_X" for the viewer gives "gen_tv_X"
            // for the thumbnails, and ViewerID always points the thumbnails at the image viewer.
            if (id.StartsWith("gen_iv_"))
            {
                // ClientID is read right after the ID is assigned, so the derived thumbnail id is
                // based on the client-side name the browser used.
                WebImageViewer1.ID = Request.QueryString["atala_id"];
                WebThumbnailViewer1.ID = WebImageViewer1.ClientID.Replace("gen_iv_", "gen_tv_");
                WebThumbnailViewer1.ViewerID = WebImageViewer1.ClientID;
            }
            else if (id.StartsWith("gen_tv_"))
            {
                WebThumbnailViewer1.ID = Request.QueryString["atala_id"];
                WebImageViewer1.ID = WebThumbnailViewer1.ClientID.Replace("gen_tv_", "gen_iv_");
                WebThumbnailViewer1.ViewerID = WebImageViewer1.ClientID;  //Both needed because
                // on some callbacks, the ID is not set by the code above,
                // only the ClientID. It caused some very confusing behavior!

            }

        }

        // Called last so the base pre-init logic sees the ids assigned above.
        base.OnPreInit(e);
    }

    /// <summary>
    /// InitializeComponent must run before base.OnInit so the viewer and thumbnail event handlers
    /// are attached before any control event can fire.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        //
        // CODEGEN: This call is required by the ASP.NET Web Form Designer.
        //
        InitializeComponent();

        base.OnInit(e);
    }

    #region Web Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.WebImageViewer1.AnnotationCreated += new AnnotationCreatedEventHandler(this.WebImageViewer1_AnnotationCreated);
        this.WebThumbnailViewer1.SelectedIndexChanged += new EventHandler(this.WebThumbnailViewer1_SelectedIndexChanged);
        
        this.WebThumbnailViewer1.StreamThumbnailImage += new Atalasoft.Imaging.WebControls.ThumbnailImageCreatedEventHandler(this.Add_Header);
    }
    #endregion

    /// <summary>
    /// Builds the thumbnail caption from the selection: -1, meaning nothing selected, counts as
    /// index 0, and the shown page is index + _startPage; for example index 2 with _startPage 11
    /// and _endPage 20 of 57 pages shows page 13 and "11-20 of 57".
    /// </summary>
    private void WebThumbnailViewer1_SelectedIndexChanged(object sender, EventArgs e)
    {
        int selectedIndex = WebThumbnailViewer1.SelectedIndex == -1 ? 0 : WebThumbnailViewer1.SelectedIndex;
        int currentPage = selectedIndex + _startPage;

        WebThumbnailViewer1.Caption = rsMgr.GetText("WebImageViewerResourceNowShowingPageLocText") + currentPage.ToString() + rsMgr.GetText("WebImageViewerResourceNowShowingLocText") + _startPage.ToString() + "-" + _endPage.ToString() + " of " + _pageCount;
    }
    #endregion Event Handlers 

    /// <summary>
    /// Runs once per application domain before the first use of the page class, so the license
    /// setup and renderer registrations below apply to every request that follows.
    /// </summary>
    static WebImageViewer()
    {
        try
        {
            // Convert.ToBoolean(null) returns false, so a missing setting skips the license call;
            // text that is not "true" or "false" throws FormatException, which is logged and does
            // not stop the renderer registration below.
            if (Convert.ToBoolean(ConfigurationManager.AppSettings["OverrideAtalasoftLicense"]))
            {
                AtalasoftLicenser.AtalasoftLicenser.SetLicenseCode();
            }
        }
        catch (Exception ex)
        {
            AtalaLogger.LogError(ex);
        }

        // Each registration maps an annotation data type to the engine that draws it; Highlight,
        // Rectangle, Redaction, OCRZone and OCRTemplateZone all use the rectangle engine, so they
        // differ on screen only through their own pens and brushes.
        Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(Ellipse), new EllipseRenderingEngine());
        Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(Highlight), new RectangleRenderingEngine());
        Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(DORLERIA.FortisBlue.Annotations.AnnotationClasses.Image), new ReferencedImageRenderingEngine());
        Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(Line), new LineRenderingEngine());
        Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(FreeHand), new FreehandRenderingEngine());
        Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(DORLERIA.FortisBlue.Annotations.AnnotationClasses.Rectangle), new RectangleRenderingEngine());
        Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(Redaction), new RectangleRenderingEngine());
        Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(DORLERIA.FortisBlue.Annotations.AnnotationClasses.TextData), new TextAnnotationRenderingEngine());
        Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(Stamp), new RubberStampRenderingEngine());
        Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(OCRZone), new RectangleRenderingEngine());
        Atalasoft.Annotate.Renderer.AnnotationRenderers.Add(typeof(OCRTemplateZone), new RectangleRenderingEngine());
    }


    // Get a valid working version id for the document or generate a new one if it doesn't exist.
    public string GetWorkingVersionID()
    {
        // Two paths decide the version shown: with no usable originalDocumentId, documentId itself
        // is the answer; otherwise the document service is asked for the working version, with
        // master-version and query-string overrides applied on top.
        Guid retval;

        // A missing value and the literal texts "null" and "undefined" are all treated as "no
        // original document id".
        if (Request.QueryString["originalDocumentId"] == null || Request.QueryString["originalDocumentId"] == "null" || Request.QueryString["originalDocumentId"] == "undefined")
        {
            // new Guid throws ArgumentNullException or FormatException when documentId is missing
            // or malformed; nothing here catches it, so during Page_Load the surrounding try
            // passes it to handleException.
            retval = new Guid(Request.QueryString["documentId"]);

            // Publishes the chosen id as the client global workingVersionID; both branches use the
            // same type and key, and ClientScript keeps only the first registration under a given
            // key in a request.
            ClientScript.RegisterStartupScript(this.GetType(), "workingVersionID", "<SCRIPT Language='javascript'>" + "var workingVersionID = '" + retval + "';" + "</SCRIPT>");

            return retval.ToString();
        }
        else
        {
            UserClient.WCFService.DocumentServiceClient documentServiceClient = new DocumentServiceClient("BasicHttpBinding_IDocumentService");
            DORLERIA.FortisBlue.DataContracts.UserInfo userInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            DocumentGetWorkingVersionIdResponse result = new DocumentGetWorkingVersionIdResponse();

            userInfo.UserName = Request.QueryString["userName"];
            userInfo.AuthenticationToken = Request.QueryString["authToken"];
            // getIPAddress falls back to the server's REMOTE_ADDR when no address is passed, and
            // getProductID turns a missing product id into an empty string.
            userInfo.IPAddress = getIPAddress(Request.QueryString["ipaddress"]);
            userInfo.ProductID = getProductID(Request.QueryString["productID"]);

            DocumentGetWorkingVersionIdRequest request = new DocumentGetWorkingVersionIdRequest();
            request.UserInfo = userInfo;
            // databaseId and originalDocumentId must be valid GUID strings; here
            // originalDocumentId is already known to be present and not a placeholder.
            request.DatabaseID = new Guid(Request.QueryString["databaseId"]);
            request.DocumentID = new Guid(Request.QueryString["originalDocumentId"]);

            //if we are launching from search results page
            if (!string.IsNullOrEmpty(Request.QueryString["queryID"]))
            {
                //if we are viewing the master, use that version
                retval = GetMasterVersionId(documentServiceClient, userInfo);
            }
            else
            {
                // Requests launched from search results, which carry a queryID, skip this call and
                // always use the master version.
                result = documentServiceClient.DocumentGetWorkingVersionId(request);
                retval = result.WorkingVersionID;

                // A previous-version or related-document view always shows the exact documentId
                // requested, replacing whatever the service returned.
                if (Request.QueryString["isPreviousVersionDocument"] == "true" || Request.QueryString["isRelatedDoc"] == "true")
                {
                    retval = new Guid(Request.QueryString["documentId"]);
                }
                else if (retval == Guid.Empty) // if the master version type is the most current one and it renders normally
                {
                    // An empty GUID from the working-version call means there is no separate
                    // working version, so the master version id is fetched instead.
                    retval = GetMasterVersionId(documentServiceClient, userInfo);
                }
            }

            // The chosen id is stored for the page and then emitted to the client under the same
            // script key as the short branch.
            relevantDocId = retval.ToString();
            ClientScript.RegisterStartupScript(this.GetType(), "workingVersionID", "<SCRIPT Language='javascript'>" + "var workingVersionID = '" + retval + "';" + "</SCRIPT>");

            return retval.ToString();
        }
    }

    /// <summary>
    /// Reads databaseId and originalDocumentId from the query string rather than from parameters,
    /// so it works only in requests that carry both values; the service's MasterVersionID is
    /// returned as is, without a result-code check.
    /// </summary>
    private Guid GetMasterVersionId(UserClient.WCFService.DocumentServiceClient svc, DORLERIA.FortisBlue.DataContracts.UserInfo ui)
    {
        Guid retval;
        DocumentGetMasterVersionIdResponse response = new DocumentGetMasterVersionIdResponse();
        DORLERIA.FortisBlue.DataContracts.DocumentGetMasterVersionIdRequest request = new DORLERIA.FortisBlue.DataContracts.DocumentGetMasterVersionIdRequest();

        request.UserInfo = ui;
        request.DatabaseID = new Guid(Request.QueryString["databaseId"]);
        request.DocumentID = new Guid(Request.QueryString["originalDocumentId"]);

        response = svc.DocumentGetMasterVersionId(request);
        retval = response.MasterVersionID;

        return retval;
    }


    /// <summary>
    /// Runs on every request: it defines seven named default annotation templates for the viewer's
    /// drawing tools, then, on a first load only, renders pages and registers the client data
    /// arrays; WebImageViewer1_AnnotationCreated later recognizes five of these names and swaps in
    /// the custom annotation classes.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        Atalasoft.Annotate.FreehandData DefaultFreehand = new FreehandData();
        DefaultFreehand.Name = "DefaultFreehand";
        // Freehand strokes default to a dark blue pen six units wide.
        DefaultFreehand.Outline = new AnnotationPen(System.Drawing.Color.DarkBlue, 6);

        Atalasoft.Annotate.RectangleData DefaultHighlight = new RectangleData();
        DefaultHighlight.Outline = new AnnotationPen(System.Drawing.Color.Transparent, 1);
        // An alpha of 128 out of 255 gives a yellow fill at about half opacity, so text under a
        // highlight stays readable.
        DefaultHighlight.Fill = new AnnotationBrush(System.Drawing.Color.FromArgb(128, System.Drawing.Color.Yellow));
        DefaultHighlight.Name = "DefaultHighlight";

        Atalasoft.Annotate.EllipseData DefaultEllipse = new EllipseData();
        DefaultEllipse.Outline = new AnnotationPen(System.Drawing.Color.Black, 6);
        DefaultEllipse.Fill = new AnnotationBrush(System.Drawing.Color.Transparent);
        DefaultEllipse.Name = "DefaultEllipse";

        // The default redaction is black in both outline and fill, so it fully covers the area it
        // marks.
        Atalasoft.Annotate.RectangleData DefaultRedaction = new RectangleData();
        DefaultRedaction.Outline = new AnnotationPen(System.Drawing.Color.Black, 3);
        DefaultRedaction.Fill = new AnnotationBrush(System.Drawing.Color.Black);
        DefaultRedaction.Name = "DefaultRedaction";

        Atalasoft.Annotate.RectangleData DefaultRectangle = new RectangleData();
        DefaultRectangle.Outline = new AnnotationPen(System.Drawing.Color.Black, 4);
        DefaultRectangle.Fill = new AnnotationBrush(System.Drawing.Color.Transparent);
        DefaultRectangle.Name = "DefaultRectangle";

        Atalasoft.Annotate.RectangleData DefaultOCRZone = new RectangleData();
        DefaultOCRZone.Outline = new AnnotationPen(System.Drawing.Color.Red, 4);
        DefaultOCRZone.Fill = new AnnotationBrush(System.Drawing.Color.Transparent);
        // The two OCR zone templates share red four-unit outlines with transparent fills and
        // differ only by name.
        DefaultOCRZone.Name = "DefaultOCRZ";

        Atalasoft.Annotate.RectangleData DefaultOCRTemplateZone = new RectangleData();
        DefaultOCRTemplateZone.Outline = new AnnotationPen(System.Drawing.Color.Red, 4);
        DefaultOCRTemplateZone.Fill = new AnnotationBrush(System.Drawing.Color.Transparent);
        DefaultOCRTemplateZone.Name = "DefaultOCRTZ";

        // The templates are added on every request because the page object, and with it this
        // setup, is rebuilt per request.
        WebImageViewer1.Annotations.DefaultAnnotations.Add(DefaultOCRTemplateZone);
        WebImageViewer1.Annotations.DefaultAnnotations.Add(DefaultOCRZone);
        WebImageViewer1.Annotations.DefaultAnnotations.Add(DefaultRectangle);
        WebImageViewer1.Annotations.DefaultAnnotations.Add(DefaultRedaction);
        WebImageViewer1.Annotations.DefaultAnnotations.Add(DefaultEllipse);
        WebImageViewer1.Annotations.DefaultAnnotations.Add(DefaultHighlight);
        WebImageViewer1.Annotations.DefaultAnnotations.Add(DefaultFreehand);

        try
        {
            // When AutoAuthentication is "true" in any letter case and LOGON_USER is empty,
            // meaning the server did not authenticate the caller, the request is redirected;
            // Response.Redirect with one argument ends the current response.
            if (ConfigurationManager.AppSettings["AutoAuthentication"] != null && ConfigurationManager.AppSettings["AutoAuthentication"].ToString() != "" && ConfigurationManager.AppSettings["AutoAuthentication"].ToString().ToLower() == "true" && Request.ServerVariables["LOGON_USER"] == "")
            {
                Response.Redirect("Noanonymousaccess.aspx");
            }

            DORLERIA.FortisBlue.DataContracts.UserPreferences up;

            // Everything appended to sb becomes one startup script that fills Ext.ClientCacheData
            // with upload ids and barcode types for the client.
            StringBuilder sb = new StringBuilder();
            sb.Append("<SCRIPT Language='javascript'>");

            sb.Append("Ext.namespace('Ext.ClientCacheData');");
            sb.Append("Ext.ClientCacheData.uploadIds = [");
            // Produces exactly 100 upload ids as a comma-separated array literal; the i < 99 test
            // leaves no comma after the last id.
            for (int i = 0; i < 100; i++)
            {
                sb.Append(WebSupergoo.ABCUpload6.Progress.UniqueID().ToString());
                if (i < 99)
                    sb.Append(",");
            }
            sb.Append("];");


            // Add barcodes
            sb.Append("Ext.ClientCacheData.barcodesStore = [");
            // Enum.GetNames and Enum.GetValues return their entries in the same value order, so i2
            // pairs each numeric value with its name, for example [0, 'FirstName'],[1,
            // 'SecondName'], with no comma after the final pair.
            string[] barCodeTypeNames = Enum.GetNames(typeof(BarCodeType));
            int i2 = 0;
            foreach (BarCodeType v in Enum.GetValues(typeof(BarCodeType)))
            {
                sb.Append("[" + v.ToString("D") + ", '" + barCodeTypeNames[i2++] + "']");
                if (i2 != barCodeTypeNames.Length)
                    sb.Append(",");
            }
            sb.Append("];");


            // The service calls happen only on the first load; postbacks just re-register the
            // client arrays.
            if (!IsPostBack)
            {
                // getUserPreferences throws SelbeLixWcfException on a non-zero result code, which
                // the catch below hands to handleException.
                up = getUserPreferences(Request.QueryString["userName"], Request.QueryString["authToken"], getIPAddress(Request.QueryString["ipaddress"]), getProductID(Request.QueryString["productID"]));

                short pageBy;
                    // _pageBy is emitted from the user preference only when pageBy is missing or
                    // not a valid short; RenderPages below receives the preference value either
                    // way.
                    if (!Int16.TryParse(Request.QueryString["pageBy"], out pageBy))
                    {
                        sb.Append("_pageBy = " + up.PageDocumentBy.ToString() + ";");
                    }

                // GetWorkingVersionID runs while the arguments are evaluated, which also registers
                // workingVersionID, and pages 1 through PageDocumentBy are rendered; a
                // PageDocumentBy of 0 makes RenderPages load the whole document.
                RenderPages(1, up.PageDocumentBy, up, Request.QueryString["databaseId"], GetWorkingVersionID(), Request.QueryString["authToken"], Request.QueryString["userName"], getIPAddress(Request.QueryString["ipaddress"]), getProductID(Request.QueryString["productID"]), "true", Request.QueryString["queryID"], Request.QueryString["ftSearchText"], Request.QueryString["sharePointURL"], false);
            }
            
            // If an exception is thrown before this point, the client arrays are never registered
            // and handleException registers its error script instead.
            sb.Append("</SCRIPT>");
            ClientScript.RegisterStartupScript(this.GetType(), "ClientCacheData.PrivirexStartUpArrays", sb.ToString());
            ClientScript.RegisterStartupScript(this.GetType(), "ExitLocalizationJs", rsMgr.GetLocalizedText("ExitPageLocText").ToString());
        }
        catch (Exception exc)
        {
            handleException(exc);
        }

        // Registered outside the try so the client localization text is present even when loading
        // failed.
        ClientScript.RegisterStartupScript(this.GetType(), "LocalizationJs", rsMgr.GetLocalizedText("UserClientLocText").ToString());
    }

    #region WebMethods (30) 

    #region Atalasoft WebMethods (28) 

    /// <summary>
    /// Runs a named command on the given page with empty credentials and ids and discards the
    /// returned ResultInfo, so failures show up only through handleException's client script.
    /// </summary>
    [RemoteInvokable]
    public void Remote_ProcessImage(string commandName, int currentPage)
    {
        Atalasoft.Imaging.ImageProcessing.ImageCommand command = GetCommand(commandName);
        ApplyCommand(command, currentPage);
    }

    // Automatically handles primitive region commands, using the current ROI. 
    // If the command is not an image region command, it applies it normally.
    [RemoteInvokable]
    public void Remote_ProcessRegion(string commandName)
    {
        // Crop is built from the current selection and goes through ApplyCommand, which also saves
        // it to the image file; other names must resolve to an ImageRegionCommand, and a null or
        // different command raises an exception that handleException reports.
        try {
            if (commandName.Equals("Crop")) {
                // An empty selection makes Crop do nothing, and the selection is hidden before
                // cropping so its outline does not remain over the cropped image.
                if (WebImageViewer1.Selection.Rectangle.Size != Size.Empty) {
                    WebImageViewer1.Selection.Visibility = Atalasoft.Imaging.WebControls.VisibilityStyle.Hide;
                    ApplyCommand(new Atalasoft.Imaging.ImageProcessing.CropCommand(WebImageViewer1.Selection.Rectangle), WebImageViewer1.CurrentPage);
                }
            }
            else {
                Atalasoft.Imaging.ImageProcessing.ImageRegionCommand o = (Atalasoft.Imaging.ImageProcessing.ImageRegionCommand)GetCommand(commandName);
                // Without a selection the region command keeps its default region; with one, only
                // the selected rectangle is processed.
                if (WebImageViewer1.Selection.Rectangle.Size != Size.Empty) {
                    o.RegionOfInterest = new Atalasoft.Imaging.ImageProcessing.RegionOfInterest(WebImageViewer1.Selection.Rectangle);
                }
                // This path applies the command to the viewer image only and does not call
                // SaveChanges.
                WebImageViewer1.ApplyCommand(o);
            }
        }
        catch (Exception ex) {
            handleException(ex);
        }
    }

    /// <summary>
    /// Always returns true; an exception from the viewer propagates to the remote call instead of
    /// being turned into false.
    /// </summary>
    [RemoteInvokable]
    public bool ClearAnnotationsCalledFromClient()
    {
        WebImageViewer1.ClearAnnotations();
        WebImageViewer1.UpdateAnnotations();
        return true;
    }

    /// <summary>
    /// Despite its name, the parameter works as a hide flag: "true" hides every annotation, while
    /// "false" shows each annotation except those whose Markedasdeleted text parses as true; any
    /// exception, such as text that is not a boolean or data without the custom annotation
    /// interface, returns false.
    /// </summary>
    [RemoteInvokable]
    public bool ShowHideAnnotationsCalledFromClient(string hide)
    {
        try
        {
            // Convert.ToBoolean returns false for null and throws FormatException for "" or any
            // text other than "true" or "false" in some letter case.
            bool show = Convert.ToBoolean(hide);
            DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface iAn;

            foreach (LayerAnnotation la in WebImageViewer1.Annotations.Layers)
            {
                if (la.Items.Count > 0)
                {
                    foreach (AnnotationUI a in la.Items)
                    {
                        if (show)
                        {
                            a.Visible = false;
                        }
                        else
                        {
                            iAn = a.Data as DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface;
                            // Annotations flagged for deletion stay hidden so a later "show all"
                            // does not bring back items the user removed before saving.
                            if (Convert.ToBoolean(iAn.Markedasdeleted))
                                a.Visible = false;
                            else
                                a.Visible = true;
                        }
                    }
                }
            }

            WebImageViewer1.UpdateAnnotations();
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Sends one annotation's bounds to the service for zone OCR and returns the recognized text;
    /// the coordinates are rounded with Convert.ToInt32, for example Location (10.4, 20.6) and Size
    /// 100x50 give Left 10, Top 21, Right 110, Bottom 71.
    /// </summary>
    [RemoteInvokable]
    public string OCRZoneRecognize(string databaseId, string versionId, string userName, string authToken, string ipaddress, string productID, int layerIndex, int annIndex, int pageNum, string destinationDatabaseId, string typeId, string fieldId)
    {
        // Layer and item indexes come straight from the client; out-of-range values throw, and
        // this method has no catch.
        AnnotationUI ann = WebImageViewer1.Annotations.Layers[layerIndex].Items[annIndex];

        UserClient.WCFService.DocumentServiceClient svc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");

        DORLERIA.FortisBlue.DataContracts.UserInfo userInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
        userInfo.UserName = userName;
        userInfo.AuthenticationToken = authToken;
        userInfo.IPAddress = ipaddress;
        userInfo.ProductID = productID;

        DocumentOCRZoneRequest request = new DocumentOCRZoneRequest();

        request.DatabaseID = new Guid(databaseId);
        request.VersionID = new Guid(versionId);
        // The destination database and type are optional and are sent only when given, but fieldId
        // is always parsed and must be a valid GUID.
        if (!string.IsNullOrEmpty(destinationDatabaseId))
        {
            request.DestinationDatabaseID = new Guid(destinationDatabaseId);
        }
        if (!string.IsNullOrEmpty(typeId))
        {
            request.DestinationTypeID = new Guid(typeId);
        }

        request.PageNum = pageNum;
        request.Left = Convert.ToInt32(ann.Location.X);
        request.Top = Convert.ToInt32(ann.Location.Y);
        // Right and Bottom are computed from the already-rounded Left and Top, so the zone keeps
        // its width and height after rounding.
        request.Right = Convert.ToInt32(request.Left + ann.Size.Width);
        request.Bottom = Convert.ToInt32(request.Top + ann.Size.Height);
        request.UserInfo = userInfo;
        request.FieldID = new Guid(fieldId);

        DocumentOCRZoneResponse res = svc.DocumentOCRZone(request);
        return res.ZoneText;
    }

    /// <summary>
    /// Asks the service to OCR one whole page of the given version and returns its text; it reads
    /// no viewer state and catches nothing.
    /// </summary>
    [RemoteInvokable]
    public string FullPageOCRRecognize(string databaseId, string versionId, string userName, string authToken, string ipaddress, string productID, int pageNum)
    {
        UserClient.WCFService.DocumentServiceClient documentService = new DocumentServiceClient("BasicHttpBinding_IDocumentService");

        DORLERIA.FortisBlue.DataContracts.UserInfo userInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
        userInfo.UserName = userName;
        userInfo.AuthenticationToken = authToken;
        userInfo.IPAddress = ipaddress;
        userInfo.ProductID = productID;

        DocumentFullPageOCRRequest request = new DocumentFullPageOCRRequest();

        request.DatabaseID = new Guid(databaseId);
        request.VersionID = new Guid(versionId);
        request.PageNum = pageNum;
        request.UserInfo = userInfo;

        DocumentFullPageOCRResponse response = documentService.DocumentFullPageOCR(request);
        return response.ZoneText;
    }

    /// <summary>
    /// Credentialed version of the image command call: the ResultInfo from ApplyCommand, including
    /// any failure code such as "501" for an unsupported pixel format, is returned to the client as
    /// JSON.
    /// </summary>
    [RemoteInvokable]
    public string Remote_ProcessImage(string commandName, int currentPage, string authToken, string userName, string ipaddress, string productID, string databaseId, string versionId)
    {
        Atalasoft.Imaging.ImageProcessing.ImageCommand command = GetCommand(commandName);
        return serializeObjectToJSONString(ApplyCommand(command, currentPage, authToken, userName, ipaddress, productID, databaseId, versionId));
    }

    /// <summary>
    /// Returns "fieldId:zoneType:orientation", for example "f1:2:0", for the client's zone dialog;
    /// data that is not an OCRTemplateZone leaves z null, and the resulting exception returns ""
    /// after handleException.
    /// </summary>
    [RemoteInvokable]
    public string PopupZonePropertiesDialog(int layerIndex, int index)
    {
        try
        {
            AnnotationUI anno = WebImageViewer1.Annotations.GetAnnotation(layerIndex, -1, index);
            OCRTemplateZone z = anno.Data as OCRTemplateZone;
            string z_a = "";
            int ztype = 0;
            int zorientation = 0;

            z_a = z.FieldId;
            ztype = z.ZoneType;
            zorientation = z.Orientation;

            // Fields are joined with ':', so the client must split on that character in this
            // order.
            string params_to_be_sent_back = z_a + ":" + ztype+":"+zorientation;
            return params_to_be_sent_back;
        }
        catch (Exception exc)
        {
            handleException(exc);
            return "";
        }
    }

    /// <summary>
    /// Writes the dialog values back onto the zone and refreshes; it always returns "", so errors
    /// reach the client only through handleException's registered script.
    /// </summary>
    [RemoteInvokable]
    public string SaveZoneProperties(int layerIndex, int index, string fieldID, string fieldName, int zoneType, int zoneOrientation)
    {
        try
        {
            AnnotationUI a = WebImageViewer1.Annotations.GetAnnotation(layerIndex, -1, index);
            OCRTemplateZone z = a.Data as OCRTemplateZone;
            z.FieldName = fieldName;
            z.FieldId = fieldID;
            z.ZoneType = zoneType;
            z.Orientation = zoneOrientation;

            WebImageViewer1.UpdateAnnotations();
        }
        catch (Exception exc)
        {
            handleException(exc);
        }
        return "";
    }

    /// <summary>
    /// Returns "outline:width:fill:text:type:fontSize" for the annotation dialog; for example an
    /// ellipse with a black pen six wide and a yellow fill gives "Black:6:Yellow::&lt;full type
    /// name&gt;:0", and an exception returns "" after handleException.
    /// </summary>
    [RemoteInvokable]
    public string PopupAnnoDialog(int layerIndex, int index)
    {
        try
        {
            AnnotationUI anno = WebImageViewer1.Annotations.GetAnnotation(layerIndex, -1, index);
            AnnotationData data = anno.Data;

            string outline = "";
            int outlinewidth = 0;
            string fill = "";
            string text = "";
            int fontSize = 0;

            // Each as-cast yields null unless the data derives from that type, so the checks below
            // choose the first matching branch.
            EllipseData ellData = data as EllipseData;
            RectangleData rectData = data as RectangleData;
            Atalasoft.Annotate.TextData textData = data as Atalasoft.Annotate.TextData;
            LineData lineData = data as LineData;
            RubberStampData stampData = data as RubberStampData;
            FreehandData freeData = data as FreehandData;

            // ToString on the runtime type gives its full namespace-qualified name, which the
            // client receives as the type field.
            string anType = data.GetType().ToString();

            // The freehand check stands outside the else-if chain, so freehand data is read even
            // when a later branch matches, and reading it also enables rotation on that
            // annotation.
            if (freeData != null)
            {
                outline = FormatColor(freeData.Outline.Color);
                outlinewidth = (int)freeData.Outline.Width;
                freeData.CanRotate = true;
            }

            if (ellData != null)
            {
                outline = FormatColor(ellData.Outline.Color);
                outlinewidth = (int)ellData.Outline.Width;
                fill = FormatColor(ellData.Fill.Color);
            }
            else if (lineData != null)
            {
                outline = FormatColor(lineData.Outline.Color);
                outlinewidth = (int)lineData.Outline.Width;
                // Reading line properties also turns on CanRotate, so opening the dialog changes
                // this annotation as a side effect.
                lineData.CanRotate = true;
            }
            else if (textData != null)
            {
                outline = FormatColor(textData.Outline.Color);
                outlinewidth = (int)textData.Outline.Width;
                fill = FormatColor(textData.Fill.Color);
                fontSize = (int)textData.Font.Size;
            }
            else if (rectData != null)
            {
                outline = FormatColor(rectData.Outline.Color);
                outlinewidth = (int)rectData.Outline.Width;
                fill = FormatColor(rectData.Fill.Color);
            }
            else if (stampData != null)
            {
                outline = FormatColor(stampData.Outline.Color);
                outlinewidth = (int)stampData.Outline.Width;
                fill = FormatColor(stampData.Fill.Color);
                text = stampData.Text;
            }

            // Fields that a type does not have stay at their defaults: "" for colors and text and
            // 0 for width and font size.
            string params_to_be_sent_back = outline + ":" + outlinewidth + ":" + fill + ":" + text + ":" + anType + ":" + fontSize;
            return params_to_be_sent_back;
        }
        catch (Exception exc)
        {
            handleException(exc);
            return "";
        }
    }

    /// <summary>
    /// Applies dialog values to the chosen annotation; colors go through ParseColor and widths
    /// through ParseInt, both of which throw ArgumentException on bad input, and the exception
    /// message is returned, while "" means success.
    /// </summary>
    [RemoteInvokable]
    public string SaveProps(int layerIndex, int index, string outlineColor, string outlineWidth, string fillColor, string textValue, int fontSize)
    {
        try
        {
            AnnotationUI a = WebImageViewer1.Annotations.GetAnnotation(layerIndex, -1, index);
            AnnotationData data = a.Data;

            EllipseData ellData = data as EllipseData;
            RectangleData rectData = data as RectangleData;
            Atalasoft.Annotate.TextData textData = data as Atalasoft.Annotate.TextData;
            LineData lineData = data as LineData;
            RubberStampData stampData = data as RubberStampData;
            FreehandData freeData = data as FreehandData;
            
            // Freehand is handled outside the else-if chain, matching PopupAnnoDialog.
            if (freeData != null)
            {
                freeData.Outline.Color = ParseColor(outlineColor);
                freeData.Outline.Width = ParseInt(outlineWidth);
            }

            if (ellData != null)
            {
                ellData.Outline.Color = ParseColor(outlineColor);
                ellData.Outline.Width = ParseInt(outlineWidth);
                ellData.Fill.Color = ParseColor(fillColor);
            }
            else if (lineData != null)
            {
                lineData.Outline.Color = ParseColor(outlineColor);
                lineData.Outline.Width = ParseInt(outlineWidth);
            }
            else if (rectData != null)
            {
                rectData.Outline.Color = ParseColor(outlineColor);
                rectData.Outline.Width = ParseInt(outlineWidth);
                rectData.Fill.Color = ParseColor(fillColor);

                // The exact-type test matches only Highlight, not other rectangle subclasses, and
                // keeps its fill drawn see-through whatever fill color was chosen.
                if (rectData.GetType() == typeof(Highlight))
                {
                    rectData.Translucent = true;
                }
            }
            else if (textData != null)
            {
                textData.Outline.Color = ParseColor(outlineColor);
                textData.Outline.Width = ParseInt(outlineWidth);
                textData.Fill.Color = ParseColor(fillColor);
                textData.Font.Size = fontSize;
            }
            else if (stampData != null)
            {
                stampData.Outline.Color = ParseColor(outlineColor);
                stampData.Outline.Width = ParseInt(outlineWidth);
                stampData.Fill.Color = ParseColor(fillColor);
                stampData.Text = textValue;
                // The stamp's font hatch color follows the outline color, so the stamp text
                // changes color together with its border.
                stampData.FontBrush.HatchForeColor = ParseColor(outlineColor);

            }

            WebImageViewer1.UpdateAnnotations();
        }
        catch (Exception exc)
        {
            return exc.Message;
        }

        return "";

    }

    /// <summary>
    /// Pushes the current server-side annotation state to the client viewer without changing any
    /// annotation.
    /// </summary>
    [RemoteInvokable]
    public void UpdateAnnotations(string test)
    {
        WebImageViewer1.UpdateAnnotations();
    }

    /// <summary>
    /// Toggles visibility only for items whose data type name is exactly OCRZone or OCRTemplateZone
    /// and whose data also casts to OCRTemplateZone; it returns false on any exception, such as
    /// text that is not a boolean.
    /// </summary>
    [RemoteInvokable]
    public bool ShowHideZoneOCRAnnotations(string show)
    {
        try
        {
            bool doshow = Convert.ToBoolean(show);
            foreach (LayerAnnotation la in WebImageViewer1.Annotations.Layers)
            {
                if (la.Items.Count > 0)
                {
                    foreach (AnnotationUI a in la.Items)
                    {
                        // Comparing type names excludes subclasses with other names, while the
                        // cast below still requires an OCRTemplateZone.
                        if (a.Data.GetType().Name == "OCRZone" || a.Data.GetType().Name == "OCRTemplateZone")
                        {
                            OCRTemplateZone z = a.Data as OCRTemplateZone;
                            if (z != null)
                            {
                                if (doshow)
                                {
                                    a.Visible = true;
                                }
                                else
                                {
                                    a.Visible = false;
                                }
                            }
                        }
                    }
                }
            }



            WebImageViewer1.UpdateAnnotations();
            return true;
        }
        catch (Exception e)
        {
            return false;
        }
    
    }

    /// <summary>
    /// Builds a capture template from the zones drawn in the viewer, runs it against the document
    /// through the service and returns the JSON response; a zone on layer i becomes page startPage
    /// + i, and stored template pages outside the viewed range are kept so the run still covers
    /// them.
    /// </summary>
    [RemoteInvokable]
    public string ZoneTemplateRun(string authToken, string userName, string ipaddress, string productID, string templateID, string databaseId, string versionId, string destDatabaseId, string destTypeId, string startPage, string endPage)
    {
        CaptureTemplateRunResponse codeBool = new CaptureTemplateRunResponse();

        try
        {
            int startPageInt = Convert.ToInt32(startPage);

            // A start page of 0 means the range begins at page 1, so page numbers computed from
            // layer indexes never come out as 0.
            if (startPageInt == 0)
                startPageInt = 1;

            int endPageInt = Convert.ToInt32(endPage);

            UserClient.WCFService.DocumentServiceClient svc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");
            DORLERIA.FortisBlue.DataContracts.CaptureTemplateRunRequest requestW = new CaptureTemplateRunRequest();

            UserInfo userInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            userInfo.AuthenticationToken = authToken;
            userInfo.UserName = userName;
            userInfo.IPAddress = ipaddress;
            userInfo.ProductID = productID;

            CaptureTemplate document = new CaptureTemplate();

            // An empty template id becomes the empty GUID, which also skips loading a stored
            // template below.
            if (templateID == "")
                templateID = Guid.Empty.ToString();

            //by default for now and want run stage to get new generated GUIDs, assign emptyGUID to all template itself and all fields.
            document.TemplateID = new Guid(templateID);

            System.Collections.ArrayList allPageTemplates = new System.Collections.ArrayList();
            //preserved all zone attrs data outside OCR ZA range, (append to allPageTemplates ArrayList), so that we can render them back properly.
            if (templateID != Guid.Empty.ToString())
            {
                CaptureTemplateGetRequest requestG = new CaptureTemplateGetRequest();
                CaptureTemplateGetResponse responseG = new CaptureTemplateGetResponse();

                requestG.UserInfo = userInfo;
                requestG.TemplateID = new Guid(templateID);

                CaptureTemplate templateDefinitions = new CaptureTemplate();
                templateDefinitions = svc.CaptureTemplateGet(requestG).TemplateDefinitions;

                // Keeps only stored pages outside [start, end]; for example with range 11-20 and
                // stored pages 3, 12 and 25, pages 3 and 25 are kept and page 12 is replaced by
                // what the viewer shows.
                for (int xi = 0; xi < templateDefinitions.PageTemplates.Length; xi++)
                {
                    if (templateDefinitions.PageTemplates[xi].PageNumber < startPageInt || templateDefinitions.PageTemplates[xi].PageNumber > endPageInt)
                    {
                        allPageTemplates.Add(templateDefinitions.PageTemplates[xi]);
                    }
                }
            }

            List<Guid> fieldIds = new List<Guid>();
            //exstract the OCRZone-type annotations only. that also indcludes OCRTemplateZone anno
            for (int i = 0; i < WebImageViewer1.Annotations.Layers.Count; i++)
            {
                System.Collections.ArrayList ocrZoneTemplateAnnos = new System.Collections.ArrayList();

                foreach (AnnotationUI anno in WebImageViewer1.Annotations.Layers[i].Items)
                {
                    if (anno.Data is OCRTemplateZone)
                    {
                        OCRTemplateZone o = anno.Data as OCRTemplateZone;
                        // Compares the text exactly, so only zones marked "false" are included;
                        // "true", null or any other text leaves the zone out.
                        if (o.Markedasdeleted == "false")
                        {
                            ocrZoneTemplateAnnos.Add(o);
                        }
                    }
                }

                // Layers with no live zones add no page template, so page numbers can skip; for
                // example zones only on layers 0 and 2 with start page 11 give pages 11 and 13.
                if (ocrZoneTemplateAnnos.Count > 0)
                {
                    PageTemplate pageTemplate = new PageTemplate();

                    pageTemplate.Zones = new Zone[ocrZoneTemplateAnnos.Count];
                    for (int m = 0; m < ocrZoneTemplateAnnos.Count; m++)
                    {
                        pageTemplate.Zones[m] = new Zone();
                        // FieldId must hold a valid GUID, or the whole run fails into the catch
                        // below.
                        pageTemplate.Zones[m].FieldID = new Guid(((OCRTemplateZone)ocrZoneTemplateAnnos[m]).FieldId);
                        pageTemplate.Zones[m].XPos = Convert.ToInt32(((OCRTemplateZone)ocrZoneTemplateAnnos[m]).Bounds.X);
                        pageTemplate.Zones[m].YPos = Convert.ToInt32(((OCRTemplateZone)ocrZoneTemplateAnnos[m]).Bounds.Y);
                        pageTemplate.Zones[m].Width = Convert.ToInt32(((OCRTemplateZone)ocrZoneTemplateAnnos[m]).Bounds.Width);
                        pageTemplate.Zones[m].Height = Convert.ToInt32(((OCRTemplateZone)ocrZoneTemplateAnnos[m]).Bounds.Height);
                        pageTemplate.Zones[m].ZoneType = ((OCRTemplateZone)ocrZoneTemplateAnnos[m]).ZoneType;
                        pageTemplate.Zones[m].ReadInDir = Convert.ToInt32(((OCRTemplateZone)ocrZoneTemplateAnnos[m]).Orientation);

                        // fieldIds collects only the fields that come from viewer zones, not those
                        // on preserved stored pages.
                        fieldIds.Add(pageTemplate.Zones[m].FieldID);
                    }
                    pageTemplate.PageNumber = startPageInt + i;
                    allPageTemplates.Add(pageTemplate);
                }
            }
            
            if (allPageTemplates.Count > 0)
            {
                document.PageTemplates = new PageTemplate[allPageTemplates.Count];
                for (int m = 0; m < allPageTemplates.Count; m++)
                {
                    document.PageTemplates[m] = new PageTemplate();
                    document.PageTemplates[m] = (PageTemplate)allPageTemplates[m];
                }
            }

            // A field id that appears in two zones stops the run before any service call and
            // returns result code "2" with a fixed English message.
            if (!validateUniqueFieldZones(document))
            {
                codeBool.ResultInfo = new ResultInfo();
                codeBool.ResultInfo.ResultCode = "2";
                codeBool.ResultInfo.ResultMessage = "Zone definition conflict";
                codeBool.ResultInfo.ResultDetail = "Make sure each capture template zone has a unique field defined.";
            }
            else
            {
                // PageTemplates stays null only when there are neither live zones nor preserved
                // pages, which yields the localized "no zones" result with code "2".
                if (document.PageTemplates != null)
                {
                    requestW.TemplateDefinition = new CaptureTemplate();
                    requestW.TemplateDefinition = document;
                    requestW.UserInfo = userInfo;
                    requestW.DatabaseId = new Guid(databaseId);
                    requestW.VersionId = new Guid(versionId);
                    requestW.DestinationTypeId = new Guid(destTypeId);
                    requestW.DestinationDatabaseId = new Guid(destDatabaseId);

                    codeBool = svc.CaptureTemplateRun(requestW);

                    //mark fields that was not anchored with ReadOnly for the UI to render them un-editable
                    foreach(DORLERIA.FortisBlue.DataContracts.Field f in codeBool.Document.Fields)
                    {
                        // Returned fields without a zone among the viewer's annotations are marked
                        // ReadOnly, and this includes fields whose zones sit only on preserved
                        // stored pages.
                        if (!fieldIds.Contains(f.ID))
                        {
                            f.ReadOnly = true;
                        }
                    }
                }
                else
                {
                    codeBool.ResultInfo = new ResultInfo();
                    codeBool.ResultInfo.ResultCode = "2";
                    codeBool.ResultInfo.ResultMessage = rsMgr.GetText("OCRTemplateNoZonesTitleLocText");
                    codeBool.ResultInfo.ResultDetail = rsMgr.GetText("OCRTemplateNoZonesMsgLocText");
                }
            }
        }
        catch (Exception exc)
        {
            // The exception's ResultInfo replaces the response's own, so the client always
            // receives a JSON object carrying a result code.
            codeBool.ResultInfo = new ResultInfo();
            codeBool.ResultInfo = handleException(exc);
        }

        return serializeObjectToJSONString(codeBool);
    }

    /// <summary>
    /// Creates a new capture template from the live zones on the viewer's layers, numbered from
    /// startPage; documentType must be a GUID, and the TemplateID stays the empty GUID, leaving the
    /// service to produce the stored id.
    /// </summary>
    [RemoteInvokable]
    public string ZoneTemplateCreate(string authToken, string userName, string ipaddress, string productID, string templateName, string templateDescription, string documentType, string startPage)
    {
        CaptureTemplateCreateResponse codeBool = new CaptureTemplateCreateResponse();

        try
        {
            int startPageInt = Convert.ToInt32(startPage);

            if (startPageInt == 0)
                startPageInt = 1;


            UserClient.WCFService.DocumentServiceClient svc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");
            DORLERIA.FortisBlue.DataContracts.CaptureTemplateCreateRequest requestW = new CaptureTemplateCreateRequest();
            
            UserInfo userInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            userInfo.AuthenticationToken = authToken;
            userInfo.UserName = userName;
            userInfo.IPAddress = ipaddress;
            userInfo.ProductID = productID;

            CaptureTemplate document = new CaptureTemplate();
            document.DisplayName = templateName;
            document.Description = templateDescription;
            document.TypeID = new Guid(documentType);
            document.TemplateID = default(Guid);

            System.Collections.ArrayList ocrZoneTemplateAnnos = new System.Collections.ArrayList();
            // extract the OCRZone-type annotations only. that also indcludes OCRTemplateZone anno
            for (int i = 0; i < WebImageViewer1.Annotations.Layers.Count; i++)
            {
                System.Collections.ArrayList tempOcrZoneTemplateAnnos = new System.Collections.ArrayList();
                
                foreach (AnnotationUI anno in WebImageViewer1.Annotations.Layers[i].Items)
                {
                    if (anno.Data is OCRTemplateZone)
                    {
                        OCRTemplateZone o = anno.Data as OCRTemplateZone;
                        if (o.Markedasdeleted == "false")
                        {
                            tempOcrZoneTemplateAnnos.Add(o);
                        }
                    }
                }
                // Same conversion as in ZoneTemplateRun, except that no stored pages are merged
                // because the template is new.
                if (tempOcrZoneTemplateAnnos.Count > 0)
                {
                    PageTemplate pageTemplate = new PageTemplate();

                    pageTemplate.Zones = new Zone[tempOcrZoneTemplateAnnos.Count];
                    for (int m = 0; m < tempOcrZoneTemplateAnnos.Count; m++)
                    {
                        pageTemplate.Zones[m] = new Zone();
                        pageTemplate.Zones[m].FieldID = new Guid(((OCRTemplateZone)tempOcrZoneTemplateAnnos[m]).FieldId);
                        pageTemplate.Zones[m].XPos = Convert.ToInt32(((OCRTemplateZone)tempOcrZoneTemplateAnnos[m]).Bounds.X);
                        pageTemplate.Zones[m].YPos = Convert.ToInt32(((OCRTemplateZone)tempOcrZoneTemplateAnnos[m]).Bounds.Y);
                        pageTemplate.Zones[m].Width = Convert.ToInt32(((OCRTemplateZone)tempOcrZoneTemplateAnnos[m]).Bounds.Width);
                        pageTemplate.Zones[m].Height = Convert.ToInt32(((OCRTemplateZone)tempOcrZoneTemplateAnnos[m]).Bounds.Height);
                        pageTemplate.Zones[m].ZoneType = ((OCRTemplateZone)tempOcrZoneTemplateAnnos[m]).ZoneType;
                        pageTemplate.Zones[m].ReadInDir = Convert.ToInt32(((OCRTemplateZone)tempOcrZoneTemplateAnnos[m]).Orientation);
                    }
                    pageTemplate.PageNumber = startPageInt + i;
                    ocrZoneTemplateAnnos.Add(pageTemplate);
                }
            }

            if (ocrZoneTemplateAnnos.Count > 0)
            {
                document.PageTemplates = new PageTemplate[ocrZoneTemplateAnnos.Count];
                for (int m = 0; m < ocrZoneTemplateAnnos.Count; m++)
                {
                    document.PageTemplates[m] = new PageTemplate();
                    document.PageTemplates[m] = (PageTemplate)ocrZoneTemplateAnnos[m];
                }
            }

            if (!validateUniqueFieldZones(document))
            {
                codeBool.ResultInfo = new ResultInfo();
                codeBool.ResultInfo.ResultCode = "2";
                codeBool.ResultInfo.ResultMessage = "Zone definition conflict";
                codeBool.ResultInfo.ResultDetail = "Make sure each capture template zone has a unique field defined.";
            }
            else
            {
                requestW.TemplateDefinition = new CaptureTemplate();
                requestW.TemplateDefinition = document;
                requestW.UserInfo = userInfo;
                codeBool = svc.CaptureTemplateCreate(requestW);
                // Result code "2" from the create call is read as a duplicate template name, and
                // its text is replaced with localized title and detail messages.
                if (codeBool.ResultInfo.ResultCode == "2")
                {
                    codeBool.ResultInfo = new ResultInfo();
                    codeBool.ResultInfo.ResultCode = "2";
                    codeBool.ResultInfo.ResultMessage = rsMgr.GetText("OCRTemplateDuplicateNameTitleLocText");
                    codeBool.ResultInfo.ResultDetail = rsMgr.GetText("OCRTemplateDuplicateNameMsgLocText");
                }
            }
        }
        catch (Exception exc)
        {
            codeBool.ResultInfo = new ResultInfo();
            codeBool.ResultInfo = handleException(exc);
        }
        return serializeObjectToJSONString(codeBool);
    }

    /// <summary>
    /// Updates an existing template: the stored copy is always fetched, so templateID must be a
    /// valid GUID, stored pages outside [start, end] are kept, and the pages inside the range are
    /// replaced by the viewer's live zones.
    /// </summary>
    [RemoteInvokable]
    public string ZoneTemplateUpdate(string authToken, string userName, string ipaddress, string productID, string templateID, string templateName, string templateDescription, string documentType, string startPage, string endPage)
    {
        CaptureTemplateUpdateResponse codeBool = new CaptureTemplateUpdateResponse();

        try
        {
            int startPageInt = Convert.ToInt32(startPage);

            if (startPageInt == 0)
                startPageInt = 1;

            int endPageInt = Convert.ToInt32(endPage);

            UserClient.WCFService.DocumentServiceClient svc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");
            DORLERIA.FortisBlue.DataContracts.CaptureTemplateUpdateRequest requestW = new CaptureTemplateUpdateRequest();

            UserInfo userInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            userInfo.AuthenticationToken = authToken;
            userInfo.UserName = userName;
            userInfo.IPAddress = ipaddress;
            userInfo.ProductID = productID;

            CaptureTemplate document = new CaptureTemplate();
            document.DisplayName = templateName;
            document.Description = templateDescription;
            document.TypeID = new Guid(documentType);
            document.TemplateID = new Guid(templateID);
            

            System.Collections.ArrayList allPageTemplates = new System.Collections.ArrayList();
            //preserved all zone attrs data outside OCR ZA range, (append to allPageTemplates ArrayList), so that we can render them back properly.
                CaptureTemplateGetRequest requestG = new CaptureTemplateGetRequest();
                CaptureTemplateGetResponse responseG = new CaptureTemplateGetResponse();

                requestG.UserInfo = userInfo;
                requestG.TemplateID = new Guid(templateID);

                CaptureTemplate templateDefinitions = new CaptureTemplate();
                templateDefinitions = svc.CaptureTemplateGet(requestG).TemplateDefinitions;

                // With range 1-10 and stored pages 2 and 14, only page 14 is preserved; page 2
                // comes back only if the viewer still has zones on layer 1.
                for (int xi = 0; xi < templateDefinitions.PageTemplates.Length; xi++)
                {
                    if (templateDefinitions.PageTemplates[xi].PageNumber < startPageInt || templateDefinitions.PageTemplates[xi].PageNumber > endPageInt)
                    {
                        allPageTemplates.Add(templateDefinitions.PageTemplates[xi]);
                    }
                }

            //exstract the OCRZone-type annotations only. that also indcludes OCRTemplateZone anno
            for (int i = 0; i < WebImageViewer1.Annotations.Layers.Count; i++)
            {

                System.Collections.ArrayList ocrZoneTemplateAnnos = new System.Collections.ArrayList();
                
                foreach (AnnotationUI anno in WebImageViewer1.Annotations.Layers[i].Items)
                {
                    if (anno.Data is OCRTemplateZone)
                    {
                        OCRTemplateZone o = anno.Data as OCRTemplateZone;
                        if (o.Markedasdeleted == "false")
                        {
                            ocrZoneTemplateAnnos.Add(o);
                        }
                    }
                }
                if (ocrZoneTemplateAnnos.Count > 0)
                {
                    PageTemplate pageTemplate = new PageTemplate();

                    pageTemplate.Zones = new Zone[ocrZoneTemplateAnnos.Count];
                    for (int m = 0; m < ocrZoneTemplateAnnos.Count; m++)
                    {
                        pageTemplate.Zones[m] = new Zone();
                        pageTemplate.Zones[m].FieldID = new Guid(((OCRTemplateZone)ocrZoneTemplateAnnos[m]).FieldId);
                        pageTemplate.Zones[m].XPos = Convert.ToInt32(((OCRTemplateZone)ocrZoneTemplateAnnos[m]).Bounds.X);
                        pageTemplate.Zones[m].YPos = Convert.ToInt32(((OCRTemplateZone)ocrZoneTemplateAnnos[m]).Bounds.Y);
                        pageTemplate.Zones[m].Width = Convert.ToInt32(((OCRTemplateZone)ocrZoneTemplateAnnos[m]).Bounds.Width);
                        pageTemplate.Zones[m].Height = Convert.ToInt32(((OCRTemplateZone)ocrZoneTemplateAnnos[m]).Bounds.Height);
                        pageTemplate.Zones[m].ZoneType = ((OCRTemplateZone)ocrZoneTemplateAnnos[m]).ZoneType;
                        pageTemplate.Zones[m].ReadInDir = Convert.ToInt32(((OCRTemplateZone)ocrZoneTemplateAnnos[m]).Orientation);
                    }
                    pageTemplate.PageNumber = startPageInt + i;
                    allPageTemplates.Add(pageTemplate);
                }
            }

            if (allPageTemplates.Count > 0)
            {
                document.PageTemplates = new PageTemplate[allPageTemplates.Count];
                for (int m = 0; m < allPageTemplates.Count; m++)
                {
                    document.PageTemplates[m] = new PageTemplate();
                    document.PageTemplates[m] = (PageTemplate)allPageTemplates[m];
                }
            }

            if (!validateUniqueFieldZones(document))
            {
                codeBool.ResultInfo = new ResultInfo();
                codeBool.ResultInfo.ResultCode = "2";
                codeBool.ResultInfo.ResultMessage = "Zone definition conflict";
                codeBool.ResultInfo.ResultDetail = "Make sure each capture template zone has a unique field defined.";
            }
            else
            {
                requestW.TemplateDefinition = new CaptureTemplate();
                requestW.TemplateDefinition = document;
                requestW.UserInfo = userInfo;
                codeBool = svc.CaptureTemplateUpdate(requestW);
                // A service result code of "2" is reported as a duplicate name using fixed English
                // text rather than the localized strings used by ZoneTemplateCreate.
                if (codeBool.ResultInfo.ResultCode == "2")
                {
                    codeBool.ResultInfo = new ResultInfo();
                    codeBool.ResultInfo.ResultCode = "2";
                    codeBool.ResultInfo.ResultMessage = "Duplicate Name Error";
                    codeBool.ResultInfo.ResultDetail = "A capture template with this name already exists.";
                }
            }
        }
        catch (Exception exc)
        {
            codeBool.ResultInfo = new ResultInfo();
            codeBool.ResultInfo = handleException(exc);
        }

        return serializeObjectToJSONString(codeBool);
    }

    /// <summary>
    /// Deletes the template with the given id and returns the service response as JSON; a malformed
    /// id or service failure is turned into a ResultInfo by handleException.
    /// </summary>
    [RemoteInvokable]
    public string ZoneTemplateDelete(string authToken, string userName, string ipaddress, string productID, string templateID)
    {
        CaptureTemplateDeleteResponse codeBool = new CaptureTemplateDeleteResponse();

        try
        {
            UserClient.WCFService.DocumentServiceClient svc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");
            DORLERIA.FortisBlue.DataContracts.CaptureTemplateDeleteRequest request = new CaptureTemplateDeleteRequest();

            UserInfo userInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            userInfo.AuthenticationToken = authToken;
            userInfo.UserName = userName;
            userInfo.IPAddress = ipaddress;
            userInfo.ProductID = productID;

            request.TemplateID = new Guid(templateID);
            request.UserInfo = userInfo;

            codeBool = svc.CaptureTemplateDelete(request);
        }
        catch (Exception exc)
        {
            codeBool.ResultInfo = new ResultInfo();
            codeBool.ResultInfo = handleException(exc);
        }

        return serializeObjectToJSONString(codeBool);
    }

    /// <summary>
    /// Removes all template zones from the viewer, then draws the stored template's zones for pages
    /// within [start, end] onto their layers; an empty template id only clears the zones and
    /// returns "".
    /// </summary>
    [RemoteInvokable]
    public string OpenZoneTemplate(string authToken, string userName, string ipaddress, string productID, string templateId, string startPage, string endPage, string totalDocPages)
    {
        int startPageInt = Convert.ToInt32(startPage);

        if (startPageInt == 0)
            startPageInt = 1;

        int endPageInt = Convert.ToInt32(endPage);

        // Clearing happens before the empty-id check, so choosing "no template" still wipes any
        // zones already shown.
        clearAllTemplateZoneAnno();

        if (templateId == "")
            return "";

        UserClient.WCFService.DocumentServiceClient svc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");

        UserInfo userInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
        userInfo.AuthenticationToken = authToken;
        userInfo.UserName = userName;
        userInfo.IPAddress = ipaddress;
        userInfo.ProductID = productID;

        DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetRequest request = new DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetRequest ();
        DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetResponse response = new DORLERIA.FortisBlue.DataContracts.CaptureTemplateGetResponse();
        request.UserInfo = userInfo;
        request.TemplateID = new Guid(templateId);

        CaptureTemplate templateDefinitions = new CaptureTemplate();
        templateDefinitions = svc.CaptureTemplateGet(request).TemplateDefinitions;

        for (int i = 0; i < templateDefinitions.PageTemplates.Length; i++)
        {
            // The layer is the page number minus the start page, for example page 13 with start 11
            // goes on layer 2; that layer must exist or the Items lookup throws, and nothing here
            // catches it.
            if (templateDefinitions.PageTemplates[i].PageNumber >= startPageInt && templateDefinitions.PageTemplates[i].PageNumber <= endPageInt)
            {
                // The first in-range page beyond the document's page count ends the whole loop, so
                // any in-range pages listed after it are skipped as well.
                if (templateDefinitions.PageTemplates[i].PageNumber > Convert.ToInt32(totalDocPages))
                {
                    break;
                }

                int layerpos = 0;
                layerpos = templateDefinitions.PageTemplates[i].PageNumber - startPageInt;

                if (templateDefinitions.PageTemplates[i].Zones != null && templateDefinitions.PageTemplates[i].Zones.Length > 0)
                {
                    for (int c = 0; c < templateDefinitions.PageTemplates[i].Zones.Length; c++)
                    {
                        // Restored zones get a red pen two wide and a transparent fill, matching
                        // zones newly drawn through AnnotationCreated, and a blank field name,
                        // since the stored zone keeps only the field id.
                        OCRTemplateZone ocrZone = new OCRTemplateZone();

                        ocrZone.Outline = new AnnotationPen(System.Drawing.Color.Red, 2);
                        ocrZone.Fill = new AnnotationBrush(System.Drawing.Color.Transparent);

                        ocrZone.FieldName = "";
                        ocrZone.FieldId = templateDefinitions.PageTemplates[i].Zones[c].FieldID.ToString();
                        ocrZone.ZoneType = templateDefinitions.PageTemplates[i].Zones[c].ZoneType;
                        ocrZone.Location = new PointF(templateDefinitions.PageTemplates[i].Zones[c].XPos, templateDefinitions.PageTemplates[i].Zones[c].YPos);
                        ocrZone.Size = new SizeF(templateDefinitions.PageTemplates[i].Zones[c].Width, templateDefinitions.PageTemplates[i].Zones[c].Height);
                        ocrZone.Orientation = templateDefinitions.PageTemplates[i].Zones[c].ReadInDir;

                        AnnotationUI newAnno = WebImageViewer1.Annotations.Factories.GetAnnotationFromData(ocrZone);
                        WebImageViewer1.Annotations.Layers[layerpos].Items.Add(newAnno);
                    }
                }
            }
        }

        return "";
    }

    /// <summary>
    /// Takes indexes like "3|5|" for one layer, drops the trailing separator and flags items 3 and
    /// 5 as deleted and hidden without removing them; GetAnnotations later removes the unsaved ones
    /// or sends the saved ones without data, and any failure returns false.
    /// </summary>
    [RemoteInvokable]
    public bool DeleteAnnotationCalledFromClient(string annsFlaggedForDelete, int currLayer)
    {
        try
        {
            // Remove(Length - 1) assumes a trailing '|'; an empty string throws
            // ArgumentOutOfRangeException here and the method returns false.
            annsFlaggedForDelete = annsFlaggedForDelete.Remove(annsFlaggedForDelete.Length - 1);
            foreach (string zindex in annsFlaggedForDelete.Split('|'))
            {
                int myzindex = Convert.ToInt32(zindex);
                AnnotationUI deleteThisOne = WebImageViewer1.Annotations.Layers[currLayer].Items[(myzindex)];

                DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface iAn = deleteThisOne.Data as DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface;
                //mark as deleted even on client side so in case of error on annotation save will allow us to re-flag this anno as deleted
                //and allow us to still have the option to re-update. if on save error, ocrzone anno will be deleted again since flagging method return codes not spec'ed
                iAn.Markedasdeleted = "true"; 
                //the client will revert this back to false, depending on the request to update, but it will still be set to true
                //and render the anno invisible, hence much easier to unflag.
                deleteThisOne.Visible = false; 
            }
            WebImageViewer1.UpdateAnnotations();
            return true;
        }
        catch (Exception e)
        {
            handleException(e);
            return false;
        }
    }
    
    /// <summary>
    /// Adds a "username - current time" caption below the chosen annotation and renames the pair
    /// "SubbedSig&lt;guid&gt;" and "SigSub&lt;guid&gt;" with the same GUID so the two stay linked;
    /// it returns false after handleException on any error.
    /// </summary>
    [RemoteInvokable]
    public bool AddAnnotationSubtitleCalledFromClient(int annoToSub, int currLayer, string username)
    {
        try
        {
            Guid newGuid = Guid.NewGuid();
            AnnotationUI anotherAnno = WebImageViewer1.Annotations.Layers[currLayer].Items[annoToSub];
            anotherAnno.Name = "SubbedSig" + newGuid.ToString();

            DORLERIA.FortisBlue.Annotations.AnnotationClasses.TextData txt = new DORLERIA.FortisBlue.Annotations.AnnotationClasses.TextData();
            txt.Text = username + " - " + System.DateTime.Now.ToString();
            // The caption starts at the target's bottom-left corner, Y plus height, so it sits
            // directly under the target.
            txt.Location = new PointF(anotherAnno.Location.X, anotherAnno.Location.Y + anotherAnno.Size.Height);

            // The font size is taken from the last item of the viewer's current layer, not from
            // the target annotation on currLayer.
            AnnotationUI refAnno = WebImageViewer1.Annotations.CurrentLayer.Items[WebImageViewer1.Annotations.CurrentLayer.Items.Count - 1];
            float parentHeight = refAnno.Size.Height;
            // Font size is height / 5 * 0.66, truncated, with a minimum of 6; for example height
            // 120 gives 15.84, so 15, while height 40 gives 5.28, so 5, raised to 6.
            int desiredFontSize = (int) (parentHeight / 5 * 0.66);
            desiredFontSize = desiredFontSize > 6 ? desiredFontSize : 6;
            
            txt.Font.Size = desiredFontSize;
            // The caption box is as wide as the target and five font sizes tall, for example 75
            // units for size 15.
            txt.Size = new SizeF(anotherAnno.Size.Width, desiredFontSize * 5);
            txt.Fill = new AnnotationBrush(System.Drawing.Color.Transparent);
            txt.Outline.Brush = new AnnotationBrush(System.Drawing.Color.Transparent);
            // Editing is disabled and fill and outline are transparent, so only the caption text
            // shows and the user cannot change it.
            txt.AllowEditing = false;
            txt.Name = "SigSub" + newGuid.ToString();

            WebImageViewer1.Annotations.Layers[currLayer].Items.Add(new TextAnnotation(txt));

            WebImageViewer1.UpdateAnnotations();
            return true;
        }
        catch (Exception exc)
        {
            handleException(exc);
            return false;
        }
    }
      
    // Needed to make annotations show up on startup
    [RemoteInvokable]
    public bool RebindAnnotations(int startPage, int endPage, string databaseId, string documentId, string authToken, string userName, string ipaddress, string productID, string showAnnotation)
    {
        // Fetches stored annotations for the page range and binds them with the user's
        // PageDocumentBy, which takes a second service call for the preferences; BindAnnotations
        // clears all layer items first, so unsaved client changes are replaced.
        try
        {

            UserClient.WCFService.DocumentServiceClient svc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");

            DORLERIA.FortisBlue.DataContracts.AnnotationsGetRequest request = new DORLERIA.FortisBlue.DataContracts.AnnotationsGetRequest();
            request = BuildAnnoRequestObj(startPage, endPage, databaseId, documentId, authToken, userName, ipaddress, productID);

            DORLERIA.FortisBlue.DataContracts.AnnotationsGetResponse res = svc.AnnotationsGet(request);

              BindAnnotations(res.PageAnnotations, getUserPreferences(userName, authToken, ipaddress, productID).PageDocumentBy, showAnnotation);

            WebImageViewer1.UpdateAnnotations();
            return true;
        }
        catch (Exception exc)
        {
            handleException(exc);
            return false;
        }
    }

    /// <summary>
    /// Sets each item's ZOrder to its position in the chosen layer, for example items [A, B, C] get
    /// 0, 1 and 2, so the stored order matches the drawing order; with no layers it returns true
    /// without changing anything.
    /// </summary>
    [RemoteInvokable]
    public bool ZOrderAnnotationCalledFromClient(string authToken, string userName, string databaseId, string documentId, int currLayer)
    {
        try
        {
            if (WebImageViewer1.Annotations.Layers.Count > 0)
            {
                int itemCount = WebImageViewer1.Annotations.Layers[currLayer].Items.Count;

                for (int i = 0; i < itemCount; i++)
                {
                    AnnotationUI a = WebImageViewer1.Annotations.Layers[currLayer].Items[i];

                    DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface iAn = a.Data as DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface;
                    // Data without the custom annotation interface leaves iAn null, and the
                    // resulting exception returns false after handleException.
                    iAn.ZOrder = i;
                }
            
                WebImageViewer1.UpdateAnnotations();
            }

            return true;
        }
        catch (Exception exc)
        {
            handleException(exc);
            return false;
        }
    }
   
    /// <summary>
    /// Saves document changes with a single update-all call: the request is either built from the
    /// credential arguments or deserialized from the client's JSON, then ids, rotations,
    /// enhancements and, when modifyDocumentBool is "true", the viewer's annotations are added; the
    /// response goes back as JSON.
    /// </summary>
    [RemoteInvokable]
    public string SaveChangesCalledFromClient(string authToken, string userName, string ipaddress, string productID, string databaseId, string documentId, int startPage, string showAnnotation, string queryID, string ftSearchText, string modifyDocumentBool, string updateRequest, string rotations, string enhancements)
    {
        DocumentUpdateResponse response = new DocumentUpdateResponse();

        try {
            DocumentServiceClient documentClient = null;
            DocumentUpdateAllRequest request = null;
            bool modifyDocument = modifyDocumentBool == "true";

            // With a JSON updateRequest, the user info comes from that JSON and the credential
            // arguments are not used.
            if (string.IsNullOrEmpty(updateRequest)) {
                request = new DocumentUpdateAllRequest();
                request.UserInfo = new UserInfo();

                request.UserInfo.AuthenticationToken = authToken;
                request.UserInfo.UserName = userName;
                request.UserInfo.IPAddress = ipaddress;
                request.UserInfo.ProductID = productID;
            }
            else {
                DataContractJsonSerializer updateRequestJSON = new DataContractJsonSerializer(typeof(DocumentUpdateAllRequest));
                MemoryStream updateRequestMemStream = new MemoryStream(Encoding.UTF8.GetBytes(updateRequest));
                request = (DocumentUpdateAllRequest)updateRequestJSON.ReadObject(updateRequestMemStream);
            }

            // The database and version ids always come from the arguments and replace any ids
            // inside the deserialized request.
            request.DatabaseID = new Guid(databaseId);
            request.VersionID = new Guid(documentId);

            // Rotations and enhancements are reset first, so only the arrays passed in this call
            // are sent, never values carried inside updateRequest.
            request.PageRotations = null;
            if (!string.IsNullOrEmpty(rotations)) {
                DataContractJsonSerializer rotationsJSON = new DataContractJsonSerializer(typeof(RotateDocumentBatchPagesItem[]));
                MemoryStream rotationsMemStream = new MemoryStream(Encoding.UTF8.GetBytes(rotations));
                request.PageRotations = (RotateDocumentBatchPagesItem[])rotationsJSON.ReadObject(rotationsMemStream);
            }

            request.PageEnhancements = null;
            if (!string.IsNullOrEmpty(enhancements)) {
                DataContractJsonSerializer enhancementsJSON = new DataContractJsonSerializer(typeof(EnhanceDocumentPagesItem[]));
                MemoryStream enhancementsMemStream = new MemoryStream(Encoding.UTF8.GetBytes(enhancements));
                request.PageEnhancements = (EnhanceDocumentPagesItem[])enhancementsJSON.ReadObject(enhancementsMemStream);
            }
            
            response.UserInfo = request.UserInfo;
            response.ResultInfo = new ResultInfo();
            // This success response is returned as is when there is neither an update request nor
            // an annotation change, so no service call is made.
            response.ResultInfo.ResultCode = "0";   //initialize to success

            ArrayList deletedAnnos = new ArrayList();

            PageAnnotations[] annotations = null;
            PageAnnotations[] redactions = null;

            if (modifyDocument) {
                // GetAnnotations also removes unsaved deleted annotations from the viewer, so this
                // step changes viewer state even if the later service call fails.
                GetAnnotations(startPage, out deletedAnnos, out annotations, out redactions);
                request.PageAnnotations = annotations;
                request.Redactions = redactions;
            }

            if (!string.IsNullOrEmpty(updateRequest) || modifyDocument) {
                documentClient = new DocumentServiceClient("BasicHttpBinding_IDocumentService");

                DocumentUpdateAllResponse zingResponse = documentClient.DocumentUpdateAll(request);
                // serializeObjectToJSONString uses the object's runtime type, so the full
                // update-all response is serialized even though the variable has the base response
                // type.
                DocumentUpdateResponse yingResponse = zingResponse;
                return serializeObjectToJSONString(yingResponse);
            }

            return serializeObjectToJSONString(response);
        }
        catch (Exception exc) {
            response.ResultInfo = handleException(exc);
            return serializeObjectToJSONString(response);
        }
    }

    /// <summary>
    /// Changes the document's type through the service using a JSON DocumentChangeTypeRequest and,
    /// when modifyDocumentBool is "true", attaches the viewer's annotations and redactions; an
    /// empty indexRequest leaves the request null, so the user-info step throws and the error JSON
    /// is returned.
    /// </summary>
    [RemoteInvokable]
    public string IndexCalledFromClient(int startPage, string modifyDocumentBool, string indexRequest)
    {
        DocumentUpdateResponse response = new DocumentUpdateResponse();

        try
        {
            DocumentServiceClient documentClient = null;
            DocumentChangeTypeRequest request = null;
            bool modifyDocument = modifyDocumentBool == "true";

            if (!string.IsNullOrEmpty(indexRequest))
            {
                DataContractJsonSerializer indexRequestJSON = new DataContractJsonSerializer(typeof(DocumentChangeTypeRequest));
                MemoryStream indexRequestMemStream = new MemoryStream(Encoding.UTF8.GetBytes(indexRequest));
                request = (DocumentChangeTypeRequest)indexRequestJSON.ReadObject(indexRequestMemStream);
            }

            response.ResultInfo = new ResultInfo();
            response.ResultInfo.ResultCode = "0"; //initialize to success
            response.UserInfo = request.UserInfo;

            ArrayList deletedAnnos = new ArrayList();

            PageAnnotations[] annotations = null;
            PageAnnotations[] redactions = null;

            if (modifyDocument)
            {
                GetAnnotations(startPage, out deletedAnnos, out annotations, out redactions);
                request.PageAnnotations = annotations;
                request.Redactions = redactions;
            }

            documentClient = new DocumentServiceClient("BasicHttpBinding_IDocumentService");

            DocumentChangeTypeResponse result = documentClient.DocumentChangeType(request);
            // Only a "0" result resets the viewer by opening an empty URL; either way the service
            // response is returned so the client can read its result code.
            if (result.ResultInfo.ResultCode == "0") //full save was successful, if we were full saving
            {
                WebImageViewer1.OpenUrl(""); //making sure the url gets reset
                return serializeObjectToJSONString(result);
            }
            else
            {
                return serializeObjectToJSONString(result); //the serialized string will still provide the hook to handle the exception in the ui
            }
        }
        catch (Exception exc)
        {
            response.ResultInfo = handleException(exc);
            return serializeObjectToJSONString(response);
        }
    }


    // Gets a thumbnail set of the document with id
    [RemoteInvokable]
    public string getThumbNailSet(int startPage, int endPage, string databaseId, string documentId, string authToken, string userName, string ipaddress, string productID, string showAnnotation, string queryID, string ftSearchText, string sharePointURL, string rebind)
    {
        // Returns "pageCount|documentPath/file1;file2;", for example "12|/docs/a/p1.png;p2.png;",
        // or "" when the rendition folder or file list is missing, or an error code string such as
        // "501" after an exception, so the caller tells the three apart by their content.
        try
        {
            UserClient.WCFService.DocumentServiceClient docSvc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");

            DORLERIA.FortisBlue.DataContracts.RenderPagesRespond req = new DORLERIA.FortisBlue.DataContracts.RenderPagesRespond();
            DORLERIA.FortisBlue.DataContracts.RenditionInfo docRenditions = new DORLERIA.FortisBlue.DataContracts.RenditionInfo();

            if (sharePointURL == null || sharePointURL == "")
            {
                req = docSvc.RenderPages(BuildRenderRequestObj(startPage, endPage, databaseId, documentId, authToken, userName, ipaddress, productID, queryID, "", ftSearchText, false));
            }
            else
            {
                req = docSvc.SharepointRenderPages(BuildRenderSPRequestObj(startPage, endPage, databaseId, documentId, authToken, userName, ipaddress, productID, queryID, "", ftSearchText, sharePointURL));
            
            }

            // Success is judged by the exact text "Success" in ResultMessage, not by the result
            // code, and any other message is raised as SelbeLixWcfException.
            if (req.ResultInfo.ResultMessage != "Success")
            {
                throw new SelbeLixWcfException(req.ResultInfo.ResultMessage, new Exception(req.ResultInfo.ResultDetail), req.ResultInfo.ResultCode);
            }

            docRenditions = req.DocumentResults.Documents[0].RenderedImages;

            // The cache setting and DocumentPath are joined without a separator, so one of them
            // must supply it for the folder to be found.
            if (!System.IO.Directory.Exists(ConfigurationManager.AppSettings["RenditionCachePath"] + docRenditions.DocumentPath))
            {
                return "";
            }
            else
            {
                if (docRenditions.Files == null || docRenditions.Files.Length < 1)
                {
                    return "";
                }
                else
                {
                    string renderPath = req.DocumentResults.Documents[0].PageCount.ToString() + "|";
                    renderPath = renderPath + docRenditions.DocumentPath + "/";
                    for (int i = 0; i < docRenditions.Files.Length; i++)
                    {
                        renderPath = renderPath + docRenditions.Files[i] + ";";
                    }

                    // SharePoint-backed requests return the path right away, leaving the
                    // annotation layers as they are and loading no annotations.
                    if (sharePointURL != "" && sharePointURL != null)
                    {
                        return renderPath;
                    }

                    // Show annotations by default
                    if (showAnnotation == "")
                        showAnnotation = "true";

                    // The layers are cleared and rebuilt with one empty layer per rendered file,
                    // so layer indexes line up with the file list.
                    WebImageViewer1.Annotations.Layers.Clear();

                    if (WebImageViewer1.Annotations.Layers.Count < docRenditions.Files.Length)
                    {
                        while (WebImageViewer1.Annotations.Layers.Count < docRenditions.Files.Length)
                            WebImageViewer1.Annotations.Layers.Add(new LayerAnnotation());
                    }

                    WebImageViewer1.UpdateAnnotations();

                    // Annotations are fetched and bound only when rebind is exactly "false"; any
                    // other value leaves the new layers empty.
                    if (rebind == "false")
                    {
                        DORLERIA.FortisBlue.DataContracts.AnnotationsGetRequest request = new DORLERIA.FortisBlue.DataContracts.AnnotationsGetRequest();
                        request = BuildAnnoRequestObj(startPage, endPage, databaseId, documentId, authToken, userName, ipaddress, productID);
                        DORLERIA.FortisBlue.DataContracts.AnnotationsGetResponse response = docSvc.AnnotationsGet(request);

                        BindAnnotations(response.PageAnnotations, getUserPreferences(userName, authToken, ipaddress, productID).PageDocumentBy, showAnnotation);
                    }

                    return renderPath;
                }
            }
        }
        catch (Exception exc)
        {
            handleException(exc);

            // Custom exceptions return their own error code; all other exceptions return "501".
            if (exc is SelbeLixBaseException)
            {
                return (exc as SelbeLixBaseException).ErrorCode;
            }
            else
            {
                return "501";
            }
        }
    }

    #endregion Atalasoft WebMethods 

    #endregion WebMethods 

    #region Utility Methods (30) 

    #region Web Form Designer generated code

    /// <summary>
    /// Overridden with an empty body, so the base Page.FrameworkInitialize is not called for this
    /// page.
    /// </summary>
    protected override void FrameworkInitialize()
    {
    }

    #endregion

    #region Private Methods (22) 

    /// <summary>
    /// Runs a command with empty credentials and ids and discards the ResultInfo.
    /// </summary>
    private void ApplyCommand(Atalasoft.Imaging.ImageProcessing.ImageCommand command, int currentPage)
    {
        ApplyCommand(command, currentPage, "", "", "", "", "", "");
    }

    /// <summary>
    /// Applies an image command by its runtime type name, saves the changed image through
    /// SaveChanges and returns a ResultInfo that starts as success; exceptions, including an
    /// out-of-range layer index or an empty or bad GUID, become handleException's ResultInfo.
    /// </summary>
    private ResultInfo ApplyCommand(Atalasoft.Imaging.ImageProcessing.ImageCommand command, int currentPage, string authToken, string userName, string ipaddress, string productID, string databaseId, string versionId)
    {
        ResultInfo result = new ResultInfo();
        result.ResultCode = "0";
        result.ResultMessage = "Success";
        result.ResultDetail = "Success";

        try
        {
            AnnotationUI anno;
            LayerAnnotation la = null;
            
            if (WebImageViewer1.Annotations.Layers.Count > 0)
            {
                // currentPage is used as a layer index here, and an index with no layer throws,
                // which the catch turns into an error result.
                la = WebImageViewer1.Annotations.Layers[currentPage];
            }

            string commandType;

            if (command != null)
            {
                // Dispatch uses the exact type name, so ClearCacheRotateCommand, although it
                // derives from RotateCommand, takes its own branch instead of the rotation branch.
                commandType = command.GetType().Name;

                // Annotations are moved before the image is rotated, so Image.Height and Width
                // below are still the sizes before rotation that the formulas need.
                if (commandType == "RotateCommand")
                {
                    //update anno pointers based on rotate
                    if (la != null)
                    {
                        foreach (AnnotationUI a in la.Items)
                        {
                            if ((int)((Atalasoft.Imaging.ImageProcessing.Transforms.RotateCommand)command).Angle == 90)
                            {
                                // A +90 turn maps the top-left corner to (H - (y + h), x) and
                                // swaps width and height; for example with image height 1000, an
                                // annotation at (100, 200) sized 50x30 moves to (770, 100) sized
                                // 30x50.
                                float top = WebImageViewer1.Image.Height - (a.Location.Y + a.Size.Height);
                                float left = a.Location.X;

                                a.Size = new SizeF(a.Size.Height, a.Size.Width);
                                a.Location = new PointF(top, left);

                                //update to referenced image path to point to the rotated version
                                if (a.GetType().Name == "ReferencedImageAnnotation")
                                {
                                    ReferencedImageAnnotation ai = (ReferencedImageAnnotation)a;
                                    string refFN = ai.FileName;
                                    string refExt = System.IO.Path.GetExtension(refFN);
                                    string refFile = System.IO.Path.GetFileNameWithoutExtension(refFN);
                                    // Referenced image names are 36 characters, optionally
                                    // followed by an angle suffix; a bare name counts as angle 0,
                                    // and +90 steps through 0, 90, 180, 270 and back to 0, so
                                    // "<name>90.png" becomes "<name>180.png".
                                    if (refFile.Length == 36)
                                        refFile = refFile + "0";
                                    int refSuffix = int.Parse(refFile.Substring(36));
                                    int newRefSuffix = refSuffix == 270 ? 0 : refSuffix + 90;
                                    string refName = refFile.Substring(0, 36);

                                    // The new name is joined to the directory with a backslash, so
                                    // the rotated copy must already exist beside the original
                                    // under that angle suffix.
                                    ai.FileName = System.IO.Path.GetDirectoryName(refFN) + @"\" + refName + newRefSuffix + refExt;
                                }

                            }
                            else if ((int)((Atalasoft.Imaging.ImageProcessing.Transforms.RotateCommand)command).Angle == -90)
                            {
                                float top = a.Location.Y;
                                // A -90 turn maps the corner to (y, W - (x + w)); for example with
                                // image width 800, an annotation at (100, 200) sized 50x30 moves
                                // to (200, 650) sized 30x50.
                                float left = WebImageViewer1.Image.Width - (a.Location.X + a.Size.Width);
                                a.Size = new SizeF(a.Size.Height, a.Size.Width);
                                a.Location = new PointF(top, left);

                                //update to referenced image path to point to the rotated version
                                if (a.GetType().Name == "ReferencedImageAnnotation")
                                {
                                    ReferencedImageAnnotation ai = (ReferencedImageAnnotation)a;
                                    string refFN = ai.FileName;
                                    string refExt = System.IO.Path.GetExtension(refFN);
                                    string refFile = System.IO.Path.GetFileNameWithoutExtension(refFN);
                                    if (refFile.Length == 36)
                                        refFile = refFile + "0";
                                    int refSuffix = int.Parse(refFile.Substring(36));
                                    // Counter-clockwise steps go 0 to 270, then 270 to 180 and so
                                    // on down to 0.
                                    int newRefSuffix = refSuffix == 0 ? 270 : refSuffix - 90;
                                    string refName = refFile.Substring(0, 36);

                                    ai.FileName = System.IO.Path.GetDirectoryName(refFN) + @"\" + refName + newRefSuffix + refExt;

                                }
                            }
                        }
                        WebImageViewer1.UpdateAnnotations();
                    }

                    // A fresh RotateCommand with the same angle is applied straight to the viewer
                    // image, and the result is written back to the page file by SaveChanges.
                    Atalasoft.Imaging.ImageProcessing.Transforms.RotateCommand rc = new Atalasoft.Imaging.ImageProcessing.Transforms.RotateCommand((int)((Atalasoft.Imaging.ImageProcessing.Transforms.RotateCommand)command).Angle);
                    AtalaImage img = rc.Apply(WebImageViewer1.Image).Image;
                    SaveChanges(img);
                }
                else if (commandType == "ClearCacheRotateCommand") // Special Rotate command that re-renders the pages (used to force back the original)
                {
                    DORLERIA.FortisBlue.DataContracts.UserPreferences prefs = getUserPreferences(userName, authToken, ipaddress, productID);
                    // The cache-clearing command does not rotate anything; it re-renders the first
                    // PageDocumentBy pages with forceRotationUpdate set, taking query and search
                    // values from the current request.
                    RenderPages(1, prefs.PageDocumentBy, prefs, databaseId, versionId, authToken, userName, ipaddress, productID, "true", Request.QueryString["queryID"], Request.QueryString["ftSearchText"], Request.QueryString["sharePointURL"], true);
                }
                else if (commandType == "DocumentDespeckleCommand" || commandType == "AutoDeskewCommand")
                {
                    command.ApplyToAnyPixelFormat = true;

                    // Despeckle and deskew first ask the service for the document's source files
                    // so the original pixel format of the selected page can be checked before
                    // anything changes.
                    UserClient.WCFService.DocumentServiceClient documentClient = null;
                    documentClient = new DocumentServiceClient("BasicHttpBinding_IDocumentService");
                    DocumentGetPropertiesRequest request = new DocumentGetPropertiesRequest();
                    request.UserInfo = new UserInfo
                    {
                        UserName = userName,
                        AuthenticationToken = authToken,
                        ProductID = productID,
                        IPAddress = ipaddress,
                    };
                    request.DatabaseID = new Guid(databaseId);
                    request.DocumentID = new Guid(versionId);

                    DocumentGetPropertiesRespond response = new DocumentGetPropertiesRespond();

                    response = documentClient.DocumentGetProperties(request);
                    documentClient.Close();

                    // A service failure returns the service's own ResultInfo without applying the
                    // command.
                    if (response.ResultInfo.ResultCode != "0")
                    {
                        result = response.ResultInfo;
                    }
                    else
                    {
                        int selectedPageNum = WebThumbnailViewer1.SelectedIndex;
                        int pageNumPerLarge = 0;
                        int fileIndex;

                        // Page counts are added up until the selected thumbnail index falls inside
                        // a file; for example files with 3, 5 and 4 pages and index 6 give totals
                        // 3 then 8, so fileIndex is 1, and an index past all pages leaves
                        // fileIndex out of range, which ends in the catch.
                        for (fileIndex = 0; fileIndex < response.DocumentResults.Documents[0].FileInfo.Length; fileIndex++)
                        {
                            pageNumPerLarge += response.DocumentResults.Documents[0].FileInfo[fileIndex].PageCount;

                            if (selectedPageNum < pageNumPerLarge)
                            {
                                break;
                            }
                        }

                        // The source file is opened only to read its pixel format and is disposed
                        // right after the check.
                        using (var imgex = new AtalaImage(response.DocumentResults.Documents[0].FileInfo[fileIndex].Path))
                        {
                            if (!command.IsPixelFormatSupported(imgex.PixelFormat))
                            {
                                // An unsupported format returns "501" with a localized message
                                // naming the format from ConvertPixelFormatToString, and the image
                                // is left unchanged.
                                result.ResultCode = "501";

                                if (commandType == "DocumentDespeckleCommand")
                                    result.ResultMessage = String.Format(rsMgr.GetText("WebImageViewerDespeckleInvalidFormatLocText"), ConvertPixelFormatToString(imgex.PixelFormat));
                                else
                                    result.ResultMessage = String.Format(rsMgr.GetText("WebImageViewerDeskewInvalidFormatLocText"), ConvertPixelFormatToString(imgex.PixelFormat));
                                
                                result.ResultDetail = result.ResultMessage;
                                return result;
                            }
                        }

                        WebImageViewer1.ApplyCommand(command);

                        // Save the change
                        SaveChanges(WebImageViewer1.Image);
                    }
                }
                else if (commandType == "DocumentMedianCommand" || commandType == "FlipCommand" || commandType == "CropCommand")
                {
                    // Median, flip and crop are applied to the viewer image and saved without any
                    // format check; other command names and a null command fall through and return
                    // the initial success result.
                    command.ApplyToAnyPixelFormat = true;
                    WebImageViewer1.ApplyCommand(command);
                    SaveChanges(WebImageViewer1.Image);
                }

            }

            return result;
        }
        catch (Exception e)
        {
            result = handleException(e);
            return result;
        }
    }

    /// <summary>
    /// Gives a readable pixel-format name for error messages; any format not listed returns
    /// "Unknown".
    /// </summary>
    private string ConvertPixelFormatToString(Atalasoft.Imaging.PixelFormat pf)
    {

        switch(pf)
        {

            case PixelFormat.Pixel16bppGrayscale:
                return "16 bit Grayscale";
            case PixelFormat.Pixel16bppGrayscaleAlpha:
                return "16 bit Grayscale with alpha";
            case PixelFormat.Pixel1bppIndexed:
                return "Monochrome";
            case PixelFormat.Pixel24bppBgr: 
                return "24 bit RGB";
            case PixelFormat.Pixel32bppBgr:
                return "32 bit RGB";
            case PixelFormat.Pixel32bppBgra:
                return "32 bit RGBA";
            case PixelFormat.Pixel32bppCmyk:
                return "32 bit CMYK";
            case PixelFormat.Pixel48bppBgr:
                return "48 bit RGB";
            case PixelFormat.Pixel4bppIndexed:
                return "4 bit Indexed";
            case PixelFormat.Pixel64bppBgra:
                return "64 bit RGBA";
            case PixelFormat.Pixel8bppGrayscale:
                return "8 bit Grayscale";
            case PixelFormat.Pixel8bppIndexed:
                return "8 bit Indexed";
            default:
                return "Unknown";

        }

    }

    /// <summary>
    /// Replaces every layer's items with the given stored annotations: each page maps to layer
    /// (page - 1) % pageRange, or page - 1 when pageRange is 0, for example page 23 with pageRange
    /// 10 goes to layer 2; items go in by ZOrder after collisions are resolved.
    /// </summary>
    private void BindAnnotations(DORLERIA.FortisBlue.DataContracts.PageAnnotations[] pa, int pageRange, string showAnnotation)
    {
        ClearAnnotations();
        bool loadAll = false;
        if (pageRange == 0)
        {
            loadAll = true;
        }

        foreach (DORLERIA.FortisBlue.DataContracts.PageAnnotations page in pa)
        {
            int newPage;
            if (loadAll)
            {
                newPage = page.Page - 1;
            }
            else
            {
                // The modulo assumes the returned pages start on a pageRange boundary, such as
                // 21-30 for pageRange 10, so that the first page lands on layer 0.
                newPage = ((page.Page) - 1) % pageRange;
            }
            int sameLayerZIndex = 0;
            // Keys are ZOrders, which must be unique within a page; the dictionary also provides
            // the sort order used below.
            Dictionary<int, AnnotationData> annosSortedPerLayer = new Dictionary<int, AnnotationData>();
            
            foreach (DORLERIA.FortisBlue.DataContracts.Annotation annotation in page.Annotations)
            {
                AnnotationDeserializationData result;
                AnnotationData anno;
                string correctedData;

                // Deserialization may return null data, in which case the corrected serialized
                // text is logged as a warning and the annotation is skipped.
                result = AnnotationInformation.GetAnnotationData(annotation.Data);
                anno = result.Data;
                correctedData = result.CorrectedSerializedString;
                
                if (anno != null)
                {
                    DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface newIAN = anno as DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface;
                    if (newIAN != null)
                    {
                        // The stored id and timestamp are copied onto the data so GetAnnotations
                        // can later send them back and the service can match the annotation.
                        newIAN.AnnotationId = annotation.ID.ToString();
                        newIAN.Timestamp = TimestampToString(annotation.Timestamp);

                        // If the Z order of a previous annotation in this sequence is the same as
                        // this one, move the Z order of this one up to the next available Z order
                        if (annosSortedPerLayer.ContainsKey(newIAN.ZOrder))
                        {
                            // only update the new one if there isn't something already in its desired position.
                            // if there is something, search for an open spot to move the new one into
                            if (!annosSortedPerLayer.ContainsKey(sameLayerZIndex))
                            {
                                // A ZOrder already taken moves to this annotation's position in
                                // the list if that slot is free, otherwise to the lowest free
                                // number; for example stored ZOrders [1, 1] give the first key 1,
                                // then for the second, slot 1 is taken, so the scan from 0 picks 0
                                // and it is drawn first.
                                newIAN.ZOrder = sameLayerZIndex;
                            } else
                            {
                                int k = 0;
                                while (annosSortedPerLayer.ContainsKey(k)) k++;
                                newIAN.ZOrder = k;
                            }
                        }

                        if (!newIAN.Visible)
                        {
                            // Every bound annotation starts visible whatever its stored flag, and
                            // only showAnnotation "false" hides it again below.
                            newIAN.Visible = true;
                        }
                    }

                    if (showAnnotation == "false")
                    {
                        anno.Visible = false;
                    }

                    annosSortedPerLayer.Add(newIAN.ZOrder, anno);
                }
                else
                {
                    AtalaLogger.LogWarning("Can't deserialize annotation. AnnotationData:" + correctedData);
                }

                // The position counter also advances for annotations that failed to deserialize,
                // so the fallback slots follow the original list order.
                sameLayerZIndex++;
            } // end 'for all annotations in a page'

            // now that we have all annotations on the layer, add them to the actual layer in the sorted order
            List<int> sortedKeys = new List<int>(annosSortedPerLayer.Keys);
            sortedKeys.Sort();
            foreach (int i in sortedKeys)
            {
                // The target layer must already exist, as created by RenderPages or
                // getThumbNailSet, or indexing Layers throws.
                WebImageViewer1.Annotations.Layers[newPage].Items.Add(WebImageViewer1.Annotations.Factories.GetAnnotationFromData(annosSortedPerLayer[i]));
            }
        } // end 'for all pages'
    }

    /// <summary>
    /// Empties every layer but keeps the layers themselves, so page-to-layer positions survive for
    /// the next bind.
    /// </summary>
    private void ClearAnnotations()
    {
        foreach (LayerAnnotation l in WebImageViewer1.Annotations.Layers)
        {
            l.Items.Clear();
        }

        WebImageViewer1.UpdateAnnotations();
    }

    /// <summary>
    /// Compares the full type name of each layer object, not of its items, and empties the whole
    /// layer on a match.
    /// </summary>
    private void ClearAnnotationsByType(string type)
    {
        foreach (LayerAnnotation l in WebImageViewer1.Annotations.Layers)
        {
            if (l.GetType().ToString() == type)
            {
                l.Items.Clear();
            }
        }

        WebImageViewer1.UpdateAnnotations();
    }

    /// <summary>
    /// Builds the annotation fetch request for a page range; databaseId and documentId must be GUID
    /// strings or new Guid throws.
    /// </summary>
    private DORLERIA.FortisBlue.DataContracts.AnnotationsGetRequest BuildAnnoRequestObj(int iStartPage, int iEndPage, string databaseId, string documentId, string authToken, string userName, string ipaddress, string productID)
    {
        DORLERIA.FortisBlue.DataContracts.UserInfo userInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
        userInfo.UserName = userName;
        userInfo.AuthenticationToken = authToken;
        userInfo.IPAddress = ipaddress;
        userInfo.ProductID = productID;

        DORLERIA.FortisBlue.DataContracts.AnnotationsGetRequest request = new DORLERIA.FortisBlue.DataContracts.AnnotationsGetRequest();
        request.UserInfo = userInfo;
        request.DatabaseId = new Guid(databaseId);
        request.DocumentId = new Guid(documentId);
        request.StartPage = iStartPage;
        request.EndPage = iEndPage;

        return request;
    }

    /// <summary>
    /// Builds the render request; QueryID stays the empty GUID unless a query id is given, and
    /// HHPath receives searchTextPath, which every caller here passes as "".
    /// </summary>
    private DORLERIA.FortisBlue.DataContracts.RenderPagesRequest BuildRenderRequestObj(int iStartPage, int iEndPage, string databaseId, string documentId, string authToken, string userName, string ipaddress, string productID, string queryID, string searchTextPath, string ftSearchText, bool forceRotationUpdate)
    {
        DORLERIA.FortisBlue.DataContracts.UserInfo userInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
        userInfo.UserName = userName;
        userInfo.AuthenticationToken = authToken;
        userInfo.IPAddress = ipaddress;
        userInfo.ProductID = productID;

        DORLERIA.FortisBlue.DataContracts.RenderPagesRequest request = new RenderPagesRequest();
        request.UserInfo = userInfo;
        request.DatabaseId = new Guid(databaseId);
        request.DocumentId = new Guid(documentId);
        request.StartPage = iStartPage;
        request.EndPage = iEndPage;
        request.QueryID = Guid.Empty;
        request.ForceRotationUpdate = forceRotationUpdate;

        if (queryID != "" && queryID != null)
            request.QueryID = new Guid(queryID);

        request.FTSearchText = ftSearchText;
        request.HHPath = searchTextPath;

        return request;
    }

    /// <summary>
    /// SharePoint variant of the render request: it carries the file URL and has no rotation-update
    /// flag.
    /// </summary>
    private DORLERIA.FortisBlue.DataContracts.SharepointRenderPagesRequest BuildRenderSPRequestObj(int iStartPage, int iEndPage, string databaseId, string documentId, string authToken, string userName, string ipaddress, string productID, string queryID, string searchTextPath, string ftSearchText, string sharePointURL)
    {
        DORLERIA.FortisBlue.DataContracts.UserInfo userInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
        userInfo.UserName = userName;
        userInfo.AuthenticationToken = authToken;
        userInfo.IPAddress = ipaddress;
        userInfo.ProductID = productID;

        DORLERIA.FortisBlue.DataContracts.SharepointRenderPagesRequest request = new SharepointRenderPagesRequest();
        request.UserInfo = userInfo;
        request.DatabaseId = new Guid(databaseId);
        request.DocumentId = new Guid(documentId);
        request.StartPage = iStartPage;
        request.EndPage = iEndPage;
        request.QueryID = Guid.Empty;
        request.FileUrl = sharePointURL;

        if (queryID != "" && queryID != null)
            request.QueryID = new Guid(queryID);

        request.FTSearchText = ftSearchText;
        request.HHPath = searchTextPath;

        return request;
    }
    
    /// <summary>
    /// Fetches the user's preferences, which supply PageDocumentBy, the initial zoom and the
    /// thumbnail size; a non-zero result code throws SelbeLixWcfException, which handleException
    /// reports without logging it again.
    /// </summary>
    private DORLERIA.FortisBlue.DataContracts.UserPreferences getUserPreferences(string userName, string authToken, string ipaddress, string productID)
    {
        UserClient.WCFService.DocumentServiceClient documentClient = new DocumentServiceClient("BasicHttpBinding_IDocumentService");
        DORLERIA.FortisBlue.DataContracts.UserInfo userInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
        userInfo.UserName = userName;
        userInfo.AuthenticationToken = authToken;
        userInfo.IPAddress = ipaddress;
        userInfo.ProductID = productID;

        UserPreferencesGetRequest request = new UserPreferencesGetRequest();
        request.UserInfo = userInfo;

        UserPreferencesGetRespond response = documentClient.UserPreferencesGet(request);
        if (response.ResultInfo.ResultCode != "0")
        {
            throw new SelbeLixWcfException(response.ResultInfo.ResultMessage, new Exception(response.ResultInfo.ResultDetail), response.ResultInfo.ResultCode);
        }

        return response.UserPreferences;

    }

    /// <summary>
    /// Counts items that are saved as ordinary annotations, leaving out redactions and both OCR
    /// zone types; it sizes the per-page arrays in GetAnnotations.
    /// </summary>
    private int getNonRedactionCountByLayer(LayerAnnotation layer)
    {
        int count = 0;
        AnnotationUI anno;
        for (int j = 0; j < layer.Items.Count; j++)
        {
            anno = layer.Items[j];
            if (anno.Data.GetType() != typeof(Redaction) && anno.Data.GetType() != typeof(OCRTemplateZone) && anno.Data.GetType() != typeof(OCRZone))
                count++;
        }
        return count;
    }

    /// <summary>
    /// Counts redactions only; OCR zones fall into neither this count nor the annotation count, so
    /// they are never saved.
    /// </summary>
    private int getRedactionCountByLayer(LayerAnnotation layer)
    {
        int count = 0;
        AnnotationUI anno;
        for (int j = 0; j < layer.Items.Count; j++)
        {
            anno = layer.Items[j];
            if (anno.Data.GetType() == typeof(Redaction))
                count++;
        }
        return count;
    }

    // Collects the annotations and redactions of all layers for saving, removing unsaved deleted ones first
    private void GetAnnotations(int startPage, out ArrayList deletedItems, out DORLERIA.FortisBlue.DataContracts.PageAnnotations[] annotations, out DORLERIA.FortisBlue.DataContracts.PageAnnotations[] redactions)
    {
        // Works in two passes: the first removes unsaved deleted items, renames new signatures and
        // counts the pages that have annotations or redactions to size the arrays; the second
        // serializes every kept item into per-page entries.
        int annotationPageCount = 0;
        int redactionPageCount = 0;
        deletedItems = new ArrayList();

        for (int i = 0; i < WebImageViewer1.Annotations.Layers.Count; i++)
        {
            foreach (AnnotationUI anno in WebImageViewer1.Annotations.Layers[i].Items)
            {
                DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface iAn = anno.Data as DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface;
                // Items flagged deleted that were never saved, having an empty AnnotationId, have
                // nothing to delete on the server, so they are simply removed from the viewer.
                if (iAn.Markedasdeleted == "true" && iAn.AnnotationId.Length <= 0)
                {
                    deletedItems.Add(anno);
                }

                // Renaming marks a newly placed signature as a regular signature once it is
                // included in a save.
                if (anno.Name == "NewSigAnno")
                {
                    anno.Name = "SigAnno";
                }
            }

            // Items are removed after the foreach finishes, because removing them during
            // enumeration would change the collection being iterated.
            for (int j = 0; j < deletedItems.Count; j++)
            {
                ((AnnotationUI)deletedItems[j]).Remove();
            }
            deletedItems.Clear();

            foreach (AnnotationUI anno in WebImageViewer1.Annotations.Layers[i].Items)
            {
                // One match is enough to count the layer as a page with annotations, so the loop
                // breaks on the first match.
                if (anno.Data.GetType() != typeof(Redaction) && anno.Data.GetType() != typeof(OCRTemplateZone) && anno.Data.GetType() != typeof(OCRZone))
                {
                    annotationPageCount++;
                    break;
                }
            }

            foreach (AnnotationUI anno in WebImageViewer1.Annotations.Layers[i].Items)
            {
                if (anno.Data.GetType() == typeof(Redaction))
                {
                    redactionPageCount++;
                    break;
                }
            }
        }

        annotations = new DORLERIA.FortisBlue.DataContracts.PageAnnotations[annotationPageCount];
        redactions = new DORLERIA.FortisBlue.DataContracts.PageAnnotations[redactionPageCount];

        // Redactions
        int pageOffset = 0;
        int redactionIndex = 0;
        // Layer offsets start at 1 when startPage is 0 or less and at 0 otherwise, so layer 0 maps
        // to page 1 for a whole-document view and to startPage otherwise, for example layer 3 with
        // startPage 11 is page 14.
        if (startPage <= 0)
        {
            pageOffset = 1;
        }

        foreach (LayerAnnotation layer in WebImageViewer1.Annotations.Layers)
        {
            int itemIndex = 0;
            int redactionCount = getRedactionCountByLayer(layer);
            if (layer.Items.Count > 0 && redactionCount > 0)
            {
                DORLERIA.FortisBlue.DataContracts.PageAnnotations pageRedactions = new DORLERIA.FortisBlue.DataContracts.PageAnnotations();
                pageRedactions.Page = startPage + pageOffset;
                pageRedactions.Annotations = new DORLERIA.FortisBlue.DataContracts.Annotation[redactionCount];
                // Each item is serialized in XMP form into its own memory stream, and the bytes
                // become the stored annotation data.
                Atalasoft.Annotate.Formatters.XmpFormatter formatter = new Atalasoft.Annotate.Formatters.XmpFormatter();

                foreach (AnnotationUI anno in layer.Items)
                {
                    if (anno.Data.GetType() == typeof(Redaction))
                    {
                        MemoryStream annoStream = new MemoryStream();
                        formatter.Serialize(annoStream, anno);
                        DORLERIA.FortisBlue.DataContracts.Annotation savedAnno = new DORLERIA.FortisBlue.DataContracts.Annotation();
                        savedAnno.Data = annoStream.ToArray();

                        DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface iAn = anno.Data as DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface;
                        // An empty id is sent as the empty GUID, which marks a redaction that was
                        // never saved.
                        if (iAn.AnnotationId.Length > 0)
                            savedAnno.ID = new Guid(iAn.AnnotationId);
                        else
                            savedAnno.ID = Guid.Empty;

                        // Timestamps are sent back only when one was stored when binding; they are
                        // rebuilt from the "n|n|n" text by StringToTimestamp.
                        if (iAn.Timestamp.Length > 0)
                            savedAnno.Timestamp = StringToTimestamp(iAn.Timestamp);

                        deletedItems.Add(anno);
                        pageRedactions.Annotations[itemIndex] = savedAnno;
                        itemIndex++;
                    }
                }

                redactions[redactionIndex] = pageRedactions;
                redactionIndex++;
            }

            // The offset advances for every layer, including those without redactions, so page
            // numbers stay tied to layer positions.
            pageOffset++;
        }

        // Annotations
        int annoPageOffset = 0;
        int annotationIndex = 0;
        if (startPage <= 0)
        {
            annoPageOffset = 1;
        }

        foreach (LayerAnnotation layer in WebImageViewer1.Annotations.Layers)
        {
            int itemIndex = 0;
            int annotationCount = getNonRedactionCountByLayer(layer);
            if (layer.Items.Count > 0 && annotationCount > 0)
            {
                DORLERIA.FortisBlue.DataContracts.PageAnnotations pageAnnotations = new DORLERIA.FortisBlue.DataContracts.PageAnnotations();
                pageAnnotations.Page = startPage + annoPageOffset;
                // The array length equals annotationCount, so itemIndex below never runs past its
                // end.
                pageAnnotations.Annotations = new DORLERIA.FortisBlue.DataContracts.Annotation[getNonRedactionCountByLayer(layer)];
                Atalasoft.Annotate.Formatters.XmpFormatter formatter = new Atalasoft.Annotate.Formatters.XmpFormatter();

                foreach (AnnotationUI anno in layer.Items)
                {
                    if (anno.Data.GetType() != typeof(Redaction) && anno.Data.GetType() != typeof(OCRTemplateZone) && anno.Data.GetType() != typeof(OCRZone))
                    {
                        MemoryStream annoStream = new MemoryStream();
                        formatter.Serialize(annoStream, anno);
                        DORLERIA.FortisBlue.DataContracts.Annotation savedAnno = new DORLERIA.FortisBlue.DataContracts.Annotation();
                        savedAnno.Data = annoStream.ToArray();

                        DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface iAn = anno.Data as DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface;
                        if (iAn.AnnotationId.Length > 0)
                            savedAnno.ID = new Guid(iAn.AnnotationId);
                        else
                            savedAnno.ID = Guid.Empty;

                        if (iAn.Timestamp.Length > 0)
                            savedAnno.Timestamp = StringToTimestamp(iAn.Timestamp);

                        // saved annotations flagged as deleted are sent without data
                        if (iAn.Markedasdeleted == "true" && iAn.AnnotationId.Length > 0)
                        {
                            savedAnno.Data = null;
                            deletedItems.Add(anno);
                        }

                        // A saved annotation flagged deleted is still sent, with only its id and
                        // timestamp, while every other annotation is sent with its full serialized
                        // data.
                        pageAnnotations.Annotations[itemIndex] = savedAnno;
                        itemIndex++;
                    }
                }

                annotations[annotationIndex] = pageAnnotations;
                annotationIndex++;
            }

            annoPageOffset++;
        }
    }

    /// <summary>
    /// For allowing clients to get image commands. Not all are implemented here.
    /// Use this way over string typing for better coding by all team members.
    /// </summary>
    private Atalasoft.Imaging.ImageProcessing.ImageCommand GetCommand(string commandName)
    {
        // Names not listed in the switch return null, which ApplyCommand treats as no operation
        // and which makes Remote_ProcessRegion fail on its cast.
        Atalasoft.Imaging.ImageProcessing.ImageCommand command = null;

        switch (commandName)
        {
            #region Document Commands
            case "Deskew":
                command = new Atalasoft.Imaging.ImageProcessing.Document.AutoDeskewCommand();
                break;
            case "Despeckle":
                command = new Atalasoft.Imaging.ImageProcessing.Document.DocumentDespeckleCommand();
                break;
            case "RemoveNoise":
                command = new Atalasoft.Imaging.ImageProcessing.Document.DocumentMedianCommand();
                break;
            #endregion
            #region Transform Commands
            // "+90" and "-90" create the angles that ApplyCommand checks exactly when it moves
            // annotations and renames referenced images.
            case "+90":
                command = new Atalasoft.Imaging.ImageProcessing.Transforms.RotateCommand(90);
                break;
            case "-90":
                command = new Atalasoft.Imaging.ImageProcessing.Transforms.RotateCommand(-90);
                break;
            // Special Rotate command. Client-side will know to remove annotations again.
            // We did this instead of + or - 360 for optimization purposes so it would just return already rendered image. + or - 270 would get the same result for rendering but requires more calculation and processing.
            case "clearcache": 
                command = new ClearCacheRotateCommand();
                break;
            case "FlipHorizontal":
                command = new Atalasoft.Imaging.ImageProcessing.Transforms.FlipCommand(Atalasoft.Imaging.FlipDirection.Horizontal);
                break;
            case "FlipVertical":
                command = new Atalasoft.Imaging.ImageProcessing.Transforms.FlipCommand(Atalasoft.Imaging.FlipDirection.Vertical);
                break;
            #endregion
        }
        return command;
    }

    /// <summary>
    /// Marker type only: ApplyCommand recognizes it by type name and re-renders the pages instead
    /// of rotating, and its parameterless base constructor leaves the angle at the base class
    /// default.
    /// </summary>
    private class ClearCacheRotateCommand : Atalasoft.Imaging.ImageProcessing.Transforms.RotateCommand
    {

        public ClearCacheRotateCommand() : base() { }
    }
    
    /// <summary>
    /// Turns any exception into a ResultInfo, registers a client call to handleExceptionSelbeLix
    /// with the message, code and details, and logs it depending on its kind; safe exceptions show
    /// their own message, while unsafe and unexpected ones show a localized text plus a reference
    /// id.
    /// </summary>
    private ResultInfo handleException(Exception exc)
    {
        ResultInfo resultInfo = new ResultInfo();
        

        string userMsg = "";
        string exceptionMsg = "";
        string errCode = "";

        bool logSafeExceptions = true;

        // The reference id has the form "SITE@<machine>#<year>-<month>-<day>@<h>:<m>:<s>.<ms>" in
        // server local time, with unpadded numbers, so support can find the matching log entry.
        string uid = "SITE@" + Environment.MachineName + "#" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + "@" + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "." + DateTime.Now.Millisecond;

        bool isLogicalSafeException = false;
        bool logThisNonExc = true;

        if (exc is SelbeLixSafeException)
        {
            isLogicalSafeException = true;
            
            userMsg = exc.Message;
            exceptionMsg = exc.ToString();
            errCode = (exc as SelbeLixSafeException).ErrorCode;
        }
        else if (exc is SelbeLixUnsafeException)
        {
            //This is an error that was anticipated, but for whatever reason should not be shown to the user.
            //The user will be given a UID that support can use to find the exception in the log.
            userMsg = rsMgr.GetText("WebImageViewerError1") + uid;
            exceptionMsg = exc.ToString();
            errCode = (exc as SelbeLixUnsafeException).ErrorCode;
        }

        else if (exc is SelbeLixWcfException)
        {
            userMsg = exc.Message;
            exceptionMsg = exc.ToString();
            errCode = (exc as SelbeLixWcfException).ErrorCode;
            // Service-failure exceptions are not logged here, as the existing comment explains.
            logThisNonExc = false; // avoid doubling up logged errors
        }

        else if (exc != null)
        {
            //This was an error that we didn't anticipate occuring.
            //The user will be given a UID that support can use to find the exception in the log.
            userMsg = rsMgr.GetText("WebImageViewerError1") + uid;
            exceptionMsg = exc.ToString();
            // Any exception of an unknown kind is reported with error code "501", the same code
            // returned to clients elsewhere on this page.
            errCode = "501";
        }

        // When the site is compiled in debug mode, the details also carry the message and stack
        // trace with line breaks turned into <br>.
        bool atlaSiteIsCompiledInDebugMode = ((System.Web.Configuration.CompilationSection)ConfigurationManager.GetSection("system.web/compilation")).Debug;
        if (atlaSiteIsCompiledInDebugMode)
        {
            exceptionMsg = exceptionMsg + @"<p>" + exc.Message.Replace("\r\n", "<br>") + "<br>" + exc.StackTrace.Replace("\r\n", "<br>");
        }


        // The details have quotes and line breaks removed so they fit inside the single-quoted
        // script arguments; with a fixed key, only the first error in a request registers its
        // script.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "handleExceptionSelbeLix", @"<script>handleExceptionSelbeLix('" + userMsg + "' ,'" + errCode + @"', '" + exceptionMsg.Replace("'", "").Replace("\r", "").Replace("\n", "") + @"');</script>");

        if (logThisNonExc)
        {

            StringBuilder sb = new StringBuilder();
            sb.Append(Environment.NewLine + "Error Code: " + errCode + Environment.NewLine);
            sb.Append("Error Message: " + userMsg + Environment.NewLine);
            sb.Append("Error Details: " + exceptionMsg.ToString() + Environment.NewLine);

            //V6.8.0 defect #4541
            //adding ability to turn logging of safe exceptions on/off via the web.config
            if (isLogicalSafeException)
            {
                try
                {
                    // A missing LogSafeExceptions setting gives false, so safe exceptions are not
                    // logged by default, while text that is not a boolean throws, is logged and
                    // leaves the flag at true.
                    logSafeExceptions = Convert.ToBoolean(ConfigurationManager.AppSettings["LogSafeExceptions"]);
                }
                catch (Exception ex)
                {
                    AtalaLogger.LogError(ex.ToString());
                }

                if (logSafeExceptions)
                {
                    AtalaLogger.LogError(sb.ToString());
                }
            }
            else
            {
                AtalaLogger.LogError(sb.ToString());
            }
        }

        resultInfo.ResultCode = errCode;
        resultInfo.ResultDetail = exceptionMsg;
        resultInfo.ResultMessage = userMsg;

        return resultInfo;
    }

    /// <summary>
    /// Renders a page range through the document service, checks and, when needed, rewrites each
    /// cached rendition file, opens the thumbnails, rebuilds one annotation layer per file, sets
    /// captions, zoom and thumbnail size, and binds stored annotations; every failure is thrown for
    /// the caller to handle.
    /// </summary>
    public void RenderPages(int startPage, int endPage, DORLERIA.FortisBlue.DataContracts.UserPreferences prefs, string databaseId, string documentId, string authToken, string userName, string ipaddress, string productID, string showAnnotation, string queryID, string ftSearchText, string sharePointURL, bool forceRotationUpdate)
    {
        // A configuration switch that deliberately throws, used to exercise the error path;
        // Convert.ToBoolean(null) is false, so a missing key leaves it off.
        if (Convert.ToBoolean(ConfigurationManager.AppSettings["AtalasoftWebControls_ThrowErrorTest"]))
        {
            throw new SelbeLixWcfException("This is a manually thrown error for testing purposes. Please set web.config key 'AtalasoftWebControls_ThrowErrorTest' = 'false' when done");
        }

        // An end page of 0 means the whole document, and the start page is then set to 0 as well,
        // which the service request and the layer offsets rely on.
        if (endPage == 0)
        {
            startPage = endPage;
        }

        UserClient.WCFService.DocumentServiceClient docSvc = new DocumentServiceClient("BasicHttpBinding_IDocumentService");
        DORLERIA.FortisBlue.DataContracts.RenderPagesRespond req = new DORLERIA.FortisBlue.DataContracts.RenderPagesRespond();
        DORLERIA.FortisBlue.DataContracts.RenditionInfo docRenditions = new DORLERIA.FortisBlue.DataContracts.RenditionInfo();

        if (sharePointURL == null || sharePointURL == "")
        {
            req = docSvc.RenderPages(BuildRenderRequestObj(startPage, endPage, databaseId, documentId, authToken, userName, ipaddress, productID, queryID, "", ftSearchText, forceRotationUpdate));
        }
        else
        {
            req = docSvc.SharepointRenderPages(BuildRenderSPRequestObj(startPage, endPage, databaseId, documentId, authToken, userName, ipaddress, productID, queryID, "", ftSearchText, sharePointURL));
        }

        // As in getThumbNailSet, success is judged by the exact "Success" message rather than by
        // the result code.
        if (req.ResultInfo.ResultMessage != "Success")
        {
            throw new SelbeLixWcfException(req.ResultInfo.ResultMessage, new Exception(req.ResultInfo.ResultDetail), req.ResultInfo.ResultCode);
        }

        // Search hits become the client array _HHHits, for example pages 2, 5 and 9 give "_HHHits=
        // [2,5,9];", and the search text is JavaScript-encoded before it goes into a quoted
        // string.
        if (req.DocumentResults.Documents[0].Hits != null && req.DocumentResults.Documents[0].Hits.Pages != null)
        {
            StringBuilder hitMatches = new StringBuilder();
            hitMatches.Append("<script Language='javascript'>_HHHits= [");

            for (int i = 0; i < req.DocumentResults.Documents[0].Hits.Pages.Length; i++)
            {
                if (i + 1 == req.DocumentResults.Documents[0].Hits.Pages.Length)
                {
                    hitMatches.Append(req.DocumentResults.Documents[0].Hits.Pages[i].ToString());
                }
                else
                {
                    hitMatches.Append(req.DocumentResults.Documents[0].Hits.Pages[i].ToString() + ",");
                }
            }

            hitMatches.Append("];");
            hitMatches.Append("_searchText = '" + HttpUtility.JavaScriptStringEncode(req.DocumentResults.Documents[0].Hits.SearchText) + "';</script>");
            ClientScript.RegisterStartupScript(this.GetType(), "HitHighlightArray", hitMatches.ToString());
        }
        
        docRenditions = req.DocumentResults.Documents[0].RenderedImages;

        // This test is true for null as well as for any non-empty URL, so _pageCount is registered
        // whenever the URL is not exactly "".
        if (sharePointURL != "")
        {
            ClientScript.RegisterStartupScript(this.GetType(), "WebImageViewerX", "<script Language='javascript'>_pageCount=" + req.DocumentResults.Documents[0].PageCount + ";</script>");
        }

        // Set the shown page size
        string initialWebImageViewerSize_qs = Request.QueryString["initSize"];
        // initSize 1 to 4 select the four fit modes and both 5 and 6 turn auto-zoom off; a missing
        // or other value casts the user's DocumentInitialSize preference to the zoom mode.
        switch (initialWebImageViewerSize_qs)
        {
            case "1":
                WebImageViewer1.AutoZoom = Atalasoft.Imaging.WebControls.AutoZoomMode.BestFit;
                break;
            case "2":
                WebImageViewer1.AutoZoom = Atalasoft.Imaging.WebControls.AutoZoomMode.BestFitShrinkOnly;
                break;
            case "3":
                WebImageViewer1.AutoZoom = Atalasoft.Imaging.WebControls.AutoZoomMode.FitToWidth;
                break;
            case "4":
                WebImageViewer1.AutoZoom = Atalasoft.Imaging.WebControls.AutoZoomMode.FitToHeight;
                break;
            case "5":
                WebImageViewer1.AutoZoom = Atalasoft.Imaging.WebControls.AutoZoomMode.None;
                break;
            case "6":
                WebImageViewer1.AutoZoom = Atalasoft.Imaging.WebControls.AutoZoomMode.None;
                break;
            default:
                WebImageViewer1.AutoZoom = (Atalasoft.Imaging.WebControls.AutoZoomMode)prefs.DocumentInitialSize;
                break;
        }

        short thumbSize_qs;
        // A missing or invalid thumbSize falls back to the user preference; sizes 0, 1 and 2 give
        // thumbnails of 25, 50 and 100 pixels in strips of 50, 80 and 130 pixels, and any other
        // value behaves like 2.
        if (!Int16.TryParse(Request.QueryString["thumbSize"], out thumbSize_qs))
        {
            thumbSize_qs = prefs.DocumentThumbnailSize;
        }

        switch (thumbSize_qs)
        {
            case 0:
                WebThumbnailViewer1.ThumbSize = new System.Drawing.Size(25, 25);
                WebThumbnailViewer1.Height = 50;
                break;
            case 1:
                WebThumbnailViewer1.ThumbSize = new System.Drawing.Size(50, 50);
                WebThumbnailViewer1.Height = 80;
                break;
            case 2:
                WebThumbnailViewer1.ThumbSize = new System.Drawing.Size(100, 100);
                WebThumbnailViewer1.Height = 130;
                break;
            default:
                WebThumbnailViewer1.ThumbSize = new System.Drawing.Size(100, 100);
                WebThumbnailViewer1.Height = 130;
                break;
        }

        string renditionsCachePath = ConfigurationManager.AppSettings["RenditionCachePath"];
        // Missing folders, an empty file list and missing files each throw
        // SelbeLixUnsafeException, which handleException shows as a localized message with a
        // reference id.
        if (!System.IO.Directory.Exists(renditionsCachePath + docRenditions.DocumentPath))
        {
            throw new SelbeLixUnsafeException(rsMgr.GetText("WebImageViewerDirectoryNotExist"));
        }
        else
        {
            if (docRenditions.Files == null || docRenditions.Files.Length < 1)
            {
                throw new SelbeLixUnsafeException(rsMgr.GetText("WebImageViewerRenditionErr"));
            }
            else
            {
                for (int i = 0; i < docRenditions.Files.Length; i++)
                {
                    string RenditionFileName = renditionsCachePath + docRenditions.DocumentPath + "/" + docRenditions.Files[i];
                    if (!System.IO.File.Exists(RenditionFileName))
                    {
                        throw new SelbeLixUnsafeException(rsMgr.GetText("WebImageViewerFileNotExist"));
                    }
                    else
                    {
                        #region Pixel Memory Error Fix
                        AtalaImage atImg;
                        try // Avoid corrupt files causing a crash
                        {
                            // Every rendition is opened once to check its pixel format, and files
                            // in 4-bit indexed form are rewritten in place as 8-bit indexed TIFF.
                            atImg = new AtalaImage(RenditionFileName);

                            //if it's 4 bit indexed, convert it to 8 bit indexed
                            if (atImg.PixelFormat == PixelFormat.Pixel4bppIndexed)
                            {
                                Atalasoft.Imaging.ImageProcessing.ChangePixelFormatCommand cpfc = new Atalasoft.Imaging.ImageProcessing.ChangePixelFormatCommand(Atalasoft.Imaging.PixelFormat.Pixel8bppIndexed);
                                AtalaImage newImage = cpfc.Apply(atImg).Image;
                                newImage.Save(RenditionFileName, new Atalasoft.Imaging.Codec.TiffEncoder(), null);
                                newImage.Dispose();
                            }

                            atImg.Dispose();
                        }
                        catch (Atalasoft.Imaging.PixelMemoryException) // Only on scaled jpegs
                        {
                            Atalasoft.Imaging.Codec.TiffDecoder decoder = new Atalasoft.Imaging.Codec.TiffDecoder();
                            // Have to open rendition fresh here
                            using (FileStream smallStream = new FileStream(RenditionFileName, System.IO.FileMode.Open))
                            {
                                // When loading runs out of pixel memory, the file is decoded at
                                // 0.75 scale and saved over itself, so later requests load the
                                // smaller image.
                                atImg = decoder.ReadScaled(smallStream, 0, 0.75, null);
                                smallStream.Close();
                                atImg.Save(RenditionFileName, new Atalasoft.Imaging.Codec.TiffEncoder(), null);
                                atImg.Dispose();
                            }
                        }
                        catch (Exception exc)
                        {
                            throw exc;
                        }
                        #endregion
                    }

                }
            }
        }

        // The thumbnail viewer receives the rendition folder and the file list, giving one
        // thumbnail per rendered file.
        string[] imageList = docRenditions.Files;
        // Initialize the multipage WebThumbnailViewer
        WebThumbnailViewer1.OpenUrl(docRenditions.DocumentPath, imageList);

        WebImageViewer1.Annotations.Layers.Clear();

        if (WebImageViewer1.Annotations.Layers.Count < docRenditions.Files.Length)
        {
            while (WebImageViewer1.Annotations.Layers.Count < docRenditions.Files.Length)
                WebImageViewer1.Annotations.Layers.Add(new LayerAnnotation());
        }

        // Only the first layer starts visible, matching the first page shown in the viewer.
        for (int i = 0; i < WebImageViewer1.Annotations.Layers.Count; i++)
        {
            if (i != 0)
                WebImageViewer1.Annotations.Layers[i].Visible = false;
            else
                WebImageViewer1.Annotations.Layers[i].Visible = true;
        }

        //Atalasoft - caption display pagenum
        int currentStartPage = 1;
        if (startPage != 0)
        {
            currentStartPage = startPage;
        }

        // The end page is clamped to the document's page count, and 0 also becomes the full count;
        // for example range 51-60 in a 57-page document becomes 51-57 and the caption reads "51-57
        // of 57".
        if (endPage > req.DocumentResults.Documents[0].PageCount || endPage == 0)
        {
            endPage = req.DocumentResults.Documents[0].PageCount;
        }

        // These values are stored for the thumbnail selection handler, which rebuilds the caption
        // within the same request.
        _startPage = currentStartPage;
        _endPage = endPage;
        _pageCount = req.DocumentResults.Documents[0].PageCount;

        int selectedIndex = WebThumbnailViewer1.SelectedIndex == -1 ? 0 : WebThumbnailViewer1.SelectedIndex;
        int currentPage = selectedIndex + currentStartPage;

        WebThumbnailViewer1.Caption = rsMgr.GetText("WebImageViewerResourceNowShowingPageLocText") + currentPage.ToString() + rsMgr.GetText("WebImageViewerResourceNowShowingLocText") + currentStartPage.ToString() + "-" + endPage.ToString() + " of " + req.DocumentResults.Documents[0].PageCount;

        if (sharePointURL == "" || sharePointURL == null)
        {
            DORLERIA.FortisBlue.DataContracts.AnnotationsGetRequest request = new DORLERIA.FortisBlue.DataContracts.AnnotationsGetRequest();
            // The fetch uses the original startPage, which may be 0, and the clamped end page;
            // BindAnnotations runs only when the service returned at least one page.
            request = BuildAnnoRequestObj(startPage, endPage, databaseId, documentId, authToken, userName, ipaddress, productID);

            DORLERIA.FortisBlue.DataContracts.AnnotationsGetResponse res = docSvc.AnnotationsGet(request);

            if (res.PageAnnotations.Length > 0)
            {
                BindAnnotations(res.PageAnnotations, prefs.PageDocumentBy, showAnnotation);
            }

            WebImageViewer1.UpdateAnnotations();
        }

        // The service client is closed only on this normal path.
        docSvc.Close();
    }

    /// <summary>
    /// Writes the changed image back into the file behind the viewer's current URL, writing a
    /// temporary copy first and then replacing the original, and reloads the same page; CurrentPage
    /// is one-based here, so page 3 replaces entry 2.
    /// </summary>
    private void SaveChanges(AtalaImage image)
    {
        string savePath = WebImageViewer1.ImageUrl;
        string fileName = this.Page.MapPath(savePath);
        int page = WebImageViewer1.CurrentPage - 1;
        System.IO.Stream inputStream;
        // The original stays open for reading until the new copy is written, and it is closed
        // before File.Delete, which cannot remove a file that is still open.
        inputStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);

        //save changes back to the actual image
        if (fileName.ToLower().EndsWith("tif") || fileName.ToLower().EndsWith("tiff"))
        {
            Atalasoft.Imaging.Codec.Tiff.TiffFile aTIFF = new Atalasoft.Imaging.Codec.Tiff.TiffFile();
            aTIFF.Read(inputStream);
            // In a TIFF only the current page's directory is replaced, using Modified1D
            // compression for 1-bit images and LZW for all others, so the other pages stay as they
            // were.
            Atalasoft.Imaging.Codec.Tiff.TiffDirectory dir = new Atalasoft.Imaging.Codec.Tiff.TiffDirectory(image, image.PixelFormat == PixelFormat.Pixel1bppIndexed ? Atalasoft.Imaging.Codec.TiffCompression.Modified1D : Atalasoft.Imaging.Codec.TiffCompression.Lzw);
            aTIFF.Images.RemoveAt(page);
            aTIFF.Images.Insert(page, dir);
            aTIFF.Save(fileName + "_tmp");
        }
        else if (fileName.ToLower().EndsWith("jpg"))
        {
            // Only a ".jpg" ending selects the JPEG encoder; any other ending is saved in the type
            // reported for the current file.
            image.Save(fileName + "_tmp", new Atalasoft.Imaging.Codec.JpegEncoder(), null);
        }
        else
        {
            image.Save(fileName + "_tmp", Atalasoft.Imaging.Codec.RegisteredDecoders.GetImageInfo(fileName).ImageType, null);
        }
        inputStream.Close();
        System.IO.File.Delete(fileName);
        // The temporary copy takes the original's name, and the reload shows the new pixels while
        // the annotations already in the viewer are kept.
        System.IO.File.Move(fileName + "_tmp", fileName);
        //force the refresh of the current page, BUT, don't re-render the annotations
        WebImageViewer1.OpenUrl(savePath, page); WebImageViewer1.UpdateAnnotations();

    }

    // Takes the UID string and turns it into a byte array
    private byte[] StringToTimestamp(string s)
    {
        // Turns "12|5|200" into the bytes {12, 5, 200}; a part over 255 throws OverflowException
        // and an empty string throws FormatException, so callers first check that the text is not
        // empty.
        string[] bytes = s.Split('|');
        byte[] timeStamp = new byte[bytes.Length];
        for (int i = 0; i < bytes.Length; i++)
        {
            timeStamp[i] = Convert.ToByte(bytes[i]);
        }

        return timeStamp;
    }

    // Turn the timestamp into a string
    private string TimestampToString(byte[] bytes)
    {
        // Joins the bytes with '|', so {12, 5, 200} becomes "12|5|200", the form StringToTimestamp
        // reads back; an empty array makes Substring throw.
        string time = "";
        foreach (byte b in bytes)
        {
            time += b.ToString() + "|";
        }
        //remove the last '|'
        time = time.Substring(0, time.Length - 1);

        return time;
    }

    /// <summary>
    /// Copies ids, timestamps and positions from saved page annotations onto the matching viewer
    /// items, matching each counted layer i to page startPage + i and the n-th ordinary item on
    /// that layer to the n-th returned annotation, which also becomes its ZOrder.
    /// </summary>
    private void UpdateAnnotationInformation(DORLERIA.FortisBlue.DataContracts.PageAnnotations[] pageAnnotations, int startPage)
    {
        if (pageAnnotations == null)
        {
            return;
        }
        int i = 0;
        int k = 0;

        // Check all annotations to make sure we have a record of everything
        // Any we do not have will get new timestamps
        foreach (LayerAnnotation layer in WebImageViewer1.Annotations.Layers)
        {
            //dont consider redaction and ocrzone types as annotations
            if (layer.Data.GetType() != typeof(Redaction) && layer.Data.GetType() != typeof(OCRTemplateZone) && layer.Data.GetType() != typeof(OCRZone)) 
            {

            
            bool found = false;

            for (k = 0; k < pageAnnotations.Length; k++)
            {
                // For example startPage 11 with i = 1 looks for the entry whose Page is 12.
                if (startPage + i == pageAnnotations[k].Page)
                {
                    found = true;
                    break;
                }
            }

            if (found)
            {
                int j = 0;

                // Items and returned annotations must line up one-to-one in order; a layer holding
                // more ordinary items than the returned array makes the index j run past its end.
                if (layer.Items.Count > 0 && pageAnnotations[k].Annotations.Length > 0)
                {
                    foreach (AnnotationUI annotation in layer.Items)
                    {
                        if(annotation.Data.GetType() != typeof(Redaction) && annotation.Data.GetType() != typeof(OCRTemplateZone) && annotation.Data.GetType() != typeof(OCRZone)) 
                        {

                        
                        DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface iAn = annotation.Data as DORLERIA.FortisBlue.Annotations.AnnotationClasses.IAnnotationInterface;
                        iAn.AnnotationId = pageAnnotations[k].Annotations[j].ID.ToString();
                        iAn.Timestamp = TimestampToString(pageAnnotations[k].Annotations[j].Timestamp);
                        iAn.ZOrder = j;
                        j++;

                        }
                    }
                }
            }

            // i advances only for layers that pass the type check above, so page matching counts
            // those layers alone.
            i++;

            }
        }

        WebImageViewer1.UpdateAnnotations();
    } 

    /// <summary>
    /// Finishes each newly drawn annotation by its data type, stopping at the first type that
    /// matches; annotations from the default templates are swapped for the custom classes, and if
    /// nothing matches, the current image is saved.
    /// </summary>
    private void WebImageViewer1_AnnotationCreated(object sender, AnnotationCreatedEventArgs e)
    {
        try
        {
            // Set the correct reference file when a referenced image annotation is created
            DORLERIA.FortisBlue.Annotations.AnnotationClasses.Image rname = e.AnnotationData as DORLERIA.FortisBlue.Annotations.AnnotationClasses.Image;
            if (rname != null)
            {
                // A name starting with "~path" carries an application path to the image file;
                // after "~path" is removed, the rest is mapped to a disk path with MapPath.
                if (e.AnnotationData.Name.StartsWith("~path"))
                {
                    rname.FileName = this.Page.MapPath(e.AnnotationData.Name.Replace("~path", ""));
                    //sig image anchors to top left so we resize like this to anchor to bottom left
                    PointF newSigLocation = new PointF(rname.Location.X, rname.Location.Y + rname.Size.Height);
                    Bitmap myOrigSigImage = new Bitmap(rname.FileName);
                    // Height is recomputed from width to keep the image's aspect ratio; for
                    // example width 200 with a 400x100 file gives height 50.
                    rname.Size = new SizeF(rname.Size.Width, rname.Size.Width / myOrigSigImage.Width * myOrigSigImage.Height);
                    
                    // Moving up by the new height keeps the bottom edge in place; for example Y 20
                    // with old height 80 has its bottom at 100, so with height 50 the new Y is 50.
                    rname.Location = new PointF(newSigLocation.X, newSigLocation.Y - rname.Size.Height);
                    
                    //rename SigAnno to new to avoid referenced file dir problems due to non persisted indefinitely rendered files. 
                    // this forces the command to regenerate for original/referenced file location to apply all commands
                    //** need to do this because depending on what the user did in this session, for example crop command is saved
                    //but get's reverted back to the image before crop, then in the same session user tries re-placing signature. this ensures
                    //previously saved signature on the previous image doesn't get applied to the latest version.
                    rname.Name = "NewSigAnno"; 
                }
                else
                {
                    // Referenced images without a path fall back to the bundled draft image.
                    rname.FileName = this.Page.MapPath("Images/draft.png");
                }
                return;
            }

            DORLERIA.FortisBlue.Annotations.AnnotationClasses.EmbeddedImage emImg = e.AnnotationData as DORLERIA.FortisBlue.Annotations.AnnotationClasses.EmbeddedImage;
            if (emImg != null)
            {
                if (e.AnnotationData.Name.StartsWith("~path"))
                {
                    // Embedded images load the file named by the path into an AnnotationImage;
                    // without a path, the draft image is used.
                    AnnotationImage ai = new AnnotationImage(this.Page.MapPath(e.AnnotationData.Name.Replace("~path", "")));

                    emImg.Image = ai;
                }
                else
                {
                    AnnotationImage ai = new AnnotationImage(this.Page.MapPath("Images/draft.png"));

                    emImg.Image = ai;
                }

                return;
            }

            Stamp nameStamp = e.AnnotationData as Stamp;
            if (nameStamp != null)
            {
                nameStamp.Font.Name = "Arial";
                if (e.AnnotationData.Name != null)
                {
                    // The stamp shows its template name as its text, drawn in Arial with a black
                    // fill.
                    nameStamp.Text = e.AnnotationData.Name;
                }
                nameStamp.Fill = new AnnotationBrush(System.Drawing.Color.Black);
                return;
            }
            
            //generic OCR Zone
            OCRZone ocz = e.AnnotationData as OCRZone;
            
            if (ocz != null)
            {
                // Plain OCR zones are tested before template zones, so data of both types gets
                // this branch, with a red pen two wide and a transparent fill.
                ocz.Outline = new AnnotationPen(System.Drawing.Color.Red, 2);
                ocz.Fill = new AnnotationBrush(System.Drawing.Color.Transparent);
                ocz.ToolTip = rsMgr.GetText("WebImageViewerDoubleClickToEdit");
                return;
            }

            //less generic OCR Zone
            OCRTemplateZone octz = e.AnnotationData as OCRTemplateZone;
            
            if (octz != null)
            {
                octz.Outline = new AnnotationPen(System.Drawing.Color.Red, 2);
                octz.Fill = new AnnotationBrush(System.Drawing.Color.Transparent);
                octz.ToolTip = rsMgr.GetText("WebImageViewerDoubleClickToEdit");
                return;
            }

            // Set a tooltip for care notes if one is created
            DORLERIA.FortisBlue.Annotations.AnnotationClasses.TextData ccn = e.AnnotationData as DORLERIA.FortisBlue.Annotations.AnnotationClasses.TextData;

            if (ccn != null)
            {
                // A single space gives a new note non-empty text, shown black on yellow.
                ccn.Text = " ";
                ccn.Fill = new AnnotationBrush(System.Drawing.Color.Yellow);
                ccn.FontBrush = new AnnotationBrush(System.Drawing.Color.Black);

                // The font size comes from the last item on the current layer, height / 5 * 0.75
                // truncated with a minimum of 6; for example height 100 gives 15 and height 20
                // gives 3, raised to 6.
                AnnotationUI refAnno = WebImageViewer1.Annotations.CurrentLayer.Items[WebImageViewer1.Annotations.CurrentLayer.Items.Count - 1];
                float parentHeight = refAnno.Size.Height;
                int desiredFontSize = (int)(parentHeight / 5 * 0.75);
                desiredFontSize = desiredFontSize > 6 ? desiredFontSize : 6;

                ccn.Font = new AnnotationFont("Arial", (float)desiredFontSize);

                ccn.ToolTip = rsMgr.GetText("WebImageViewerDoubleClickToEdit");
                return;
            }

            // Destroy any existing default annotations
            for (int i = 0; i < WebImageViewer1.Annotations.CurrentLayer.Items.Count; i++)
            {
                // Removes items placed straight from the templates so the custom copies added
                // below replace them; decrementing i after RemoveAt keeps the next item from being
                // skipped.
                if (WebImageViewer1.Annotations.CurrentLayer.Items[i].Name == "DefaultHighlight" ||
                    WebImageViewer1.Annotations.CurrentLayer.Items[i].Name == "DefaultFreehand" ||
                    WebImageViewer1.Annotations.CurrentLayer.Items[i].Name == "DefaultEllipse" ||
                    WebImageViewer1.Annotations.CurrentLayer.Items[i].Name == "DefaultRedaction" ||
                    WebImageViewer1.Annotations.CurrentLayer.Items[i].Name == "DefaultRectangle")
                {
                    WebImageViewer1.Annotations.CurrentLayer.Items.RemoveAt(i);
                    i--;
                }
            }

            if (e.AnnotationData.Name == "DefaultRectangle")
            {
                // The template's rectangle data is wrapped in the custom Rectangle class and a new
                // UI annotation, and the right-click tooltip is attached.
                DORLERIA.FortisBlue.Annotations.AnnotationClasses.Rectangle rc = new DORLERIA.FortisBlue.Annotations.AnnotationClasses.Rectangle(e.AnnotationData as Atalasoft.Annotate.RectangleData);
                Atalasoft.Annotate.UI.RectangleAnnotation rectAn = new Atalasoft.Annotate.UI.RectangleAnnotation(rc);
                
                WebImageViewer1.Annotations.CurrentLayer.Items.Add(rectAn);
                rc.ToolTip = rsMgr.GetText("WebImageViewerRightClick");
                return;
            }

            if (e.AnnotationData.Name == "DefaultRedaction")
            {
                // Redactions get the custom class but no tooltip.
                DORLERIA.FortisBlue.Annotations.AnnotationClasses.Redaction rc = new DORLERIA.FortisBlue.Annotations.AnnotationClasses.Redaction(e.AnnotationData as Atalasoft.Annotate.RectangleData);

                Atalasoft.Annotate.UI.RectangleAnnotation rectAn = new Atalasoft.Annotate.UI.RectangleAnnotation(rc);
               
                WebImageViewer1.Annotations.CurrentLayer.Items.Add(rectAn);
                return;
            }

            if (e.AnnotationData.Name == "DefaultEllipse")
            {
                DORLERIA.FortisBlue.Annotations.AnnotationClasses.Ellipse el = new DORLERIA.FortisBlue.Annotations.AnnotationClasses.Ellipse(e.AnnotationData as Atalasoft.Annotate.EllipseData);
                Atalasoft.Annotate.UI.EllipseAnnotation ellAnn = new Atalasoft.Annotate.UI.EllipseAnnotation(el);
                
                WebImageViewer1.Annotations.CurrentLayer.Items.Add(ellAnn);
                el.ToolTip = rsMgr.GetText("WebImageViewerRightClick");
                return;
            }

            if (e.AnnotationData.Name == "DefaultHighlight")
            {
                DORLERIA.FortisBlue.Annotations.AnnotationClasses.Highlight rc = new DORLERIA.FortisBlue.Annotations.AnnotationClasses.Highlight(e.AnnotationData as Atalasoft.Annotate.RectangleData);
                Atalasoft.Annotate.UI.RectangleAnnotation rectAn = new Atalasoft.Annotate.UI.RectangleAnnotation(rc);
                
                WebImageViewer1.Annotations.CurrentLayer.Items.Add(rectAn);
                rc.ToolTip = rsMgr.GetText("WebImageViewerRightClick");
                return;
            }

            if (e.AnnotationData.Name == "DefaultFreehand")
            {
                DORLERIA.FortisBlue.Annotations.AnnotationClasses.FreeHand fh = new DORLERIA.FortisBlue.Annotations.AnnotationClasses.FreeHand(e.AnnotationData as Atalasoft.Annotate.FreehandData);
                Atalasoft.Annotate.UI.FreehandAnnotation freeAnn = new Atalasoft.Annotate.UI.FreehandAnnotation(fh);
                
                WebImageViewer1.Annotations.CurrentLayer.Items.Add(freeAnn);
                fh.ToolTip = rsMgr.GetText("WebImageViewerRightClick");
                return;
            }

            // Reached only when the new annotation matches none of the types or names above; the
            // current image is then written back through SaveChanges.
            SaveChanges(WebImageViewer1.Image);
        }
        catch (Exception exc)
        {
            handleException(exc);
        }
    }

    /// <summary>
    /// Serializes with a DataContractJsonSerializer built for the object's runtime type and returns
    /// the JSON as UTF-8 text; a null argument throws on GetType.
    /// </summary>
    private string serializeObjectToJSONString(object res)
    {
        DataContractJsonSerializer userResultJSON = new DataContractJsonSerializer(res.GetType());
        MemoryStream userResultMemStream = new MemoryStream();
        userResultJSON.WriteObject(userResultMemStream, res);
        return Encoding.UTF8.GetString(userResultMemStream.ToArray());
    }

    // Clear all current Ocr zone annotaions to display between changing page range so the client never has more than one set of ocr-zone annotations.
    private void clearAllTemplateZoneAnno()
    {
        // Collects the template zones first and removes them afterwards, so indexes do not shift
        // during the scan; only OCRTemplateZone data is removed, and other annotations remain.
        for (int i = 0; i < WebImageViewer1.Annotations.Layers.Count; i++)
        {
            System.Collections.ArrayList ocrZoneAnnos = new System.Collections.ArrayList();

            for (int k = 0; k < WebImageViewer1.Annotations.Layers[i].Items.Count; k++)
            {
                AnnotationUI anno = WebImageViewer1.Annotations.Layers[i].Items[k];
                if (anno.Data is OCRTemplateZone)
                {
                    ocrZoneAnnos.Add(anno);
                }
            }

            for (int j = 0; j < ocrZoneAnnos.Count; j++)
            {
                ((AnnotationUI)ocrZoneAnnos[j]).Remove();
            }
            
            ocrZoneAnnos.Clear();
        }

        WebImageViewer1.UpdateAnnotations();
    }

    #endregion 

    #region Atalasoft WCFWrapper for Work (19) 

    /// <summary>
    /// Returns the passed address unless it is null or empty, falling back to the server's
    /// REMOTE_ADDR.
    /// </summary>
    private string getIPAddress(string ipaddress)
    {
        if (!string.IsNullOrEmpty(ipaddress))
        {
            return ipaddress;
        }
        else
        {
            return Request.ServerVariables["REMOTE_ADDR"];
        }
    }

    /// <summary>
    /// Null becomes "", while an empty string is returned as is.
    /// </summary>
    private string getProductID(string productID)
    {
        if (productID != null)
        {
            return productID;
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Returns the name of the first static Color property whose ARGB matches exactly, otherwise
    /// the HTML form; for example the default highlight fill, yellow at alpha 128, matches no name
    /// and becomes "#FFFF00", losing its alpha.
    /// </summary>
    private string FormatColor(Color c)
    {
        System.Type type = typeof(Color);
        PropertyInfo[] pInfos = type.GetProperties();
        foreach (PropertyInfo pi in pInfos)
        {
            if (pi.PropertyType.Equals(typeof(Color)))
            {
                Color system = (Color)pi.GetValue(null, null);
                if (c.R == system.R && c.G == system.G && c.B == system.B && c.A == system.A)
                {
                    return pi.Name;
                }
            }
        }
        return System.Drawing.ColorTranslator.ToHtml(c);
    }

    // Takes inputs like "#FF0000" and "0000FF"
    private Color ParseColor(string s)
    {
        // Tries the text as hex without '#' first, so "FF0000" becomes "#FF0000", then the text as
        // given, such as a color name; if both fail, an ArgumentException is thrown with the
        // localized text appended to the input.
        try
        {
            return ColorTranslator.FromHtml("#" + s);
        }
        catch (Exception)
        {
        }

        try
        {
            return ColorTranslator.FromHtml(s);
        }
        catch (Exception)
        {
            throw new ArgumentException(s + rsMgr.GetText("WebImageViewerInvalidColor"));
        }
    }

    // Takes inputs like "10" and "14"
    private int ParseInt(string s)
    {
        // Int32.Parse uses the current culture and throws on empty or non-numeric text, which
        // becomes an ArgumentException with the localized text appended; SaveProps returns that
        // message to the client.
        try
        {
            return Int32.Parse(s);
        }
        catch (Exception)
        {
            throw new ArgumentException(s + rsMgr.GetText("WebImageViewerInvalidNumber"));
        }
    }

    /// <summary>
    /// Returns false on the first field id used by a second zone anywhere in the template; for
    /// example fields A and B on page 1 and A again on page 3 fail, while a null PageTemplates
    /// passes.
    /// </summary>
    private bool validateUniqueFieldZones(DORLERIA.FortisBlue.DataContracts.CaptureTemplate template)
    {
        if (template.PageTemplates != null)
        {
            Dictionary<Guid, int> fieldZoneValidation = new Dictionary<Guid, int>();
            foreach (DORLERIA.FortisBlue.DataContracts.PageTemplate t in template.PageTemplates)
            {
                foreach (DORLERIA.FortisBlue.DataContracts.Zone z in t.Zones)
                {
                    if (!fieldZoneValidation.ContainsKey(z.FieldID))
                    {
                        fieldZoneValidation.Add(z.FieldID, 0);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Runs when thumbnail images are streamed and marks the response as no-store and no-cache, so
    /// browsers fetch thumbnails again rather than reusing stored copies after the page image
    /// changes.
    /// </summary>
    protected void Add_Header(object sender, EventArgs e)
    {
        Page.Response.Cache.SetNoStore();
        Page.Response.Cache.SetCacheability(HttpCacheability.NoCache);
    }
    #endregion Atalasoft WCFWrapper for Work 

    #endregion Utility Methods 
}
