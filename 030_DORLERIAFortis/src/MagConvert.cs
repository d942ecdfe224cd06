/*
 * Converts a container file into separate page files through a native export routine, then gathers
 * the exported files into an array ordered by page. IsMagFile checks the four-byte header; Execute
 * runs the export under a shared lock, scans the destination folder, and uses GetOriginalFilename
 * to derive each display name.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

namespace DORLERIA.Fortis
{
    public class MagConvert
    {

        [DllImport("Docimexp.dll", SetLastError = true,
         CharSet = CharSet.Ansi, 
         EntryPoint = "SOADocExportAll")]
        private static extern int SOADocExportAll([MarshalAs(UnmanagedType.LPStr)] string magFileList, [MarshalAs(UnmanagedType.LPStr)] string destDir, [MarshalAs(UnmanagedType.LPStr)] string fileName, [MarshalAs(UnmanagedType.LPStr)] string mustBeNull);
        /// <summary>
        /// Shared by every caller, so only one export runs in the native library at a time.
        /// </summary>
        private static object magConvertLock = new object();
        public MagConvert()
        {

        }

        /// <summary>
        /// Returns true only when the file opens and its first four bytes match the fixed
        /// signature; a short file, a missing file or any read error gives false.
        /// </summary>
        public static bool IsMagFile(string filepath)
        {
            try
            {
                using (FileStream fs = File.OpenRead(filepath))
                {
                    byte[] header = new byte[4];

                    if (fs.Read(header, 0, 4) == 4)
                    {
                        if (header[0] == (byte)87
                            && header[1] == (byte)84
                            && header[2] == (byte)73
                            && header[3] == (byte)0)
                        {
                            return true;
                        }
                    }

                    fs.Close();
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the native export reports a nonzero code.
        /// </summary>
        public static MagFileInfo[] Execute(string magFileName, string destDir)
        {
            int returnValue = 0;
            lock (magConvertLock)
            {
                returnValue = SOADocExportAll(magFileName, destDir, null, null);
            }
            
            if (returnValue == 0)
            {
                // Every file in destDir is scanned, and only names starting with "P" are taken as
                // pages.
                string[] pages = Directory.GetFiles(destDir);

                SortedList pageList = new SortedList();
                int pageCount = 0;

                foreach(string pageName in pages)
                {
                    int pos = pageName.LastIndexOf("\\");
                    string fileName = pageName.Substring(pos + 1);
                    if (fileName.StartsWith("P"))
                    {
                        // The digits between "P" and the first underscore give the page number,
                        // e.g. "P3_bwpage.tif" gives 3; a non-numeric value makes Convert throw.
                        string starter = fileName.Substring(1, fileName.IndexOf("_") - 1);
                        int starterIndex = Convert.ToInt32(starter, 10);
                        if (starterIndex > pageCount)
                        {
                            pageCount = starterIndex;
                        }

                        MagFileInfo magFileInfo = new MagFileInfo();
                        magFileInfo.filename = pageName;

                        magFileInfo.originalfilename = GetOriginalFilename(fileName);
                        
                        // SortedList.Add throws if two files share a page number.
                        pageList.Add(starterIndex, magFileInfo);
                    }
                }

                MagFileInfo[] pageFiles = new MagFileInfo[pageList.Count];
                int magIndex = 0;

                // Walking from 1 to the highest page number packs the entries into the array in
                // ascending order, skipping missing numbers.
                for (int i = 1; i <= pageCount; i++)
                {
                    if (pageList.Contains(i))
                    {
                        pageFiles[magIndex++] = (MagFileInfo)pageList[i];
                    }
                }

                return pageFiles;
            }

            return null;
        }

        /// <summary>
        /// Strips the page prefix and anything after a second underscore, keeping the extension:
        /// "P3_bwpage_01.tif" becomes "bwpage.tif", then "ScannedDocument"; "P2_report.pdf" gives
        /// "report.pdf".
        /// </summary>
        private static string GetOriginalFilename(string filename)
        {
            int starterPos = filename.IndexOf("_");
            string result = filename.Substring(starterPos + 1);
            int periodPos = result.LastIndexOf(".");
            string extension = result.Substring(periodPos);
            int underScorePos = result.IndexOf("_");

            if (underScorePos != -1)
            {
                result = result.Substring(0, underScorePos) + extension;
            }

            if (result == ("bwpage" + extension))
            {
                return "ScannedDocument";
            }
            else if (result == ("colorfile" + extension))
            {
                return "ColorScannedDocument";
            }

            return result;
        }

    }
}
