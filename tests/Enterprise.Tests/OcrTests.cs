using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using DORLERIA.FortisBlue.OCRServiceFactory.ServiceReference1;
using DORLERIA.FortisBlue.Server.OCRDataContracts;
using DORLERIA.FortisBlue.Services.OCRService;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// Starts the OCR service (014) on 127.0.0.1 in an application domain of its own, whose
    /// configuration names the OmniPage engine folder; unloading the domain ends the engine thread.
    /// </summary>
    public class OcrServiceFixture : IDisposable
    {
        public readonly string Address;
        public readonly string Folder = TestPaths.NewFolder();
        readonly AppDomain domain;
        readonly OcrHost host;

        public OcrServiceFixture()
        {
            // Port 0 makes the OS pick a free loopback port. The listener only reads that number
            // and is stopped again so the service host can bind the port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/OCRService/";
            listener.Stop();

            // The engine folder holds no OmniPage licence file: the engine load fails, and only
            // barcode reading, which does not use OmniPage, answers.
            string engine = Path.Combine(Folder, "engine");
            Directory.CreateDirectory(engine);
            string config = Path.Combine(Folder, "OCRService.config");
            // AppAppSettingsSection lets the custom section be read as plain add key/value pairs.
            string section = "type=\"System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\"";
            File.WriteAllText(config,
                "<configuration><configSections><section name=\"DORLERIA.ImageReadingLibrary.Support\" " + section + " /></configSections>" +
                "<DORLERIA.ImageReadingLibrary.Support><add key=\"OcrEnginePath\" value=\"" + engine + "\" />" +
                "<add key=\"OcrLicenseFile\" value=\"omnipage.lcxz\" /><add key=\"OcrLicensePassword\" value=\"\" /></DORLERIA.ImageReadingLibrary.Support>" +
                "<system.serviceModel><services><service name=\"DORLERIA.FortisBlue.Services.OCRService.Service1\"><host><baseAddresses>" +
                "<add baseAddress=\"" + Address + "\" /></baseAddresses></host><endpoint address=\"\" binding=\"basicHttpBinding\" " +
                "contract=\"DORLERIA.FortisBlue.Services.OCRService.IService1\" /></service></services>" +
                "<behaviors><serviceBehaviors><behavior name=\"\" /></serviceBehaviors></behaviors></system.serviceModel></configuration>");

            // The new domain reads the written file as its application configuration, so both the
            // service element and the library section come from it. ApplicationBase stays the test
            // folder so the same assemblies load.
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            domain = AppDomain.CreateDomain("OCRService", null, setup);
            // OcrHost is a MarshalByRefObject, so this returns a proxy, and Open runs inside the
            // new domain where that configuration applies.
            host = (OcrHost)domain.CreateInstanceAndUnwrap(typeof(OcrHost).Assembly.FullName, typeof(OcrHost).FullName);
            host.Open();
        }

        public Service1Client NewClient()
        {
            // The client is built in code; BasicHttpBinding must match the basicHttpBinding
            // endpoint in the service configuration.
            return new Service1Client(new BasicHttpBinding(), new EndpointAddress(Address));
        }

        public void Dispose()
        {
            // The host is closed before the domain is unloaded, so the service stops listening
            // before its domain goes away.
            host.Close();
            AppDomain.Unload(domain);
        }
    }

    public class OcrHost : MarshalByRefObject
    {
        ServiceHost host;

        public void Open()
        {
            // The service element is found by the full type name of Service1, which the
            // configuration names.
            host = new ServiceHost(typeof(Service1));
            host.Open();
        }

        public void Close()
        {
            host.Close();
        }
    }

    public class OcrTests : IClassFixture<OcrServiceFixture>
    {
        readonly OcrServiceFixture service;

        public OcrTests(OcrServiceFixture service)
        {
            this.service = service;
        }

        // A page with a Code 128 barcode on the left and a Code 39 barcode on the right.
        string DrawPage()
        {
            // Every call writes a page under a new name, because the fixture folder is shared by
            // all tests of the class.
            string page = Path.Combine(service.Folder, Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap bitmap = new Bitmap(1000, 300))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                // The page is 1000 px wide and each barcode is 440 px. Code 128 spans x 20..460
                // and Code 39 spans x 520..960, so x 480 falls between them.
                graphics.DrawImage(Barcode(ZXing.BarcodeFormat.CODE_128, "INV-2041"), 20, 50);
                graphics.DrawImage(Barcode(ZXing.BarcodeFormat.CODE_39, "BOX77"), 520, 50);
                bitmap.Save(page, ImageFormat.Png);
            }
            return page;
        }

        static Bitmap Barcode(ZXing.BarcodeFormat format, string value)
        {
            ZXing.BarcodeWriter writer = new ZXing.BarcodeWriter { Format = format };
            writer.Options = new ZXing.Common.EncodingOptions { Width = 440, Height = 200, Margin = 10 };
            return writer.Write(value);
        }

        [Fact]
        public void BarcodeOfTheRequestedTypeIsReadFromThePage()
        {
            // Only Code 39 is asked for, so the Code 128 on the same page must be passed over.
            OcrBarcodeFullPageRequest request = new OcrBarcodeFullPageRequest { BarcodeType = "BT_Code39", FilePath = DrawPage() };
            OcrBarcodeFullPageRespose response = service.NewClient().OcrBarcodeFullPage(request);

            Assert.Equal("0", response.ResultInfo.ResultCode);
            Assert.Equal("BOX77", response.Text);
        }

        [Fact]
        public void BarcodeZoneReadsOnlyItsRectangle()
        {
            // Right = 480 takes in the Code 128 (x 20..460) and stops short of the Code 39, which
            // starts at x 520.
            OcrBarcodeZoneRequest request = new OcrBarcodeZoneRequest { FilePath = DrawPage(), Left = 0, Top = 0, Right = 480, Bottom = 300 };
            OcrBarcodeZoneRespose response = service.NewClient().OcrBarcodeZone(request);

            Assert.Equal("0", response.ResultInfo.ResultCode);
            Assert.Equal("INV-2041", response.Text);
        }

        [Fact]
        public void MissingFileComesBackAsAFaultAndFreesTheEngine()
        {
            Service1Client client = service.NewClient();
            // No file of this name is ever written into the folder.
            OcrBarcodeFullPageRequest request = new OcrBarcodeFullPageRequest { BarcodeType = "BT_Code39", FilePath = Path.Combine(service.Folder, "missing.tif") };
            OcrBarcodeFullPageRespose response = client.OcrBarcodeFullPage(request);

            // 002 turns a result code other than "0" into an OCRException with this message
            Assert.Equal("501", response.ResultInfo.ResultCode);
            Assert.Contains("Operation Name: OcrBarcodeFullPage (Error code: 501)", response.ResultInfo.ResultMessage);
            // After the failed call the engine must report not busy, so the failure path must
            // release it.
            Assert.False(client.IsOcrEngineBusy(new IsOcrEngineBusyRequest()).IsOcrEngineBusy);
        }
    }
}
