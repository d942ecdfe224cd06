using System;
using System.Linq;

namespace ObjectAccessLayer
{
    // The Oal_security structure lets you pass security information for adding or modifying security records.
    public class SECURITY
    {
        public int flags;				// For future use.
        public string sUserName;			// Name of the user.
    }

    /// <summary>
    /// Describes one index field of a document type; the same record is reused for query prompts,
    /// missing fields and document data.
    /// </summary>
    public class FIELDINFO
    {
        public int ID; 				// Unique identifier for the field.
        public string Name; 			// Name of the field.
        public int dataType; 			// Data type of the field. 
        public int size; 				// Size of the field in characters or digits.
        public bool readOnly; 			// Value of TRUE if the field cannot be changed.
        public bool systemEntered; 		// Value of TRUE if the system fills in the field. 
        public bool isHidden; 			// Value of TRUE if the field is hidden. If the value is FALSE,
                        // the field can be displayed in folder searches and query searches.
        public bool hasFormat; 			// If the value is TRUE, the field has a format.
        public bool hasPicklist; 		// If the value is TRUE, the field has a picklist.
        public string picklistName; 		// Name of the picklist.
        public string formatName; 		// Name of the format.
        public string formatString; 		// For informational purposes only.
        public bool isRequired; 		// If the value is TRUE, the field requires an entry.
        public bool isUnique; 			// If the value is TRUE, the field does not allow duplicate entries.
        public bool isMultiValue; 		// If the value is TRUE, the field allows multiple entries per document.
        public bool DisplayAsMultiLine; 	// If the value is TRUE, the field has at least two lines and is used for
                                // Zonal Field OCR in the Document Imaging application.
        public bool hasQuickFindIndex; 	// The field is indexed.
        public int minimumNumberOfCharacters; // Minimum number of characters the user can enter in the field.
        public int maximumNumberOfCharacters; // Maximum number of characters the user can enter in the field.
        public double minimumValue;		// Minimum value the user can enter.
        public double maximumValue;		// Maximum value the user can enter.
        public DateTime minimumDate; 		// Minimum date the user can enter.
        public DateTime maximumDate; 		// Maximum date the user can enter.
        /// <summary>
        /// Expected to match the length of pSECURITY; nothing here enforces that.
        /// </summary>
        public int numOfSecurityStructs; 	// The number of user and user group security restrictions for this field.
        public SECURITY[] pSECURITY;		// Array of security structures.
        public bool hasNestedPicklist; 	// If the value is TRUE, the field has a nested picklist.
        public string NestedPicklistName;	// Name of the nested picklist.
        public int NestedLevel; 		// The number of hierarchical levels that have been defined for the nested picklist.
        public string ParentFieldName; 	// If there is a parent field that influences the nested
                                // picklist choices, its name is returned here.
        public string[] ChildFieldNames;	// Child Field Names for Nested Picklist
        /// <summary>
        /// Mirrors the COLD flags kept on the document type records.
        /// </summary>
        public bool isCOLDIndexOnly;		// If the value is TRUE, the field is a COLD barcode-only Index field.
    }

    // OALIMAGEINFO structure contains information about the source images for a document.
    public class OALIMAGEINFO
    {
        public string imageFilePath; 		// For informational purposes only.
        public string[] imageFiles;		// Source image filenames.
    }

    /// <summary>
    /// One exported page with the file that holds it; Page is unsigned, so it is never negative.
    /// </summary>
    public class EXPORTPAGEINFO
    {
        public uint Page;			// Page number.
        public string PageFilePath;		// File path for the first matching file in which the page is present
        public string PageExtension;		// Extension for the first matching file in which the page is present
    }

    /// <summary>
    /// Wraps the exported pages so a call can return them as a single result.
    /// </summary>
    public class EXPORTIMAGEINFO
    {
        public EXPORTPAGEINFO[] ExportImageFiles;
    }

