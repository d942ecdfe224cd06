/*
 * Wraps a native library that renders a document to an image file, exports its text or page
 * information, or reports its native document type. Each static wrapper sets a shared busy flag,
 * runs the native call under one process-wide lock, and clears the flag before returning. A
 * managed exception from the call is logged and becomes a return value of -1; otherwise the native
 * return code is passed back unchanged. Callers supply a StringBuilder and a size for native error
 * text.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DORLERIA.FortisBlue.Rendition
{
    [Serializable]
    public class Stellent
    {
        /// <summary>
        /// Static, so this single lock object is shared by every wrapper and every instance, and
        /// only one native call runs at a time.
        /// </summary>
        static object stellentLock = new object();
        /// <summary>
        /// The wrappers set this flag before taking the lock, so it also reads true while a caller
        /// is still waiting for another call to finish.
        /// </summary>
        static bool isBusy = false;

        [DllImport("Server.StellentLib.dll")]
        public static extern int ExportToImageFileWithHitHighlights(string inFileName, string outFileName, int quality, StringBuilder error, int size,
            int[] offsets, int hitcount, int[] hitsize);

        [DllImport("Server.StellentLib.dll")]
        public static extern int ExportToImageFile(string inFileName, string outFileName, int quality, StringBuilder error, int size);
        [DllImport("Server.StellentLib.dll")]
        public static extern int ExportToImageFileEx(string inFileName, string outFileName, int quality, StringBuilder error, int size, int dpi, bool bColor);

        [DllImport("Server.StellentLib.dll")]
        public static extern int GetNativeDocType(string inFileName, StringBuilder error, int size);

        [DllImport("Server.StellentLib.dll")]
        public static extern int ExportTextToFile(string inFileName, string outFileName, StringBuilder error, int size);

        [DllImport("Server.StellentLib.dll")]
        public static extern int ExportPageInfoFile(string inFileName, string outFileName, StringBuilder error, int size);

        /// <summary>
        /// This instance property reads and writes the static field, so a value set through any
        /// instance is seen by all callers.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; }
        }

        public static int StellentExportToImageFileWithHitHighlights(string inFileName, string outFileName, int quality, StringBuilder error, int size,
            int[] offsets, int hitcount, int[] hitsize)
        {
            // The flag is set outside the try block and is cleared on both the success path and
            // the exception path.
            isBusy = true;
            try
            {
                // Waits here if another wrapper is already inside its native call.
                lock (stellentLock)
                {
                    int ret = ExportToImageFileWithHitHighlights(inFileName, outFileName, quality, error, size,
                        offsets, hitcount, hitsize);
                    // The flag is cleared while the lock is still held, just before the native
                    // result is returned.
                    isBusy = false;
                    return ret;
                }
            }
            catch (Exception e)
            {
                // Catches exceptions raised by the interop layer, such as DllNotFoundException or
                // EntryPointNotFoundException when the library or entry point cannot be loaded.
                Fortis.LogManager.LogError(e);
                isBusy = false;
                return -1;
            }
        }

        public static int StellentExportToImageFile(string inFileName, string outFileName, int quality, StringBuilder error, int size)
        {
            isBusy = true;
            try
            {
                lock (stellentLock)
                {
                    int ret = ExportToImageFile(inFileName, outFileName, quality, error, size);
                    isBusy = false;
                    return ret;
                }
            }
            catch (Exception e)
            {
                Fortis.LogManager.LogError(e);
                isBusy = false;
                return -1;
            }
        }

        /// <summary>
        /// This is the same export as ExportToImageFile, plus dpi and bColor passed unchanged to
        /// the native call.
        /// </summary>
        public static int StellentExportToImageFileEx(string inFileName, string outFileName, int quality, StringBuilder error, int size, int dpi, bool bColor)
        {
            isBusy = true;
            try
            {
                lock (stellentLock)
                {
                    int ret = ExportToImageFileEx(inFileName, outFileName, quality, error, size, dpi, bColor);
                    isBusy = false;
                    return ret;
                }
            }
            catch (Exception e)
            {
                Fortis.LogManager.LogError(e);
                isBusy = false;
                return -1;
            }
        }

        /// <summary>
        /// Passes the native type code straight back; the export wrappers below compare this code
        /// against fixed values.
        /// </summary>
        public static int StellentGetNativeDocType(string inFileName, StringBuilder error, int size)
        {
            isBusy = true;
            try
            {
                lock (stellentLock)
                {
                    int ret = GetNativeDocType(inFileName, error, size);
                    isBusy = false;
                    return ret;
                }
            }
            catch (Exception e)
            {
                Fortis.LogManager.LogError(e);
                isBusy = false;
                return -1;
            }
        }

        public static int StellentExportTextToFile(string inFileName, string outFileName, StringBuilder error, int size)
        {
            isBusy = true;
            try
            {
                lock (stellentLock)
                {
                    // The type is queried under the same lock just before the export. It writes
                    // into the same error buffer, so the export call that follows may overwrite
                    // its message.
                    int nativeFileType = GetNativeDocType(inFileName, error, size);
                    int ret = ExportTextToFile(inFileName, outFileName, error, size);
                    // Only these three type codes take the extra name step; any other value,
                    // including an error result, skips it.
                    if (nativeFileType == 1028 ||
                        nativeFileType == 1186 ||
                        nativeFileType == 1372)
                    {
                        outFileName = Fortis.StreamingUtils.RemoveInvalidCharsForHitHiliting(outFileName);
                    }
                    isBusy = false;
                    return ret;
                }
            }
            catch (Exception e)
            {
                Fortis.LogManager.LogError(e);
                isBusy = false;
                return -1;
            }
        }

        public static int StellentExportPageInfoFile(string inFileName, string outFileName, StringBuilder error, int size)
        {
            isBusy = true;
            try
            {
                lock (stellentLock)
                {
                    // This follows the same order as the text export: it gets the type first, then
                    // exports the page information, then does the extra step for the same three
                    // type codes.
                    int nativeFileType = GetNativeDocType(inFileName, error, size);
                    int ret = ExportPageInfoFile(inFileName, outFileName, error, size);
                    if (nativeFileType == 1028 ||
                        nativeFileType == 1186 ||
                        nativeFileType == 1372)
                    {
                        outFileName = Fortis.StreamingUtils.RemoveInvalidCharsForHitHiliting(outFileName);
                    }
                    isBusy = false;
                    return ret;
                }
            }
            catch (Exception e)
            {
                Fortis.LogManager.LogError(e);
                isBusy = false;
                return -1;
            }
        }
    }
}
