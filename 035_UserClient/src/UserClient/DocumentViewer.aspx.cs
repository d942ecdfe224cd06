/*
 * Serves an ASP.NET page that asks a document service to render a stored document into page
 * images, then shows them in a thumbnail strip and a main annotation viewer. On the first request,
 * Page_Load passes query-string values to RenderPages. RenderPages calls the service, rewrites
 * 32bpp cached images as 24bpp TIFF, opens the images in both viewers and hands the document path
 * to client script. Later, client code calls Remote_ProcessImage with a command name. GetCommand
 * maps that name to an imaging command, ApplyCommand runs it on the viewer's image, and
 * SaveChanges writes the result over the source file and reopens it.
 */
using System;
using System.IO;
using System.Text;
using System.Web.UI.HtmlControls;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.Codec.Tiff;
using Atalasoft.Imaging.ImageProcessing;
using Atalasoft.Imaging.ImageProcessing.Document;
using Atalasoft.Imaging.ImageProcessing.Transforms;
using Atalasoft.Imaging.WebControls;
using Atalasoft.Imaging.WebControls.Annotations;
using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.Annotations;
using System.Configuration;

namespace UserClient
{
    public class FBSPDocumentViewer : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm FormWebImageViewer;
        protected WebAnnotationViewer WebImageViewer1;
        protected WebThumbnailViewer WebThumbnailViewer1;

        /// <summary>
        /// Obtained once per page instance and used only for the localized startup script in
        /// Page_Load.
        /// </summary>
        DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr rsMgr = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();

        protected override void FrameworkInitialize()
        {
            // Runs only on a non-postback request and only when the setting parses as true; a
            // missing setting converts to false and skips licensing. It runs before
            // base.FrameworkInitialize so the license is set before the controls are built.
            if (!this.Page.IsPostBack && Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["OverrideAtalasoftLicense"]))
            {
                AtalasoftLicenser.AtalasoftLicenser.SetLicenseCode();
            }
            base.FrameworkInitialize();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // An empty or absent userName redirects away, and Response.Redirect ends the response,
            // so nothing below runs.
            if (string.IsNullOrEmpty(Request.QueryString["userName"]))
            {
                Response.Redirect("Noanonymousaccess.aspx");
            }

            // Rendering happens only on the first request; postbacks and remote calls work on what
            // the viewers already hold.
            if (!IsPostBack)
            {
                RenderPages(Request.QueryString["spSiteID"], Request.QueryString["spDoc"], Request.QueryString["userName"], Request.QueryString["ipAddress"], Request.QueryString["authToken"]);
            }

