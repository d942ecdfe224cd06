/*
 * Wraps one shared Stellent instance and the static Stellent export calls behind static methods
 * that Service1 calls. The busy flag lives on that single static instance, so every caller reads
 * and writes the same value. The two plain image exports turn any exception into a return of 0.
 * The text, page-info, doc-type and hit-highlight wrappers let exceptions reach the caller.
 */
using System;
using System.Text;
using DORLERIA.FortisBlue.Rendition;

namespace DORLERIA.FortisBlue.Services.RenditionService
{
    class RenditionManager
    {
        /// <summary>
        /// Created once per process during static initialization. Only its IsBusy flag is used
        /// here, because the export calls are static methods on Stellent.
        /// </summary>
        static readonly Stellent rendEngine = new Stellent();
        /// <summary>
        /// Runs GetInstance during static initialization, while this field is still null, so it
        /// ends up holding a new instance.
        /// </summary>
        public static RenditionManager rendManager = GetInstance();
        public RenditionManager(){}

        public static RenditionManager GetInstance()
        {
            if (rendManager == null)
            {
                rendManager = new RenditionManager();
            }
            return rendManager;
        }

        public static bool IsRenditionEngineBusy()
        {
            return rendEngine.IsBusy;
        }

        public static void SetBusy(bool busy)
        {
            rendEngine.IsBusy = busy;
        }

        public static int StellentExportToImageFileWithHitHighlights(string inFileName, string outFileName, int quality, StringBuilder error, int size, int[] offsets, int hitcount, int[] hitsize)
        {
            return Stellent.StellentExportToImageFileWithHitHighlights(inFileName, outFileName, quality, error, size, offsets, hitcount, hitsize);
        }

        public static int StellentExportToImageFile(string inFileName, string outFileName, int quality, StringBuilder error, int size)
        {
            try
            {
                return Stellent.StellentExportToImageFile(inFileName, outFileName, quality, error, size);
            }
            catch (Exception)
            {
                // A caught exception becomes 0. Service1 does not treat 0 as an error, since it
                // checks only for a negative page count.
                return 0;
            }
        }

        public static int StellentExportToImageFileEx(string inFileName, string outFileName, int quality, StringBuilder error, int size, int dpi, bool bColor)
        {
            try
            {
                return Stellent.StellentExportToImageFileEx(inFileName, outFileName, quality, error, size, dpi, bColor);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static int StellentGetNativeDocType(string inFileName, StringBuilder error, int size)
        {
            return Stellent.StellentGetNativeDocType(inFileName, error, size);
        }

        public static int StellentExportTextToFile(string inFileName, string outFileName, StringBuilder error, int size)
        {
            return Stellent.StellentExportTextToFile(inFileName, outFileName, error, size);
        }

        public static int StellentExportPageInfoFile(string inFileName, string outFileName, StringBuilder error, int size)
        {
            return Stellent.StellentExportPageInfoFile(inFileName, outFileName, error, size);
        }

    }
}
