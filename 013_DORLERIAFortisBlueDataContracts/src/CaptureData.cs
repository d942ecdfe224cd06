/*
 * Defines the serializable capture and batch-import contracts in this namespace, and converts
 * server-side objects of the same names into them. CaptureBase holds the destination, type, OCR
 * and image settings. ImportDataAndDocsInfo and ImportInfo share those settings, and
 * BatchImportInfo adds file-source, deletion, backup and scheduling options on top of ImportInfo.
 * The converting constructors form a chain: a server batch import is copied member by member, its
 * schedule is rebuilt through TaskSchedule, and each of that schedule's triggers is rebuilt
 * through TaskTrigger. Along the way, separation modes are translated, defaults are filled in, and
 * the created and modified values become strings.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Security;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class OCRSettings
    {
        Object UnknownSettings;
    }

    /// <summary>
    /// Carries two image clean-up switches. BatchImportInfo always creates one and raises each
    /// switch only from a server flag that is true, so both default to false.
    /// </summary>
    [DataContract]
    public class ImageEnhancementSettings
    {
        private Boolean _despeckle;

        [DataMember]
        public Boolean Despeckle
        {
            get { return _despeckle; }
            set { _despeckle = value; }
        }
        private Boolean _deskew;

        [DataMember]
        public Boolean Deskew
        {
            get { return _deskew; }
            set { _deskew = value; }
        }
    }

    /// <summary>
    /// Describes splitting by barcode. The BatchImportInfo conversion fills it only when the
    /// separation mode is BarcodeSeperation and leaves it null in every other mode.
    /// </summary>
    [DataContract]
    public class BarcodeSeperationSettings
    {
        private Boolean _deleteBarcodePage;

        [DataMember]
        public Boolean DeleteBarcodePage
        {
            get { return _deleteBarcodePage; }
            set { _deleteBarcodePage = value; }
        }
        private BarCodeType _barCodeType;

        [DataMember]
        public BarCodeType BarCodeType
        {
            get { return _barCodeType; }
            set { _barCodeType = value; }
        }

    }

    /// <summary>
    /// Base contract for capture requests, shared by ImportDataAndDocsInfo and ImportInfo, and
    /// through ImportInfo by BatchImportInfo. Only properties marked DataMember are serialized; the
    /// private fields are just their storage.
    /// </summary>
    [DataContract]
    public class CaptureBase
    {
        private Guid dbID;

        [DataMember]
        public Guid DBID
        {
            get { return dbID; }
            set { dbID = value; }
        }
        private Guid destinationFolderOrInboxID;

        [DataMember]
        public Guid DestinationFolderOrInboxID
        {
            get { return destinationFolderOrInboxID; }
            set { destinationFolderOrInboxID = value; }
        }
        private Guid typeID;

        [DataMember]
        public Guid TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }
        private Boolean useDataForSystemEnteredFields;

        [DataMember]
        public Boolean UseDataForSystemEnteredFields
        {
            get { return useDataForSystemEnteredFields; }
            set { useDataForSystemEnteredFields = value; }
        }

        private OCRSettings ocrSettings;

        [DataMember]
        public OCRSettings OcrSettings
        {
            get { return ocrSettings; }
            set { ocrSettings = value; }
        }
        private ImageEnhancementSettings imageEnhancementSettings;

        [DataMember]
        public ImageEnhancementSettings ImageEnhancementSettings
        {
            get { return imageEnhancementSettings; }
            set { imageEnhancementSettings = value; }
        }
    }

    /// <summary>
    /// Capture request that adds the name of a data file to the shared CaptureBase members.
    /// </summary>
    [DataContract]
    public class ImportDataAndDocsInfo : CaptureBase
    {
        private String dataFile;

        [DataMember]
        public String DataFile
        {
            get { return dataFile; }
            set { dataFile = value; }
        }

    }


    /// <summary>
    /// Client-side copy of a server schedule trigger; TaskSchedule builds one for each entry in a
    /// server trigger list.
    /// </summary>
    [DataContract]
    public class TaskTrigger
    {
        public TaskTrigger()
        { }

        /// <summary>
        /// Copies every trigger member from the server object. A null argument leaves all members
        /// at their defaults: null strings, zero integers and the enum value zero.
        /// </summary>
        public TaskTrigger(DORLERIA.FortisBlue.Server.DataContracts.TaskTrigger info)
        {
            if (info != null)
            {
                this.Summary = info.Summary;
                this.StartBoundary = info.StartBoundary;
                this.EndBoundary = info.EndBoundary;
                this.Interval = info.Interval;
                this.Duration = info.Duration;
                // DaysOfWeek goes through a numeric cast, so the contract carries the raw integer
                // value of the server member.
                this.DaysOfWeek = (Int32)info.DaysOfWeek;
                this.DayOfMonth = info.DayOfMonth;
                this.TriggerType = info.TriggerType;
            }
        }
        private string summary;
        [DataMember]
        public string Summary
        {
            get { return summary; }
            set { summary = value; }
        }
        private string startBoundary;
        [DataMember]
        public string StartBoundary
        {
            get { return startBoundary; }
            set { startBoundary = value; }
        }
        private string endBoundary;
        [DataMember]
        public string EndBoundary
        {
            get { return endBoundary; }
            set { endBoundary = value; }
        }
        private Int32 interval;
        [DataMember]
        public Int32 Interval
        {
            get { return interval; }
            set { interval = value; }
        }
        private Int32 duration;
        [DataMember]
        public Int32 Duration
        {
            get { return duration; }
            set { duration = value; }
        }
        private Int32 daysOfWeek;
        [DataMember]
        public Int32 DaysOfWeek
        {
            get { return daysOfWeek; }
            set { daysOfWeek = value; }
        }
        private Int32 dayOfMonth;
        [DataMember]
        public Int32 DayOfMonth
        {
            get { return dayOfMonth; }
            set { dayOfMonth = value; }
        }
        private enTriggerType triggerType;
        [DataMember]
        public enTriggerType TriggerType
        {
            get { return triggerType; }
            set { triggerType = value; }
        }


    }

    /// <summary>
    /// Client-side copy of a server task schedule; BatchImportInfo builds one only when the server
    /// import has a schedule.
    /// </summary>
    [DataContract]
    public class TaskSchedule
    {
        public TaskSchedule()
        { }

        /// <summary>
        /// A null argument gives an empty schedule with Triggers left null; otherwise the scalar
        /// members are copied and the trigger list is rebuilt.
        /// </summary>
        public TaskSchedule(DORLERIA.FortisBlue.Server.DataContracts.TaskSchedule info)
        {
            if (info != null)
            {
                this.Name = info.Name;
                this.TaskID = info.TaskID;
                this.Enabled = info.Enabled;
                this.NextRunTime = info.NextRunTime;
                this.LastRunTime = info.LastRunTime;
                this.Status = info.Status;
                // Assigning the backing field directly has the same effect as setting Action,
                // whose setter does nothing else.
                this.action = info.Action;
                // Triggers are rebuilt one for one and in order: three server triggers give an
                // array of length 3, with x running 0, 1, 2 alongside the foreach. A null server
                // list leaves Triggers null rather than empty, and a null element becomes a
                // default trigger, because the TaskTrigger constructor skips null input.
                if (info.Triggers != null)
                {
                    this.Triggers = new TaskTrigger[info.Triggers.Length];
                    Int32 x = 0;
                    foreach (DORLERIA.FortisBlue.Server.DataContracts.TaskTrigger trigger in info.Triggers)
                    {
                        this.Triggers[x] = new TaskTrigger(trigger);
                        x++;
                    }
                }
            }
        }

        private string name;
        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private Guid taskID;
        [DataMember]
        public Guid TaskID
        {
            get { return taskID; }
            set { taskID = value; }
        }
        private Boolean enabled;
        [DataMember]
        public Boolean Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        private string nextRunTime;
        [DataMember]
        public string NextRunTime
        {
            get { return nextRunTime; }
            set { nextRunTime = value; }
        }
        private string lastRunTime;
        [DataMember]
        public string LastRunTime
        {
            get { return lastRunTime; }
            set { lastRunTime = value; }
        }
        private string status;
        [DataMember]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        private TaskTrigger[] triggers;
        [DataMember]
        public TaskTrigger[] Triggers
        {
            get { return triggers; }
            set { triggers = value; }
        }
        private enScheduleAction action;
        [DataMember]
        public enScheduleAction Action
        {
            get { return action; }
            set { action = value; }
        }
    }

    /// <summary>
    /// Describes one import, adding a name, description, field values, page separation, conversion
    /// and password options to CaptureBase; BatchImportInfo extends it for batch imports.
    /// </summary>
    [DataContract]
    public class ImportInfo : CaptureBase
    {
        private string name;
        private string description;
        private string decryptPassword;
        private Object[] fieldData;
        private FieldGroupData[] fieldGroupData;
        private ImportPageSeperation importSeperation;
        private Boolean convertToImage;
        private Int32 pageCount;
        private Guid capTempId;

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [DataMember]
        public Object[] FieldData
        {
            get { return fieldData; }
            set { fieldData = value; }
        }

        [DataMember]
        public FieldGroupData[] FieldGroupData
        {
            get { return fieldGroupData; }
            set { fieldGroupData = value; }
        }

        /// <summary>
        /// Serialized under the property name CaptureTemplateId, not the field name capTempId, so
        /// renaming the property changes the contract member name.
        /// </summary>
        [DataMember]
        public Guid CaptureTemplateId
        {
            get { return capTempId; }
            set { capTempId = value; }
        }

        [DataMember]
        public ImportPageSeperation ImportPageSeperation
        {
            get { return importSeperation; }
            set { importSeperation = value; }
        }

        /// <summary>
        /// Set by the BatchImportInfo conversion only in PageCount separation mode, where it is
        /// forced to at least 1; in other modes it stays 0.
        /// </summary>
        [DataMember]
        public Int32 PageCount
        {
            get { return pageCount; }
            set { pageCount = value; }
        }

        private Boolean deleteBlankPage;
        [DataMember]
        public Boolean DeleteBlankPage
        {
            get { return deleteBlankPage; }
            set { deleteBlankPage = value; }
        }
		/// <summary>
		/// Built by the BatchImportInfo conversion only for barcode separation, and left null
		/// otherwise.
		/// </summary>
		private BarcodeSeperationSettings _barcodeSeperationSettings;
        [DataMember]
        public BarcodeSeperationSettings BarcodeSeperationSettings
        {
            get { return _barcodeSeperationSettings; }
            set { _barcodeSeperationSettings = value; }
        }
        [DataMember]
        public Boolean ConvertToImage
        {
            get { return convertToImage; }
            set { convertToImage = value; }
        }
        [DataMember]
        public String DecryptPassword
        {
            get { return decryptPassword; }
            set { decryptPassword = value; }
        }
        private Boolean addToFTNow;
        [DataMember]
        public Boolean AddToFTNow {
            get { return addToFTNow; }
            set { addToFTNow = value; }
        }
    }

    /// <summary>
    /// Batch import definition: the ImportInfo settings plus the source path or data file, search
    /// pattern, deletion and backup options, a timestamp, created and modified text, and an
    /// optional TaskSchedule.
    /// </summary>
    [DataContract]
    public class BatchImportInfo : ImportInfo
    {
        private string batchImportName;
        private string batchImportDescription;
        private Boolean isPath;
        private string pathOrDataFile;
        private string searchPattern;
        private Boolean deleteFilesOnImport;
        private Boolean deleteDataFileOnImport;
        private Guid taskID;
        private string dateCreated;
        private string dateModified;
        private byte[] timeStamp;
        private TaskSchedule taskSchedule;
        private Boolean isPlanetPress;
        private Boolean isDataFolder;
        private string backupPath;

        public BatchImportInfo()
        { }

        /// <summary>
        /// Converts a server batch import in stages: plain members are copied first, then the
        /// mode-dependent members (separation mode, page count, barcode settings) are derived, then
        /// field groups, image settings, the created and modified values and the schedule follow.
        /// The argument is dereferenced at once, so callers must pass a non-null object.
        /// </summary>
        public BatchImportInfo(DORLERIA.FortisBlue.Server.DataContracts.BatchImportInfo info)
        {
            this.TaskID = info.TaskID;
            this.BatchImportName = info.BatchImportName;
            this.BatchImportDescription = info.BatchImportDescription;
            this.IsPath = info.IsPath;
            this.PathOrDataFile = info.PathOrDataFile;
            this.SearchPattern = info.SearchPattern;
            this.DBID = info.DBID;
            this.DestinationFolderOrInboxID = info.DestinationFolderOrInboxID;
            this.OcrSettings = null;//Dont use for Drop and Taskscheduler
            this.TypeID = info.TypeID;
            this.UseDataForSystemEnteredFields = info.UseDataForSystemEnteredFields;
            this.Name = info.Name;
            this.CaptureTemplateId = info.CaptureTemplateId;
            this.Description = info.Description;
            this.FieldData = info.FieldData;
            this.DeleteBlankPage = info.DeleteBlankPage;
            this.TimeStamp = info.TimeStamp;
            this.DeleteFilesOnImport = info.DeleteFilesOnImport;
            this.DeleteDataFileOnImport = info.DeleteDataFileOnImport;
            this.ConvertToImage = info.ConvertToImage;
            this.IsPlanetPress = info.IsPlanetPress;
            this.IsDataFolder = info.IsDataFolder;
            this.BackupPath = info.BackupPath;
            this.DecryptPassword = info.DecryptPassword;
            this.AddToFTNow = info.AddToFTNow;


            // Maps the server separation mode to the local enum member of the same name by
            // comparison rather than by numeric cast, so differing underlying values between the
            // two enums do not matter; any server value not matched here ends up as Single.
            if (info.ImportPageSeperation == DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.Single)
                this.ImportPageSeperation = DataContracts.ImportPageSeperation.Single;
            else if (info.ImportPageSeperation == DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.PageCount)
                this.ImportPageSeperation = DataContracts.ImportPageSeperation.PageCount;
            else if (info.ImportPageSeperation == DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.BlankPage)
                this.ImportPageSeperation = DataContracts.ImportPageSeperation.BlankPage;
            else if (info.ImportPageSeperation == DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.BarcodeSeperation)
                this.ImportPageSeperation = DataContracts.ImportPageSeperation.BarcodeSeperation;
            else if (info.ImportPageSeperation == DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.None)
                this.ImportPageSeperation = DataContracts.ImportPageSeperation.None;
            else
                this.ImportPageSeperation = DataContracts.ImportPageSeperation.Single;//Default to Single

            // Page count is taken only in PageCount mode and clamped to at least 1: a server value
            // of 0 or -2 gives 1, and 5 gives 5. In every other mode PageCount keeps its default
            // of 0.
            if (info.ImportPageSeperation == DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.PageCount)
            {
                if (info.PageCount <= 0)
                    this.PageCount = 1;
                else
                    this.PageCount = info.PageCount;
            }
            
            // Barcode settings are built only in BarcodeSeperation mode, reading the server
            // object's settings. The barcode type goes through a numeric cast, so the two
            // BarCodeType enums must share underlying values for the meaning to carry over.
            if (info.ImportPageSeperation == DORLERIA.FortisBlue.Server.DataContracts.ImportPageSeperation.BarcodeSeperation)
            {
                this.BarcodeSeperationSettings = new BarcodeSeperationSettings();
                this.BarcodeSeperationSettings.BarCodeType = (BarCodeType)info.BarcodeSeperationSettings.BarCodeType;
                this.BarcodeSeperationSettings.DeleteBarcodePage = info.BarcodeSeperationSettings.DeleteBarcodePage;
            }

            // Each server field group becomes a new local group with the same name and field data
            // at the same index; a null server list leaves FieldGroupData null.
            if (info.FieldGroupData != null)
            {
                this.FieldGroupData = new FieldGroupData[info.FieldGroupData.Length];
                Int32 x = 0;
                foreach (DORLERIA.FortisBlue.Server.DataContracts.FieldGroupData dataGroup in info.FieldGroupData)
                {
                    DataContracts.FieldGroupData fGroup = new FieldGroupData();
                    fGroup.FieldData = (string[][])dataGroup.FieldData;
                    fGroup.Name = dataGroup.Name;
                    this.FieldGroupData[x] = fGroup;
                    x++;
                }
            }

            // Image settings are never null after conversion. Both flags start false and are
            // raised only when the server settings exist and the flag is true, so a missing server
            // object means no deskew and no despeckle.
            this.ImageEnhancementSettings = new ImageEnhancementSettings();
            this.ImageEnhancementSettings.Deskew = false;
            this.ImageEnhancementSettings.Despeckle = false;
            if (info.ImageEnhancementSettings != null)
            {
                if (info.ImageEnhancementSettings.Deskew == true)
                    this.ImageEnhancementSettings.Deskew = true;
                if (info.ImageEnhancementSettings.Despeckle == true)
                    this.ImageEnhancementSettings.Despeckle = true;
            }

            // The created and modified values are stored as the text from ToString on the server
            // members, written straight to the backing fields; their format is whatever that
            // ToString produces.
            dateCreated = info.DateCreated.ToString();
            dateModified = info.DateModified.ToString();
            // Without a server schedule TaskSchedule stays null; otherwise the schedule is rebuilt
            // together with its triggers.
            if (info.TaskSchedule != null)
            {
                this.TaskSchedule = new TaskSchedule(info.TaskSchedule);
            }
        }
        
        [DataMember]
        public string BatchImportName
        {
            get { return batchImportName; }
            set { batchImportName = value; }
        }
        
        [DataMember]
        public string BatchImportDescription
        {
            get { return batchImportDescription; }
            set { batchImportDescription = value; }
        }
        
        [DataMember]
        public Boolean IsPath
        {
            get { return isPath; }
            set { isPath = value; }
        }
        
        [DataMember]
        public string PathOrDataFile
        {
            get { return pathOrDataFile; }
            set { pathOrDataFile = value; }
        }

        [DataMember]
        public Boolean IsPlanetPress
        {
            get { return isPlanetPress; }
            set { isPlanetPress = value; }
        }

        [DataMember]
        public Boolean IsDataFolder
        {
            get { return isDataFolder; }
            set { isDataFolder = value; }
        }

        [DataMember]
        public string BackupPath
        {
            get { return backupPath; }
            set { backupPath = value; }
        }

        [DataMember]
        public string SearchPattern
        {
            get { return searchPattern; }
            set { searchPattern = value; }
        }
        
        [DataMember]
        public Boolean DeleteFilesOnImport
        {
            get { return deleteFilesOnImport; }
            set { deleteFilesOnImport = value; }
        }

        [DataMember]
        public Boolean DeleteDataFileOnImport
        {
            get { return deleteDataFileOnImport; }
            set { deleteDataFileOnImport = value; }
        }
        
        [DataMember]
        public Guid TaskID
        {
            get { return taskID; }
            set { taskID = value; }
        }        
        [DataMember]
        public byte[] TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }        
        /// <summary>
        /// Text rather than a date value, because the converting constructor fills it from ToString
        /// on the server value.
        /// </summary>
        [DataMember]
        public string DateCreated
        {
            get { return dateCreated; }
            set { dateCreated = value; }
        }        
        [DataMember]
        public string DateModified
        {
            get { return dateModified; }
            set { dateModified = value; }
        }        
        [DataMember]
        public TaskSchedule TaskSchedule
        {
            get { return taskSchedule; }
            set { taskSchedule = value; }
        }

    }
}