            // Register localization methods
            ClientScript.RegisterStartupScript(this.GetType(), "LocalizationJs", rsMgr.GetLocalizedText("UserClientLocText").ToString());
            
        }

        public void RenderPages(string sharePointSiteID, string sharePointDocument, string userName, string ipAddress, string authToken)
        {
            // retrieve the cache location from config
            string renditionLocalCacheLocation = ConfigurationManager.AppSettings["RenditionCachePath"];
            // use the fbsp renderpages to render the requested document
            WCFService.DocumentServiceClient proxy = new WCFService.DocumentServiceClient("BasicHttpBinding_IDocumentService");
            // create the empty respond object
            DORLERIA.FortisBlue.DataContracts.FBSPWebPartRenderPagesRespond respond = new DORLERIA.FortisBlue.DataContracts.FBSPWebPartRenderPagesRespond();
            // The request carries the caller's identity from the query string plus the site and
            // file to render; ProductID is fixed.
            DORLERIA.FortisBlue.DataContracts.FBSPWebPartRenderPagesRequest request = new DORLERIA.FortisBlue.DataContracts.FBSPWebPartRenderPagesRequest();
            request.UserInfo = new DORLERIA.FortisBlue.DataContracts.UserInfo();
            request.UserInfo.UserName = userName;
            request.UserInfo.AuthenticationToken = authToken;
            request.UserInfo.ProductID = "SharePoint";
            request.UserInfo.IPAddress = ipAddress;
            request.SPSiteID = sharePointSiteID;
            request.FileUrl = sharePointDocument;

            DORLERIA.FortisBlue.DataContracts.RenditionInfo renditionInfo = new DORLERIA.FortisBlue.DataContracts.RenditionInfo();

            // run the search method
            respond = proxy.FBSPWebPartRenderPages(request);

            // if there is an error just bail out and display as an error message on the webimagecontrol
            if (respond.ResultInfo.ResultCode != "0")
            {
                // Any result code other than "0" counts as failure. The service message goes in
                // the title bar, a client flag disables the toolbar, and the method returns before
                // any viewer is opened.
                WebImageViewer1.TitleBar = respond.ResultInfo.ResultMessage;
                StringBuilder CreateDisableToolbar = new StringBuilder();
                CreateDisableToolbar.Append("<script language='javascript'>");
                CreateDisableToolbar.Append("var bDisableToolbar = true;");
                CreateDisableToolbar.Append("</script>");
                ClientScript.RegisterStartupScript(this.GetType(), "DisableToolbar", CreateDisableToolbar.ToString());
                return;
            }

            // Only the first returned document is used, so Documents and later Files need at least
            // one entry or the indexing throws.
            renditionInfo = respond.DocumentResults.Documents[0].RenderedImages;

            // configure the document viewer
            WebImageViewer1.AutoZoom = AutoZoomMode.FitToWidth;
            // For a PageCount of 5 the caption reads "Page 1 of 5".
            WebThumbnailViewer1.Caption = "Page 1 of " + respond.DocumentResults.Documents[0].PageCount.ToString();
            WebThumbnailViewer1.AllowDragDrop = true;
            WebThumbnailViewer1.AllowMultiSelect = true;

            // scan pixel count to verify that pixelfomats are consistent
            for (int i = 0; i < renditionInfo.Files.Length; i++)
            {
                // With DocumentPath "docs/7" and file "p1.tif" this gives "docs/7/p1.tif". It is
                // then appended to the cache setting with no separator inserted.
                string relativeImagePath = renditionInfo.DocumentPath + "/" + renditionInfo.Files[i];
                // only touch files that stay below the rendition cache location
                if (HasParentSegment(relativeImagePath))
                {
                    // A path containing a ".." segment is neither loaded nor rewritten here. It is
                    // still passed to the thumbnail viewer below.
                    continue;
                }
                string imagesPath = renditionLocalCacheLocation + relativeImagePath;
                // load the thumbnail images
                AtalaImage image = new AtalaImage(imagesPath);
                // if we find 32bpp images convert them to 24bpp
                if (image.PixelFormat == (PixelFormat.Pixel32bppBgr | PixelFormat.UnsupportedDisplay))
                {
                    // convert 32bpp to 24bpp
                    ChangePixelFormatCommand px = new ChangePixelFormatCommand(PixelFormat.Pixel24bppBgr);
                    // The conversion yields a new image that overwrites the cache file as TIFF
                    // whatever its extension; the source image is disposed separately afterwards.
                    AtalaImage converted = px.Apply(image).Image;
                    // write out file back to the cache
                    converted.Save(imagesPath, new TiffEncoder(), null);
                    // make sure we free up the memory
                    converted.Dispose();
                }
                image.Dispose();
            }
            // open up the preview pages, beware these are not full resolution images
            WebThumbnailViewer1.OpenUrl(renditionInfo.DocumentPath, renditionInfo.Files);
            // Selecting index 0 keeps the thumbnail strip in step with the main viewer, which
            // opens Files[0].
            WebThumbnailViewer1.SelectedIndex = 0;
            // open the first image for display, beware that this one is a full resolution image
            WebImageViewer1.OpenUrl(renditionInfo.DocumentPath + "/" + renditionInfo.Files[0]);

            // set pollMethod on client 
            StringBuilder CreateStartUpArrays = new StringBuilder();
            CreateStartUpArrays.Append("<script language='javascript'>");
            // Exposes the document path to client script as renderedImagesDocumentPath.
            CreateStartUpArrays.Append("var renderedImagesDocumentPath='" + renditionInfo.DocumentPath + "';");
            CreateStartUpArrays.Append("</script>");
            ClientScript.RegisterStartupScript(this.GetType(), "FBSPDocumentViewerX", CreateStartUpArrays.ToString());	
        }

        /// <summary>
        /// Splits on both slash kinds and trims each piece. "a/ ../b" yields the segment " .." and
        /// returns true, while "a/..b" has no bare ".." segment and returns false.
        /// </summary>
        private static bool HasParentSegment(string path)
        {
            foreach (string segment in path.Split('/', '\\'))
            {
                if (segment.Trim() == "..")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Marked for invocation from the client viewer. The page that gets rewritten is taken from
        /// the viewer's CurrentPage inside SaveChanges.
        /// </summary>
        [RemoteInvokable]
        public void Remote_ProcessImage(string commandName, int currentPage)
        {
            ImageCommand command = GetCommand(commandName);
            ApplyCommand(command, currentPage);
        }

        private ImageCommand GetCommand(string commandName)
        {
            ImageCommand command = null;

            // An unrecognised name leaves command null, and ApplyCommand then does nothing.
            switch (commandName)
            {
                case "Deskew":
                    command = new AutoDeskewCommand();
                    break;
                case "Despeckle":
                    command = new DocumentDespeckleCommand();
                    break;
                case "RemoveNoise":
                    command = new DocumentMedianCommand();
                    break;
                case "+90":
                    command = new RotateCommand(90);
                    break;
                case "-90":
                    command = new RotateCommand(-90);
                    break;
                case "FlipHorizontal":
                    command = new FlipCommand(FlipDirection.Horizontal);
                    break;
                case "FlipVertical":
                    command = new FlipCommand(FlipDirection.Vertical);
                    break;
            }
            return command;
        }

        private void ApplyCommand(ImageCommand command, int currentPage)
        {
            try
            {
                if (command != null)
                {
                    // Dispatches on the runtime type name. A rotation is applied as built, while
                    // the four cleanup and flip commands first set ApplyToAnyPixelFormat so the
                    // library accepts images outside each command's listed formats.
                    if (command.GetType().Name == "RotateCommand")
                    {
                        RotateCommand rotateCommand = new RotateCommand((int)((RotateCommand)command).Angle);
                        WebImageViewer1.ApplyCommand(command);
                        // After ApplyCommand the viewer's Image holds the processed result, which
                        // is what gets persisted.
                        SaveChanges(WebImageViewer1.Image);
                    }
                    else if (command.GetType().Name == "DocumentDespeckleCommand" || command.GetType().Name == "AutoDeskewCommand" || command.GetType().Name == "DocumentMedianCommand" || command.GetType().Name == "FlipCommand")
                    {
                        command.ApplyToAnyPixelFormat = true;
                        WebImageViewer1.ApplyCommand(command);
                        SaveChanges(WebImageViewer1.Image);
                    }

                }
            }
            catch
            {
                throw;
            }
        }

        private void SaveChanges(AtalaImage image)
        {
            // ImageUrl is a virtual path that MapPath turns into a disk path. CurrentPage is
            // 1-based, so page 3 becomes index 2.
            string filePath = WebImageViewer1.ImageUrl;
            string absolutedFilePath = Page.MapPath(filePath);
            int currentPageIndex = WebImageViewer1.CurrentPage - 1;

            // The source stays open because TiffFile reads from this stream; it is closed before
            // the delete below.
            FileStream file = new FileStream(absolutedFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            // The extension check is a case-insensitive suffix match. For TIFF only the current
            // frame is replaced: its directory is removed and an LZW directory of the new image is
            // inserted at the same index, keeping the other pages.
            if (absolutedFilePath.ToLower().EndsWith("tif") || absolutedFilePath.ToLower().EndsWith("tiff"))
            {
                TiffFile tf = new TiffFile();
                tf.Read(file);

                TiffDirectory td = new TiffDirectory(image, TiffCompression.Lzw);
                tf.Images.RemoveAt(currentPageIndex);
                tf.Images.Insert(currentPageIndex, td);
                tf.Save(absolutedFilePath + "_tmp");
            }
            else if (absolutedFilePath.ToLower().EndsWith("jpg"))
            {
                // A JPEG is re-encoded whole, and any other type is saved with the format detected
                // from the existing file; each write goes to a "_tmp" sibling first.
                image.Save(absolutedFilePath + "_tmp", new JpegEncoder(), null);
            }
            else
            {
                image.Save(absolutedFilePath + "_tmp", RegisteredDecoders.GetImageInfo(absolutedFilePath).ImageType, null);
            }
            file.Close();
            // The original is deleted and the temporary file renamed into its place.
            File.Delete(absolutedFilePath);
            File.Move(absolutedFilePath + "_tmp", absolutedFilePath);
            // Reopening at the same frame index makes the viewer show the updated page.
            WebImageViewer1.OpenUrl(filePath, currentPageIndex);
        }
    }
}
