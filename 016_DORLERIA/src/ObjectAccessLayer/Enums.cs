using System;

namespace ObjectAccessLayer
{
    // ANNOTATEFLAG is used to assign protection and visibility properties for annotations.
    public enum ANNOTATEFLAG
    {
        /// <summary>
        /// This is a bit mask: 3 is Protected (1) combined with AlwaysVisible (2).
        /// </summary>
        OAL_ANNOTATE_PROTECTEDANDALWAYSVISIBLE   = 3,
        OAL_ANNOTATE_ALWAYS_VISIBLE_ONLY         = 2,
        OAL_ANNOTATE_PROTECTED_ONLY              = 1,
        OAL_ANNOTATE_NONE                        = 0
    }

    // Controls the Auto Numbering (Bates Label creation process.
    public enum BATESCREATIONFLAG
    {
        /// <summary>
        /// These values are bit flags that may be ORed together into BATESCREATIONSETTINGS.Flags.
        /// </summary>
        OAL_SCRIPT_AUTONUM_REMOVEUNUSEDINFILE    = 0x00002000,
        OAL_SCRIPT_AUTONUM_USEEXISTEDINFILE      = 0x00001000,
        OAL_SCRIPT_SETAUTONUMBER                 = 0x00000400
    }
    public enum BATESDIGITSFLAG 
    {
        /// <summary>
        /// The numeric value is the digit count, so Digits9 pads numbers to 9 characters.
        /// </summary>
        Digits9                                  = 9,
        Digits8                                  = 8,
        Digits7                                  = 7,
        Digits6                                  = 6,
        Digits5                                  = 5,
        Digits4                                  = 4,
        Digits3                                  = 3,
        Digits2                                  = 2,
        Digits1                                  = 1
    }
    public enum BATESFONTCOLORFLAG
    {
        /// <summary>
        /// Colours use the Windows COLORREF layout 0x00BBGGRR, so red is held in the low byte.
        /// </summary>
        Blue                                     = 0x00FF0000,
        Green                                    = 0x0000FF00,
        Red                                      = 0x000000FF,
        Black                                    = 0   
    }
    public enum BATESFONTSIZEFLAG
    {
        FontSize36                               = 36,
        FontSize28                               = 28,
        FontSize24                               = 24,
        FontSize20                               = 20,
        FontSize16                               = 16,
        FontSize14                               = 14,
        FontSize12                               = 12,
        FontSize10                               = 10,
        FontSize8                                = 8
    }
    public enum BATESFONTSTYLEFLAG
    {
        Bold                                     = 1,
        Normal                                   = 0
    }

    public enum BATESLOCATIONFLAG
    {
        BOTTOMRIGHT                              = 3,
        BOTTOMLEFT                               = 2,
        TOPRIGHT                                 = 1,
        TOPLEFT                                  = 0
    }

    /* Represents available Image export file formats for Black and white Images*/
    public enum BWPAGEFORMAT
    {
        /// <summary>
        /// The values are native format codes and must not be renumbered.
        /// </summary>
        TIFF_G4_MULTIPG                   = 22624,    /* Max 24 images per pg*/                                                                              
        PCX_MONO                          = 22623,
        TIFF_G4                           = 22622,
        TIFF_G3                           = 22621,
        TIFF_G3_MOD                       = 22620
    }

    /* Represents available Image export file formats for Color Images*/
    public enum COLORPAGEFORMAT
    {
        TARGA_32BIT                       = 22659,
        TARGA_16MB_COLORS                 = 22658,
        TARGA_64K_COLORS                  = 22657,
        TARGA_256_COLORS                  = 22656,
        WINDOWS_BMP_16MB_COLORS           = 22655,
        WINDOWS_BMP_256_COLORS            = 22654,
        WINDOWS_BMP_16_COLORS             = 22653,
        TIFF_JPEG                         = 22652,
        TIFF_16MB_COLORS                  = 22651,
        TIFF_64K_COLORS                   = 22650,
        TIFF_256_COLORS                   = 22649,
        PCX_16MB_COLORS                   = 22648,
        PCX_256_COLORS                    = 22647,
        PCX_16_COLORS                     = 22646,
        JPEG                              = 22645
    }

    /* supported data types for customizing databases. */
    public enum DATATYPE
    {
        Decimal                           = 3,
        Date                              = 9,
        /// <summary>
        /// The values follow ODBC SQL type codes, and negative codes are valid.
        /// </summary>
        Longvarbinary                     = -4,
        Datetime                          = 11,
        Real                              = 7,
        Fload                             = 6,
        Double                            = 8,
        Numeric                           = 2,
        Interger                          = 4,
        Smallint                          = 5,
        Longvarchar                       = -1,
        Varchar                           = 12,
        Character                         = 1
    }

    /* Flags for fetching Data types. */
    public enum DOCTYPEFLAG
    {
        AllUserViewableNonCOLDDocTypes    = 3,
        /// <summary>
        /// Each value sets 0x8000 on top of a base value: 32771 is 3 plus 0x8000, and 32783 is 15
        /// plus 0x8000.
        /// </summary>
        AllNonCOLDDocTypes                = 32771,
        AllUserViewableDocTypes           = 15,
        AllDocTypes                       = 32783
    }