    // The ONEJPEGPAGEINFO structure returns information about JPEG images that have been made available by the call to GetJPEGPages.
    public class ONEJPEGPAGEINFO
    {
        public uint MAGPageNum;		// MAG Page number of the matching Magnifi page.
        /// <summary>
        /// When true, SplitedPageNum identifies the part of the split page this image holds.
        /// </summary>
        public bool SplitedFlag;		// Flag indicating whether this image is result of previous split
        public uint SplitedPageNum;		// Splitted Page Number
        public string JPEGPagePathAndName;	// Image File Path and Name for the matching JPEG image.
        public string JPEGPageName;		// Image File Name for the matching JPEG image file. This is redundant with the string above.
    };

    // The JPEGPAGEINFO structure contains information about JPEG images made available by the GetJPEGPages function.
    public class JPEGPAGEINFO
    {
        public ONEJPEGPAGEINFO[] JPEGFiles;	// An array of ONEJPEGPAGEINFO structures.
    };

    /// <summary>
    /// Pairs field definitions with values in the same way as DOCUMENTINFO, so data[i] belongs to
    /// fields[i].
    /// </summary>
    public class MISSINGFLDINFO
    {
        public FIELDINFO[] fields;
        public object[] data;
    };

    // The Oal_documentInfo structure returns information about a specific document.
    public class DOCUMENTINFO
    {
        public uint ID; 			// Unique identifier of the document that is returned from SetupDocument.
        public uint typeID; 		// Unique identifier (ID) of the document type.
        public string typeName; 		// Document type name.
        public OALIMAGEINFO imageInfo;	// Structure that contains information about the source image files for the document.
        public FIELDINFO[] fields; 	// Array of field definition structures.
        /// <summary>
        /// Keep this array the same length and order as fields, because values are matched to
        /// fields by position.
        /// </summary>
        public object[] data; 		// Array of data in the current document that corresponds to the specified index field names in fields.
                        // The data is indexed according to the document's field order, and contains objects of the type indicated by datatype.
        public bool isCOLDInSetupType; 	// If the value is TRUE, the document type is a source for COLD data.
        public bool isCOLDInProductionType; 	 // If the value is TRUE, the document type is a COLD-Only document type.
        public bool isVersionedType; 	// If the value is TRUE, the document type is a versioned document type.
        public bool isAutoNumType; 	// If the value is TRUE, the document type document IDs are automatically generated.
        public bool isSearchAnnType; 	// If the value is TRUE, the document type supports full-text search annotations.
        public bool isFulltextType; 	// If the value is TRUE, the document type allows full-text searching.
        public bool isCheckedOut; 		// If the value is TRUE, the document is checked out.
        public string checkedOutUserName; 	// Name of the user who checked out the document.
    }

    // The Oal_documentTypeInfo structure contains information about document types.
    public class DOCTYPEINFO
    {
        public uint typeID; 		// Unique identifier (ID) of the document type.
        public string typeName; 		// Document type name.
        public bool isCOLDInSetupType; 	// If the value is TRUE, the document type can be used for COLD searches in the Setup Station.
        public bool isCOLDInProductionType; // If the value is TRUE, the document type is a COLD-Only document type.
        public bool isVersionedType; 	// If the value is TRUE, the document type is a versioned document type.
        public bool isAutoNumType; 	// If the value is TRUE, the document type document IDs are automatically generated.
        public bool isSearchAnnType; 	// If the value is TRUE, the document type supports full-text search annotations.
        public bool isFulltextType; 	// If the value is TRUE, the document type allows full-text searching.
    }

