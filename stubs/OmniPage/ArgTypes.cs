// Part of the stand-in for the Nuance OmniPage CSDK .NET API: the argument types that 022 uses.
using System;

namespace Nuance.OmniPage.CSDK.ArgTypes
{
    public enum RECERR
    {
        RECERR_OK = 0,
        // Every licence, init and recognition call of the stand-in answers with this code.
        API_ENGINE_NOT_AVAILABLE = 1
    }

    public enum RETCODEINFO { RETCODE_NO_PROBLEM, RETCODE_WARNING, RETCODE_ERROR }

    public enum OUTPUTLEVEL { OUTPUT_FULL }

    public enum IMAGEINDEX { IMAGE_ORIGINAL }

    public enum IMG_ROTATE { IR_0, IR_90, IR_180, IR_270, IR_AUTO }

    public enum LANG_ENA { LANG_NONE, LANG_ENG }

    public enum ZONETYPE { PAGE, RECTANGLE }

    public enum FILLINGMETHOD { ZONE, OVERLAP }

    public enum RECOGNITIONMODULE { OCR, MICR }

    public enum CHKCONTROL { CC_ERROR_NO_ACTION }

    [Flags]
    public enum CHR_FILTER { CHR_ALPHA = 1, CHR_DIGIT = 2, CHR_PUNC = 4, CHR_HIPUNC = 8 }

    [Flags]
    public enum LETTERMAKEUP { RECMAKEUP_LINESTART = 1, RECMAKEUP_PARAGSTART = 2 }

    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public struct SIZE
    {
        public int cx;
        public int cy;
    }

    public struct IMG_INFO
    {
        public SIZE Size;
    }

    public struct ZONE
    {
        public RECT rectBBox;
        public ZONETYPE type;
        public FILLINGMETHOD fm;
        public RECOGNITIONMODULE rm;
        public CHR_FILTER filter;
        public string chk_sect;
        public string chk_fn;
        public CHKCONTROL chk_control;
        public int userdata;
    }

    public struct LETTER
    {
        public char code;
        public LETTERMAKEUP makeup;
    }
}