    // Import Page Separation flags
    public enum ImportPageSeperation
    {
        None             = 4,
        BarcodeSeperation= 3,
        BlankPage        = 2,
        PageCount        = 1,
        Single           = 0
    }

    public enum PAGEORENTATION
    {
        Landscape                         = 2,
        Portrait                          = 1
    }

    // Resolution of the Scanned pages
    public enum PAGERESOLUTION
    {
        DPI_1200                          = 1200,
        DPI_600                           = 600,
        DPI_300                           = 300,
        DPI_150                           = 150,
        DPI_75                            = 75
    }

    // Corresponds to the TYPE_ORIENTATION defined in MAGDEFS.H to rotate a page or document when viewed.
    public enum PAGEROTATION
    {
        /// <summary>
        /// The values count quarter turns: the value multiplied by 90 gives the degrees.
        /// </summary>
        ROTATE_270                        = 3,
        ROTATE_180                        = 2,
        ROTATE_90                         = 1,
        ROTATE_NONE                       = 0
    }

    // Paper sizes to use as a scanning option.
    public enum PAGESIZE
    {
        Size11X17                         = 256,
        A4                                = 9,
        A3                                = 8,
        Legal                             = 5,
        Letter                            = 1
    }

    // Different kinds of pages available within an IBMS document. Corresponds to the TYPE_GRAPHICTYPE flags defined in MAGDEFS.H.
    public enum PAGETYPE
    {
        /// <summary>
        /// These are bit values (1, 2, 4) taken from the native graphic type flags.
        /// </summary>
        TEXT                              = 1,
        COLOR_IMAGE                       = 4,
        MONO_IMAGE                        = 2
    }

    //PDF CompressionType
    public enum PDFCOMPRESSION
    {
        COMPRESSION_10                    = 10,
        COMPRESSION_9                     = 9,
        COMPRESSION_8                     = 8,
        COMPRESSION_7                     = 7,
        COMPRESSION_6                     = 6,
        COMPRESSION_5                     = 5,
        COMPRESSION_4                     = 4,
        COMPRESSION_3                     = 3,
        COMPRESSION_2                     = 2,
        COMPRESSION_1                     = 1
    }

    //PDF Format for the Arvies
    public enum PDFFORMAT
    {
        PDF_A1B                           = 1,
        PDF_NORM                          = 0
    }

    public enum QUERYATTRIBUTES
    {
        /// <summary>
        /// Bit flags that may be combined. NO_PARENT_CONDITIONS sits well above the other bits.
        /// </summary>
        NO_PARENT_CONDITIONS              = 0x00010000,
        VERSION_PPT                       = 128,
        VERSION_EXCEL                     = 64,
        VERSION_WORD                      = 32,
        JOIN_VERSIONINFO                  = 16,
        FIELD_CHANGED                     = 8,
        FIELD_DELETED                     = 4,
        DOCTYPE_DELETED                   = 2,
        CONTAINER_DELETED                 = 1,
        ATTRIBUTES_NONE                   = 0
    }

    // Defines the continuation type for queries / query lines
    public enum QUERYCONTINUATION
    {
        InReverse                         = 8,   /* Combine this line with next query line in InReverse operator. */
        In                                = 7,   /* Combine this line with next query line in In operator. */
        Else                              = 6,   /* Possible else statement. */
        Then                              = 5,   /* (No Longer Used). */
        NotEqual                          = 4,   /* Combine this line with next query line in NotEqual operator. */
        Equal                             = 3,   /* Combine this line with next query line in Equal operator. */
        And                               = 2,   /* Combine this line with next query line in AND operator. */
        Or                                = 1,   /* Combine this line with next query line in OR operator. */
        /// <summary>
        /// A sequence of query lines must end with None.
        /// </summary>
        None                              = 0    /* Last query line in the sequence. */
    }

    // Query conditional operator types supported by OAL
    public enum QUERYOPERATOR
    {
        /// <summary>
        /// The values are not in numeric order, but each value is fixed by the engine.
        /// </summary>
        IsEmpty                           = 9,
        Assignment                        = 14,
        NotIn                             = 13,
        InOperator                        = 12,
        IsNotEmpty                        = 11,
        DoesNotContain                    = 10,
        FullTextOperator                  = 8,
        Contains                          = 7,
        GreaterThanOrEqualTo              = 6,
        GreaterThan                       = 5,
        LessThanOrEqualTo                 = 4,
        LessThan                          = 3,
        EqualTo                           = 2,
        NotEqualTo                        = 1
    }

    // Defines a query sort according to document name.
    public enum QUERYSORTFLAG
    {
        DESCENDING                        = 2,
        ASCENDING                         = 1
    }

    /* Indicates redactions and then lets you process them accordingly.*/
    public enum REDACTIONFLAG
    {
        /// <summary>
        /// Zero means some redactions exist, not none, so do not treat zero as empty.
        /// </summary>
        NO_REDACTIONS                     = 2,  /* No redactions exist. */
        ALL_REDACTIONS                    = 1,  /* All redactions exist. */
        OTHER_REDACTIONS                  = 0   /* Some redactions exist. */
    }

    /* Operational type of the station */
    public enum STATIONTYPE
    {
        View                              = 4,
        Edit                              = 3,
        SysAdmin                          = 2,
        DbAdmin                           = 1,
        Scan                              = 0
    }
}
