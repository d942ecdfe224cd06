using System;
using System.IO;

namespace Enterprise.Tests
{
    static class TestPaths
    {
        public static string NewFolder()
        {
            // A new GUID per call, so no two fixtures or tests share a folder.
            string dir = Path.Combine(Path.GetTempPath(), "enterprise-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
