// Stand-in for the Nuance OmniPage CSDK engine calls (RecAPI, RecAPIPlus). The recognition engine
// cannot be had here: setting a licence, starting the engine and every recognition step answer
// with RECERR.API_ENGINE_NOT_AVAILABLE, so a text or MICR request ends in the caller's error path.
// Freeing an image, quitting and the error look-ups succeed.
using System;
using Nuance.OmniPage.CSDK.ArgTypes;

namespace Nuance.OmniPage.CSDK
{
    public static class RecAPI
    {
        public const int IMGF_FIRSTPAGE = 0;

        const string NotAvailable = "The OmniPage recognition engine is not installed.";

        public static RECERR kRecSetLicense(string licenseFile, string password) { return RECERR.API_ENGINE_NOT_AVAILABLE; }

        public static RECERR kRecLoadImgF(int sid, string fileName, out IntPtr hImg, int page)
        {
            hImg = IntPtr.Zero;
            return RECERR.API_ENGINE_NOT_AVAILABLE;
        }

        public static RECERR kRecGetImgInfo(int sid, IntPtr hImg, IMAGEINDEX index, out IMG_INFO info)
        {
            info = new IMG_INFO();
            return RECERR.API_ENGINE_NOT_AVAILABLE;
        }

        public static RECERR kRecSetLanguages(int sid, LANG_ENA[] languages) { return RECERR.API_ENGINE_NOT_AVAILABLE; }

        public static RECERR kRecInsertZone(IntPtr hImg, IMAGEINDEX index, ZONE zone, int position) { return RECERR.API_ENGINE_NOT_AVAILABLE; }

        public static RECERR kRecSetImgRotation(int sid, IMG_ROTATE rotation) { return RECERR.API_ENGINE_NOT_AVAILABLE; }

        public static RECERR kRecPreprocessImg(int sid, IntPtr hImg) { return RECERR.API_ENGINE_NOT_AVAILABLE; }

        public static RECERR kRecRecognize(int sid, IntPtr hImg) { return RECERR.API_ENGINE_NOT_AVAILABLE; }

        public static RECERR kRecGetLetters(IntPtr hImg, IMAGEINDEX index, out LETTER[] letters)
        {
            letters = new LETTER[0];
            return RECERR.API_ENGINE_NOT_AVAILABLE;
        }

        public static RECERR kRecFreeImg(IntPtr hImg) { return RECERR.RECERR_OK; }

        public static RETCODEINFO kRecGetErrorInfo(RECERR rc, out string name)
        {
            name = rc.ToString();
            return rc == RECERR.RECERR_OK ? RETCODEINFO.RETCODE_NO_PROBLEM : RETCODEINFO.RETCODE_ERROR;
        }

        /// <summary>
        /// This always gives code 0 and one fixed text, whatever call failed last; the engine's
        /// kRecGetLastError reports the last error that occurred.
        /// </summary>
        public static RETCODEINFO kRecGetLastError(out int lastErrorCode, out string description)
        {
            lastErrorCode = 0;
            description = NotAvailable;
            return RETCODEINFO.RETCODE_NO_PROBLEM;
        }

        public static RETCODEINFO kRecGetErrorUIText(RECERR rc, int lastErrorCode, string description, out string uiText)
        {
            uiText = rc == RECERR.RECERR_OK ? "" : description;
            return RETCODEINFO.RETCODE_NO_PROBLEM;
        }
    }

    public static class RecAPIPlus
    {
        public static RECERR RecInitPlus(string company, string product) { return RECERR.API_ENGINE_NOT_AVAILABLE; }

        public static RECERR RecQuitPlus() { return RECERR.RECERR_OK; }

        public static RECERR RecSetOutputLevel(int sid, OUTPUTLEVEL level) { return RECERR.API_ENGINE_NOT_AVAILABLE; }

        public static RECERR RecSetOutputFormat(int sid, string format) { return RECERR.API_ENGINE_NOT_AVAILABLE; }

        public static RECERR RecProcessPagesEx(int sid, string outputFile, string[] imageFiles, object formTemplates) { return RECERR.API_ENGINE_NOT_AVAILABLE; }
    }
}