    /// <summary>
    /// Holds the type flags of DOCTYPEINFO without the ID and name, and adds the display field.
    /// </summary>
    public class DOCTYPEEXTRAINFO
    {
        // If the value is TRUE, the document type can be used for COLD searches in the Setup Station.
        public bool isCOLDInSetupType;
        public bool isCOLDInProductionType; // If the value is TRUE, the document type is a COLD-Only document type.
        public bool isVersionedType; 	// If the value is TRUE, the document type is a versioned document type.
        public bool isAutoNumType; 	// If the value is TRUE, the document type document IDs are automatically generated.
        public bool isSearchAnnType; 	// If the value is TRUE, the document type supports full-text search annotations.
        public bool isFulltextType; 	// If the value is TRUE, the document type allows full-text searching.
        public string DisplayField;         // specifies the Display Field for a Document Type
    }

    // The Oal_resultInfo structure defines a query result.
    public class RESULTINFO
    {
        /// <summary>
        /// There is one count per query, so the total of these counts is the number of entries
        /// expected in documents.
        /// </summary>
        public uint[] resultSetCounts;		// An array of integers specifying the count of documents in each query.
        public DOCUMENTINFO[] documents;	// An array of documents in the query, with the document ID, type (ID and name),
                        // source images, and an array of fields from the Oal_documentInfo structures.
    }

    // The QUERYSORTOVERRIDEINFO structure overrides the sort fields in a predefined query with customized sort fields.
    public class QUERYSORTOVERRIDEINFO
    {
        /// <summary>
        /// For example "Invoice:Date,Invoice:Amount" sorts first by Date and then by Amount.
        /// </summary>
        public string pSortFields;		// Comma-delimited string of sort fields. The sort fields specify the document
                        // type name followed by a colon, followed by the field name as in "DocType:FieldName".
        public uint wTabNum;		// Reserved for future use. Set to zero.
    }

    // The MAGPAGEINFO structure records information about a page in a MAG file.
    public class MAGPAGEINFO
    {
        public uint wPgNum; 		// Page number.
        /// <summary>
        /// These are enum values and not degrees; ROTATE_90 is stored as 1.
        /// </summary>
        public PAGETYPE bDataType; 		// Type of page. Must always be present to allow a person to choose another page-type.
        public PAGEROTATION bRotation; 		// 270, 180, 90, or 0 degrees of rotation. Must always be present to allow the
                        // ability to rotate the page.
        public sbyte bBitsPixel; 		// Number of bits per pixel. This value is only set on the GetPageInfo call if the
                        // Page type is OAL_MONO_IMAGE or OAL_COLOR_IMAGE
        public uint wWidth; 		// Width of the page. This is the displayed width in pixels.
        public uint wHeight; 		// Height of the page. This is the displayed height in pixels.
        public uint wHRes; 		// Horizontal resolution of the page.
        public uint wVRes; 		// Vertical resolution of the page.
        public string szPath; 		// If Page type is an image, then this is the the image file path.
    }

    /// <summary>
    /// The page counts are kept separately, so nTextPgs plus nMonoPgs plus nColorPgs should equal
    /// nPages.
    /// </summary>
    public class DOCUMENTPROPERTIES
    {
        public uint nPages; 		// Page Count
        public uint nTextPgs; 		// Text Page Count
        public uint nMonoPgs; 		// Mono Page Count
        public uint nColorPgs; 		// Color Page Count
        public string Description; 		// Document Description
        public string Creator; 		// Document Creator
        /// <summary>
        /// Nullable because a document may carry no timestamps; IBDOCUMENTINFO uses non-nullable
        /// dates instead.
        /// </summary>
        public DateTime? tCreatedTime; 	// Document Created Time
        public DateTime? tModifiedTime; 	// Document Last Modified Time
        public MAGPAGEINFO[] pageInfo; 	// Array of Magpage infos for the images
        public string MagPath; 		// Magnifi File Path
    }

    /// <summary>
    /// One major version can hold several minor versions, and IsMaster marks one of them.
    /// </summary>
    public class VERSIONDOCUMENTINFO
    {
        public uint ID; 			// Document ID
        public uint MajorVersion; 		// One of the Major Version Numbers
        public uint MinorVersion; 		// One of the Minor Version Numbers
        public bool IsMaster; 		// Flag indicating whether the version is Master for Major Version
    }

