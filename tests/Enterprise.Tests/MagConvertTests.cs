using System.IO;
using DORLERIA.Fortis;
using Xunit;

namespace Enterprise.Tests
{
    public class MagConvertTests
    {
        [Fact]
        public void IsMagFileKnowsTheHeader()
        {
            string dir = TestPaths.NewFolder();
            string mag = Path.Combine(dir, "doc.mag");
            string other = Path.Combine(dir, "doc.txt");
            string shortFile = Path.Combine(dir, "short.mag");
            File.WriteAllBytes(mag, new byte[] { 87, 84, 73, 0, 1, 2 });
            File.WriteAllBytes(other, new byte[] { 87, 84, 73, 1, 1, 2 });
            File.WriteAllBytes(shortFile, new byte[] { 87, 84, 73 });

            Assert.True(MagConvert.IsMagFile(mag));
            Assert.False(MagConvert.IsMagFile(other));
            Assert.False(MagConvert.IsMagFile(shortFile));
            Assert.False(MagConvert.IsMagFile(Path.Combine(dir, "missing.mag")));
        }

        [Fact]
        public void ExecuteReportsAFailedExportAsNull()
        {
            string dir = TestPaths.NewFolder();
            string mag = Path.Combine(dir, "doc.mag");
            File.WriteAllBytes(mag, new byte[] { 87, 84, 73, 0 });

            Assert.Null(MagConvert.Execute(mag, TestPaths.NewFolder()));
        }
    }
}
