/*
 * Tests the rendition engine and its conversion service, each loaded into a separate application
 * domain whose configuration file is written at run time, so the code under test reads its
 * settings from that file rather than from the test runner's. RenditionFixture points the engine's
 * cache and PDF resource paths at a fresh folder. RenditionHost is created inside that domain and
 * reached through remoting; it builds the document properties and requests the engine expects.
 * RenditionServiceFixture opens the WCF service on a free loopback port and makes that same
 * address the client endpoint that RenditionFactoryManager calls. Tests call the hosts across the
 * domain boundary and check the returned bytes, names or status text.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using Atalasoft.Annotate;
using Atalasoft.Imaging;
using Atalasoft.Imaging.Codec;
using DORLERIA.Fortis;
using DORLERIA.FortisBlue.Annotations;
using DORLERIA.FortisBlue.RenditionFactory;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.FortisBlue.Services.RenditionService;
using DORLERIA.RenditionEngine;
using PdfSharp.Pdf.IO;
using Xunit;
using RectangleAnnotation = DORLERIA.FortisBlue.Annotations.AnnotationClasses.Rectangle;

namespace Enterprise.Tests
{
    /// <summary>
    /// Runs the rendition engine (031) in an application domain whose configuration names a cache
    /// folder of the test.
    /// </summary>
    public class RenditionFixture : IDisposable
    {
        /// <summary>
        /// Holds the generated configuration; the engine's cache goes in its cache subfolder, and
        /// the folder itself serves as pdfResourcePath.
        /// </summary>
        public readonly string Folder = TestPaths.NewFolder();
        /// <summary>
        /// This is a proxy to the object living in the other domain, so calls are marshalled across
        /// the boundary and every argument and result must be serializable or MarshalByRefObject.
        /// </summary>
        public readonly RenditionHost Host;
        readonly AppDomain domain;

        public RenditionFixture()
        {
            string config = Path.Combine(Folder, "Rendition.config");
            // The custom section is declared with the AppSettingsSection type so it can hold plain
            // add key/value entries; without the declaration the configuration system rejects the
            // unknown element.
            string section = "type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\"";
            // Paths are concatenated straight into the XML. cacheQuality and skipRenderFileTypes
            // are written explicitly as 0 and an empty value.
            File.WriteAllText(config,
                "<configuration><configSections><section name=\"DORLERIA.Image.Processing\" " + section + " /></configSections>" +
                "<DORLERIA.Image.Processing><add key=\"cacheBasePath\" value=\"" + Path.Combine(Folder, "cache") + "\" />" +
                "<add key=\"cacheQuality\" value=\"0\" /><add key=\"pdfResourcePath\" value=\"" + Folder + "\" />" +
                "<add key=\"skipRenderFileTypes\" value=\"\" /></DORLERIA.Image.Processing></configuration>");
            // ApplicationBase is the runner's directory, so the new domain loads the same test and
            // engine assemblies. ConfigurationFile makes configuration reads in that domain use
            // the file just written.
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            domain = AppDomain.CreateDomain("Rendition", null, setup);
            // Constructs RenditionHost inside the new domain and returns a transparent proxy; the
            // cast works only because RenditionHost derives from MarshalByRefObject.
            Host = (RenditionHost)domain.CreateInstanceAndUnwrap(typeof(RenditionHost).Assembly.FullName, typeof(RenditionHost).FullName);
        }

        public void Dispose()
        {
            // Unloading the domain drops the engine and everything it loaded; the folder on disk
            // is left in place.
            AppDomain.Unload(domain);
        }
    }

    /// <summary>
    /// Runs inside the rendition domain. Each method fills ImageDocProperties with one-element
    /// arrays, so index 0 describes the only file, with sequence number 1.
    /// </summary>
    public class RenditionHost : MarshalByRefObject
    {
        /// <summary>
        /// Exports pages of a stored file as the document service does, and returns the bytes of
        /// the first file made.
        /// </summary>
        public byte[] Output(string file, string mimeType, int pageCount, RenditionFormat format, int startPage, int endPage, PageAnnotations[] annotations)
        {
            ImageDocProperties docProps = new ImageDocProperties();
            docProps.fileID = new[] { Guid.NewGuid() };
            docProps.pageCount = new[] { pageCount };
            docProps.storagePath = new[] { file };
            docProps.sequenceNum = new[] { 1 };
            docProps.mimeType = new[] { mimeType };
            docProps.originalFileName = new[] { Path.GetFileName(file) };
            // The modification time is read from disk on each call, and fileID is a new Guid on
            // every call.
            docProps.fileLastModified = new[] { File.GetLastWriteTimeUtc(file) };
            docProps.renderedFileType = new[] { true };
            docProps.scrubSetting = FileScrubMode.None;

            ImageOperationRequest request = new ImageOperationRequest();
            request.format = format;
            request.ImageRequestOtion = ImageRequestType.PageFiles;
            request.RangeStartPage = startPage;
            request.RangeEndPage = endPage;
            request.Quality = 90;
            // JPEG pages come back one file each (exploded), a PDF as one document.
            request.ExplodedExport = format == RenditionFormat.JPG;

            // Two new Guids are passed as the leading arguments, so no call reuses the IDs of
            // another call.
            RenditionInfo info = new RenditionService().Output(Guid.NewGuid(), Guid.NewGuid(), request, docProps, annotations);
            // DocumentPath is joined to the file name by plain concatenation, so it must already
            // end with a separator. Only Files[0] is read, so for a multi-page exploded JPEG
            // export any later files are ignored.
            return File.ReadAllBytes(info.DocumentPath + info.Files[0]);
        }

        /// <summary>
        /// Renders page 1 of a stored two-page TIFF into the cache, then pages 1 to 2 of the same
        /// version, as the viewer does when paging on; returns the cached names of the second call.
        /// </summary>
        public string[] RenderFirstPageThenBoth(string file)
        {
            ImageDocProperties docProps = new ImageDocProperties();
            docProps.fileID = new[] { Guid.NewGuid() };
            docProps.pageCount = new[] { 2 };
            docProps.storagePath = new[] { file };
            docProps.sequenceNum = new[] { 1 };
            docProps.mimeType = new[] { "image/tiff" };
            docProps.originalFileName = new[] { Path.GetFileName(file) };
            docProps.fileLastModified = new[] { File.GetLastWriteTimeUtc(file) };
            docProps.renderedFileType = new[] { true };
            docProps.scrubSetting = FileScrubMode.None;
            // Both RenderPages calls share dbID and versionID, so the second call addresses the
            // same document version as the first, as a viewer paging on would.
            Guid dbID = Guid.NewGuid(), versionID = Guid.NewGuid();
            string[] imageFiles;
            int[] pageCounts;
            // Renders the range 1 to 1. Its out arrays are overwritten by the next call, which
            // renders 1 to 2, and only that second result is returned.
            new RenditionService().RenderPages(dbID, versionID, 1, 1, null, docProps, null, "", out imageFiles, new System.Collections.ArrayList(), out pageCounts);
            new RenditionService().RenderPages(dbID, versionID, 1, 2, null, docProps, null, "", out imageFiles, new System.Collections.ArrayList(), out pageCounts);
            return imageFiles;
        }
    }

    /// <summary>
    /// Starts the rendition service (037) on 127.0.0.1 in an application domain whose
    /// configuration also holds the client endpoint that RenditionFactoryManager calls.
    /// </summary>
    public class RenditionServiceFixture : IDisposable
    {
        public readonly RenditionServiceHost Host;
        readonly AppDomain domain;

        public RenditionServiceFixture()
        {
            // Binding port 0 lets the operating system pick a free port; the listener is stopped
            // at once so the service can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/RenditionService/";
            listener.Stop();

            string config = Path.Combine(TestPaths.NewFolder(), "RenditionService.config");
            // The service entry exposes Service1 over basicHttpBinding at the base address. The
            // client entry BasicHttpBinding_IStellentService points the same address at
            // IStellentService, so calls made by RenditionFactoryManager in this domain reach the
            // service hosted here.
            File.WriteAllText(config,
                "<configuration><system.serviceModel><services><service name=\"DORLERIA.FortisBlue.Services.RenditionService.Service1\"><host><baseAddresses>" +
                "<add baseAddress=\"" + address + "\" /></baseAddresses></host><endpoint address=\"\" binding=\"basicHttpBinding\" " +
                "contract=\"DORLERIA.FortisBlue.Services.RenditionService.IService1\" /></service></services>" +
                "<client><endpoint name=\"BasicHttpBinding_IStellentService\" address=\"" + address + "\" binding=\"basicHttpBinding\" " +
                "contract=\"DORLERIA.FortisBlue.Server.Rendition.IStellentService\" /></client>" +
                "<behaviors><serviceBehaviors><behavior name=\"\" /></serviceBehaviors></behaviors></system.serviceModel></configuration>");
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            domain = AppDomain.CreateDomain("RenditionService", null, setup);
            Host = (RenditionServiceHost)domain.CreateInstanceAndUnwrap(typeof(RenditionServiceHost).Assembly.FullName, typeof(RenditionServiceHost).FullName);
            // Opened in the constructor, so the service is listening before xUnit hands the
            // fixture to any test.
            Host.Open();
        }

        public void Dispose()
        {
            // Close comes before Unload because the ServiceHost lives in the domain about to be
            // unloaded.
            Host.Close();
            AppDomain.Unload(domain);
        }
    }

    public class RenditionServiceHost : MarshalByRefObject
    {
        /// <summary>
        /// Set by Open; Close must not run before Open, or host is null.
        /// </summary>
        ServiceHost host;

        public void Open()
        {
            // The service type is matched to its configuration entry by full type name.
            host = new ServiceHost(typeof(Service1));
            host.Open();
        }

        public void Close()
        {
            host.Close();
        }

        /// <summary>
        /// Converts a file to page images through the service, as the engine does for a file it
        /// cannot page itself; returns the page count and the error text.
        /// </summary>
        public string ExportToImageFile(string inFile, string outFile)
        {
            StringBuilder error = new StringBuilder(256);
            // The buffer's capacity, 256, is passed as the maximum error length, and 0 is passed
            // as the third argument as it stands.
            int pages = RenditionFactoryManager.StellentExportToImageFile(inFile, outFile, 0, error, error.Capacity);
            // Count and message are joined by one space. A one-page success with no message reads
            // "1 ", and a failure reads "-1 " followed by the reason.
            return pages + " " + error;
        }
    }

    public class RenditionServiceTests : IClassFixture<RenditionServiceFixture>
    {
        readonly RenditionServiceFixture fixture;

        public RenditionServiceTests(RenditionServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void TextFileConvertsToAPageImageThroughTheService()
        {
            string dir = TestPaths.NewFolder();
            string note = Path.Combine(dir, "note.txt");
            File.WriteAllText(note, "Invoice 2011\nPaid in full\n");

            // An empty error text leaves the result as the page count followed by a single space.
            Assert.Equal("1 ", fixture.Host.ExportToImageFile(note, Path.Combine(dir, "note.tif")));
            using (Bitmap page = new Bitmap(Path.Combine(dir, "note.tif")))
            {
                Assert.Equal(ImageFormat.Tiff, page.RawFormat);
                Assert.Equal(850, page.Width);
            }
        }

        [Fact]
        public void AFormatTheEngineCannotConvertComesBackAsAFailureWithItsReason()
        {
            string dir = TestPaths.NewFolder();
            string data = Path.Combine(dir, "archive.bin");
            // Eight bytes written to a .bin file give input the conversion refuses.
            File.WriteAllBytes(data, new byte[] { 0x50, 0x4B, 3, 4, 0, 0, 1, 2 });

            Assert.Equal("-1 The Outside In stand-in cannot convert archive.bin to images", fixture.Host.ExportToImageFile(data, Path.Combine(dir, "archive.tif")));
            // A failed conversion must leave no output file behind.
            Assert.False(File.Exists(Path.Combine(dir, "archive.tif")));
        }
    }

    public class RenditionTests : IClassFixture<RenditionFixture>
    {
        readonly RenditionFixture fixture;

        public RenditionTests(RenditionFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>A two-page TIFF of white pages with a black word on each.</summary>
        string TwoPageTiff()
        {
            string dir = TestPaths.NewFolder();
            string tiff = Path.Combine(dir, "scan.tif");
            // The encoder's second argument turns on appending, so each Save adds a page to the
            // same file instead of replacing it. Two passes give a two-page TIFF of 400 by 300
            // pixels.
            TiffEncoder append = new TiffEncoder(TiffCompression.Lzw, true);
            foreach (string text in new[] { "Page one", "Page two" })
            {
                using (Bitmap bmp = new Bitmap(400, 300))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        // The text is drawn low on the page, at y 220, away from the rectangle and
                        // the pixels that the annotation test samples.
                        g.DrawString(text, new Font(FontFamily.GenericSansSerif, 14), Brushes.Black, 60, 220);
                    }
                    new AtalaImage(bmp).Save(tiff, append, null);
                }
            }
            return tiff;
        }

        [Fact]
        public void FirstPageRendersToJpegWithItsRectangleBurntIn()
        {
            // A rectangle from (50,40) to (250,140), filled and outlined in blue.
            RectangleAnnotation rect = new RectangleAnnotation(new RectangleData(new RectangleF(50, 40, 200, 100),
                new AnnotationBrush(Color.Blue), new AnnotationPen(Color.Blue, 2), null, PointF.Empty));
            // The annotation is attached to page 1, with the rectangle serialized into Data.
            PageAnnotations page1 = new PageAnnotations { Page = 1, Annotations = new[] { new Annotation { Data = AnnotationInformation.Serialize(rect) } } };

            // Range 1 to 1 of a two-page document as JPEG, so Output returns that single page.
            byte[] jpeg = fixture.Host.Output(TwoPageTiff(), "image/tiff", 2, RenditionFormat.JPG, 1, 1, new[] { page1 });

            using (Bitmap bmp = new Bitmap(new MemoryStream(jpeg)))
            {
                Assert.Equal(ImageFormat.Jpeg, bmp.RawFormat);
                // With the output at source size, (150,90) lies inside the rectangle (x 50 to 250,
                // y 40 to 140), and (350,20) lies outside both it and the text.
                Assert.Equal(new Size(400, 300), bmp.Size);
                Color inside = bmp.GetPixel(150, 90);
                // Loose thresholds allow for JPEG compression shifting the colours.
                Assert.True(inside.B > 200 && inside.R < 60 && inside.G < 60, "pixel inside the rectangle is " + inside);
                Color outside = bmp.GetPixel(350, 20);
                Assert.True(outside.R > 200 && outside.G > 200 && outside.B > 200, "pixel outside the rectangle is " + outside);
            }
        }

        [Fact]
        public void HtmlPageRendersThroughItsPdfToJpeg()
        {
            string html = Path.Combine(TestPaths.NewFolder(), "notice.html");
            // Forty W characters make a long line of dark glyphs under the heading.
            File.WriteAllText(html, "<html><body><h1>Notice</h1><p>" + new string('W', 40) + "</p></body></html>");

            byte[] jpeg = fixture.Host.Output(html, "text/html", 1, RenditionFormat.JPG, 1, 1, null);

            using (Bitmap bmp = new Bitmap(new MemoryStream(jpeg)))
            {
                int dark = 0;
                // Scans only the top quarter of the rows and counts pixels whose brightness is
                // below 0.4. More than 200 such pixels shows text was drawn there rather than a
                // blank page.
                for (int y = 0; y < bmp.Height / 4; y++)
                    for (int x = 0; x < bmp.Width; x++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.4f)
                            dark++;
                Assert.True(dark > 200, dark + " dark pixels at the top of the page");
            }
        }

        [Fact]
        public void PagingOnKeepsTheCachedNameOfAPageAlreadyRendered()
        {
            string[] pages = fixture.Host.RenderFirstPageThenBoth(TwoPageTiff());

            // Both names must be filled after the second call, including page 1, which the first
            // call had already rendered.
            Assert.Equal(2, pages.Length);
            Assert.False(string.IsNullOrEmpty(pages[0]), "page 1 has no cached name");
            Assert.False(string.IsNullOrEmpty(pages[1]), "page 2 has no cached name");
        }

        [Fact]
        public void TwoPagesExportToATwoPagePdf()
        {
            // PDF leaves ExplodedExport false in Output, so both pages come back as a single file.
            byte[] pdf = fixture.Host.Output(TwoPageTiff(), "image/tiff", 2, RenditionFormat.PDF, 1, 2, null);

            // Import mode is enough to open the bytes and read the page count.
            using (var document = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Import))
            {
                Assert.Equal(2, document.PageCount);
            }
        }
    }
}