    public class PRODINFO
    {
        public uint SerialNumber;		// Serial Number
        public uint wMajorVersion;		// Major Version of the product
        public uint wMinorRevision;		// Minor Revision Version
        public uint wMaintRevision;		// Maintenance Revision
        public string ServicePack;		// Service Pack level of installation
        public string ProductType;		// VisualEdge or QKeyPlus
    }

    public class DBINFO
    {
        public uint ID;	// Database ID
        public string Name;	// Database Name
    }

    // The FOLDERINFO structure contains information about all the folders within a specified location in the archive.
    public class FOLDERINFO
    {
        public uint ID; 			// Unique identifier of a folder.
        public string Name; 		// Name of the folder.
        /// <summary>
        /// The tree is recursive, so an empty or null array marks a leaf folder.
        /// </summary>
        public FOLDERINFO[] childFolders; 	// An array of Oal_folderInfo structures of subfolders of the specified folder.
    }

    // The QUERYSETINFO structure contains information about all the query sets within a specified location in the archive.
    public class QUERYSETINFO
    {
        public uint ID; 			// Unique identifier of a query set.
        public string Name; 		// Name of the query set.
        /// <summary>
        /// The tree is recursive in the same way as FOLDERINFO.
        /// </summary>
        public QUERYSETINFO[] childQuerySets; // An array of Oal_querySetInfo structures of subquery sets of the specified query set.
    }

    // This structure represents one query with its query ID and query name
    public class AQUERYINFO
    {
        public uint QueryID;		// Query ID
        public string QueryName;		// Query Name
    };

    /// <summary>
    /// A single query criterion; the lines are read in order, and the continuation value joins each
    /// line to the next one.
    /// </summary>
    public class BROWSEQUERYLINE
    {
        public string fieldName;		// Name of the field this particular query criteria belongs to
        public QUERYOPERATOR operatorType;	// Operator type. For example: <, >, =, NotEqual, StartsWith and EndsWith, InStringOperator etc.
        public string searchData;		// Criteria data
        public QUERYCONTINUATION continuationType; // Type of continuation. Possible values could be QUERY_AND or QUERY_OR
    }

    public class BROWSEQUERYDOCTYPE
    {
        public string docTypeName;		// Document Type Name
        public BROWSEQUERYLINE[] queryLines;	// Array of Querylines, each belonging to this query's document type specified
    }

    public class OALQUERYDISPLAY
    {
        public string docTypeName;		// Document Type Name
        /// <summary>
        /// This one string carries both the display field names and the sort field names.
        /// </summary>
        public string DisplayFields;		// Display and Sort Field names
        public string SortFields;		// Name of the Sort field
    }

    public class OALQUERYLINE
    {
        public string docTypeName;		// Name of the document type this query line is associated with.
        public string fieldName;		// Name of the field this particular query criteria belongs to
        public QUERYOPERATOR operatorType;	// Operator type. For example: <, >, =, NotEqual, StartsWith and EndsWith, InStringOperator etc.
        public string searchData;		// Criteria data
        public QUERYCONTINUATION continuationType; // Type of continuation. Possible values could be QUERY_AND or QUERY_OR
        /// <summary>
        /// Gives the order in which lines from different document types are evaluated.
        /// </summary>
        public uint Precedence;		// Query Precedence to determine order of the queries
    }

    public class OALQUERYDEFINITIONS
    {
        public OALQUERYLINE[] queryLines;		// Array of 'Oal_queryLine' structures.
        public OALQUERYDISPLAY[] queryDisplays;	// An array of 'Oal_queryDisplay' structures
    }

