/*
 * Exposes one process-wide OCR engine through static wrappers that pass each full-page, zone,
 * image, MICR and barcode request through unchanged and return the engine's string result. The
 * engine and its IsBusy flag sit in a static field, so every caller in the process shares them.
 * The wrappers never set the flag themselves; it changes only through SetBusy.
 */
using System;
using DORLERIA.FortisBlue.OAL;

namespace DORLERIA.FortisBlue.Services.OCRService
{
    internal class OCRManager
    {
        /// <summary>
        /// Declared before ocrManager, so static initialization creates the engine first, and every
        /// static method below uses this one instance.
        /// </summary>
        private static readonly OCR ocrEngine = new OCR();

        //replicating the singleton pattern
        public static OCRManager ocrManager = GetInstance();

        public OCRManager()
        {

        }

        /// <summary>
        /// Creates an instance only while the field is null; the field initializer runs this during
        /// type setup, so later calls return that same object.
        /// </summary>
        public static OCRManager GetInstance()
        {
            if (ocrManager == null)
            {
                ocrManager = new OCRManager();
            }
            return ocrManager;
        }

        public static bool IsOcrEngineBusy()
        {
            return ocrEngine.IsBusy;
        }

        public static void
        SetBusy(bool busy)
        {
            ocrEngine.IsBusy = busy;
        }

        public static string OcrFullPage(string filePath, string ocrLanguages)
        {
            return ocrEngine.ocrFullPage(filePath, ocrLanguages);
        }

        public static string OcrZone(string filePath, int left, int top, int right, int bottom, string ocrLanguages, int orientation)
        {
            return ocrEngine.ocrZone(filePath, left, top, right, bottom, ocrLanguages, orientation);
        }

        public static string OcrImage(string inputfilename, string outputfilename,Guid fileid, string archivePath, string ocrLanguages)
        {
            return ocrEngine.ocrImage(inputfilename, outputfilename,fileid, archivePath, ocrLanguages);
        }

        public static String OcrMICRZone(string MICRType, string filepath, int left, int top, int right, int bottom, int orientation)
        {
            return ocrEngine.ocrMICRZone(MICRType, filepath, left, top, right, bottom, orientation);
        }

        public static String OcrMICRFullPage(string MICRType, string filepath)
        {
            return ocrEngine.ocrMICRFullPage(MICRType, filepath);
        }

        public static String OcrBarcodeZone(string barcodeType, string filepath, int left, int top, int right, int bottom, int orientation)
        {
            return ocrEngine.ocrBarcodeZone(barcodeType, filepath, left, top, right, bottom, orientation);
        }

        public static String OcrBarcodeFullPage(string barcodeType, string filepath)
        {
            return ocrEngine.ocrBarcodeFullPage(barcodeType, filepath);
        }
    }
}
