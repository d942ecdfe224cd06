using System.IO;
using DORLERIA.Fortis;
using DORLERIA.FortisBlue.DataContracts;
using DORLERIA.FortisBlue.ServiceModel;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class MagConvertTests : IClassFixture<QueueFixture>
    {
        readonly QueueFixture fixture;

        public MagConvertTests(QueueFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void IsMagFileKnowsTheHeader()
        {
            string dir = TestPaths.NewFolder();
            string mag = Path.Combine(dir, "doc.mag");
            string other = Path.Combine(dir, "doc.txt");
            string shortFile = Path.Combine(dir, "short.mag");
            // The first two files differ only in the fourth byte and the third stops after three
            // bytes, so the header check must accept only the first.
            File.WriteAllBytes(mag, new byte[] { 87, 84, 73, 0, 1, 2 });
            File.WriteAllBytes(other, new byte[] { 87, 84, 73, 1, 1, 2 });
            File.WriteAllBytes(shortFile, new byte[] { 87, 84, 73 });

            Assert.True(MagConvert.IsMagFile(mag));
            Assert.False(MagConvert.IsMagFile(other));
            Assert.False(MagConvert.IsMagFile(shortFile));
            // A path with no file behind it yields false rather than throwing.
            Assert.False(MagConvert.IsMagFile(Path.Combine(dir, "missing.mag")));
        }

        // A MAG file imported through DocumentService: 016 hands it to MagConvert (030), whose
        // native Docimexp.dll is the stand-in that 030's output carries; the export fails, and
        // the import reports the code's conversion failure.
        [Fact]
        public void AMagImportComesBackWithTheConversionFailure()
        {
            IDocumentService documents = fixture.NewClient<IDocumentService>("DocumentService.svc");
            // The upload's four bytes are the start of the accepted header above, so the import
            // takes the MAG path.
            UploadResponse upload = documents.Upload(new UploadRequest { UserInfo = fixture.Session(), DatabaseID = fixture.DatabaseID, DestinationFolderID = fixture.SourceFolderID, Bytes = new byte[] { 87, 84, 73, 0 }, SequenceNumber = 1, OriginalFilename = "scan.mag", Source = CaptureSource.Import });
            ImportResponse import = documents.Import(new ImportRequest
            {
                UserInfo = fixture.Session(), FileInfo = new[] { upload.UploadID.ToString() },
                Import = new ImportInfo { DBID = fixture.DatabaseID, DestinationFolderOrInboxID = fixture.SourceFolderID, TypeID = fixture.TypeID, Name = "Scan", FieldData = new object[] { "Scan" }, ImageEnhancementSettings = new ImageEnhancementSettings() },
            });
            Assert.NotEqual("0", import.ResultInfo.ResultCode);
            string log = File.ReadAllText(Path.Combine(fixture.Folder, "log", "FortisBlueServices.log"));
            Assert.Contains("The MAG file could not be converted.", log);
            // The failure must come from the conversion, not from the native library failing to
            // load.
            Assert.DoesNotContain("DllNotFoundException", log);
        }
    }
}