    /// <summary>
    /// A prompt the user fills in when a query runs; promptResult carries the value the user
    /// entered.
    /// </summary>
    public class QUERYPROMPT
    {
        public FIELDINFO[] fields;
        public string promptString;
        public string promptResult;
        /// <summary>
        /// Stored as a raw 16-bit value and not as QUERYOPERATOR, so callers must cast it.
        /// </summary>
        public UInt16 operatorType;
    };

    public class QUERYINFO
    {
        public string[] typeNames;
        public QUERYPROMPT[] queryPrompts;
    };

    public class PICKLISTINFO
    {
        public string Item;   		// Value of the picklist item.
        public string Alias1; 		// An optional alias for the Picklist item.
        public string Alias2; 		// An optional alias for the Picklist item.
        public string Alias3; 		// An optional alias for the Picklist item.
        public string Alias4; 		// An optional alias for the Picklist item.
        public string Alias5; 		// An optional alias for the Picklist item.
        /// <summary>
        /// This is an unsigned flag; any value other than zero means the item is inactive.
        /// </summary>
        public uint InactiveFlag;		// Nonzero if item is inactive, zero if item is active.
    }

    public class PICKLISTSINFO
    {
        public string PicklistName;
        public PICKLISTINFO[] PicklistItems;
    }

    /// <summary>
    /// Items form a tree linked through ParentItemID and ItemID; ItemLevel gives the depth.
    /// </summary>
    public class NESTEDPICKLISTINFO
    {
        public string Item; 		// Value of the picklist item.
        public string Alias1; 		// An optional alias for the Picklist item.
        public string Alias2; 		// An optional alias for the Picklist item.
        public string Alias3; 		// An optional alias for the Picklist item.
        public string Alias4; 		// An optional alias for the Picklist item.
        public string Alias5; 		// An optional alias for the Picklist item.
        public uint ItemID; 		// The Nested Picklist Item ID.
        public uint ItemLevel; 		// The Level number for the child items.
        public uint ParentItemID; 	// Identifies the parent item of the nested items in the next written level.
        public uint InactiveFlag;		// Nonzero if item is inactive, zero if item is active.
    }

    public class NESTEDPICKLISTSINFO
    {
        public string NestedPicklistName;
        public NESTEDPICKLISTINFO[] NestedPicklistItems;
    }

    public class IBDOCUMENTINFO
    {
        public uint nSize; 		// File Size
        public uint nPages; 		// Page Count
        public uint nTextPgs; 		// Text Page Count
        public uint nMonoPgs; 		// Mono Page Count
        public uint nColorPgs; 		// Color Page Count
        public string Description; 		// Document Description
        public string Creator; 		// Document Creator
        public string FileName; 		// File Name
        public DateTime tCreatedTime; 	// Document Created Time
        public DateTime tModifiedTime; 	// Document Last Modified Time
    }

    public class USERINFO
    {
        public string UserName;		// as stored in the database
        public string UserEmail;		// as stored in the database
    }

    public class DOCRELATEDQUERYINFO
    {
        public string queryName;		// Query Name
        public uint queryID;		// Query ID
        public string querysetName;	// QuerySet Name
        public uint querysetID;		// QuerySet ID
        public QUERYPROMPT[] queryPrompts;	// Query Prompts Array of count = 0 implies no prompts
    };

    /// <summary>
    /// A label is Prefix, then the number padded to NumOfDigits, then Suffix. For example, Prefix
    /// "AB", 5 digits, StartNumber 42 and padding give "AB00042".
    /// </summary>
    public class BATESCREATIONSETTINGS
    {
        public string Prefix;	// Prefix String for BatesLabel
        public string Suffix;	// Suffix String for BatesLabel
        public BATESDIGITSFLAG NumOfDigits;	/// Number of Digits
        public uint StartNumber;	// Starting Number
        public bool PadLeadingZero;	// Whether to pad leading zeros to maintaing the number of digits for numeric string
        public BATESLOCATIONFLAG Location;	// Location Flags
        public BATESFONTSIZEFLAG FontSize;	// Font Size
        public BATESFONTSTYLEFLAG FontStyle;	// Font Style
        public BATESFONTCOLORFLAG FontColor;	// Font Color
        /// <summary>
        /// Combine the values of BATESCREATIONFLAG here.
        /// </summary>
        public uint Flags;		// Flags to control auto numbering, not for external use
    };

    public class STAMPCREATIONSETTINGS
    {
        /// <summary>
        /// Field text is limited to 25 characters, and CRLF counts as two of them.
        /// </summary>
        public uint Page; 		// Which page to stamp.
        // Label "Text" to stamp. Maximum character count is 25 and includes any carriage return/line feed (CRLF) characters.
        public string Label;
        public ANNOTATEFLAG bFlags; 		// Stamp protection flags.
        public BATESFONTSIZEFLAG FontSize; 		// See below for valid sizes.
        /// <summary>
        /// Only Normal (0) and Bold (1) are defined in BATESFONTSTYLEFLAG.
        /// </summary>
        public BATESFONTSTYLEFLAG FontStyle; 		// 0=normal, 1=bold, 2=italic, 3=underline, 4=strikethrough. (Bold, italic, etc. can be combined.)
        /// <summary>
        /// The bytes are in BGR order: Red is 0x0000FF and Blue is 0xFF0000.
        /// </summary>
        public BATESFONTCOLORFLAG FontColor; 		// The red-green-blue color of the text.
        public uint Angle; 		// Angle of the text within the rectangle where 0-360 is valid.
        public uint XLocation; 		// X coordinate where the annotation will be anchored.
        public uint YLocation; 		// Y coordinate where the annotation will be anchored.
    };

    /// <summary>
    /// PageCountField is used only when ImportPageSeperationField selects PageCount.
    /// </summary>
    public class IMPORTSEPARATIONINFO
    {
        public bool DeskewField;
        public bool DespeckleField;
        public int BarCodeTypeField;
        public bool DeleteBarcodePageField;
        public bool DeleteBlankPageField;
        public int ImportPageSeperationField;
        public string NameField;
        public int PageCountField;
    }

    public class DWFIELDDATA
    {
        public string FieldName;
        public string FieldValue;
    }

    public class DWMAGPAGEDATA
    {
        public string PageNumber;
        public string PageFilePath;
        public string FTIndexFilePath;
    }

    /// <summary>
    /// Every field of an annotation is kept as plain data for export, and colours are raw RGB
    /// integers.
    /// </summary>
    public class DWANNOTATIONDATA
    {
        public string MagPage;
        public string AnnType;
        public string AnnAuthor;
        public DateTime AnnCreatedTime;
        public bool fProtected;
        public bool fAlwaysVisible;
        public uint rcAnnotationLeft;
        public uint rcAnnotationTop;
        public uint rcAnnotationRight;
        public uint rcAnnotationBottom;
        public uint crAnnotation;
        public bool fTransparent;
        public uint crBackground;
        public string AnnText;
        public uint wFontCharSet;
        public uint wFontSize;
        public bool fFontBold;
        public bool fFontItalic;
        public bool fFontUnderline;
        public bool fFontStrikeout;
        public string FontName;
        public uint wPenStyle;
        public uint wPenWidth;
        public uint wStampAngle;
        public uint wFreehandPoints;
        public string FreehandPoints;
        public string ArrowHead;
        public string ArrowTail;
        public string ArrowHeadEnds;
        public string SigAnnFile;
        public string OleFile;
        public bool fOLELink;
    }

    /// <summary>
    /// One document for export, holding its folder, field values, page files and annotations.
    /// </summary>
    public class DWDOCUMENTINFO
    {
        public string FolderPath;
        public DWFIELDDATA[] FieldValues;
        public DWMAGPAGEDATA[] FilePages;
        public DWANNOTATIONDATA[] Annotations;
    }
}
