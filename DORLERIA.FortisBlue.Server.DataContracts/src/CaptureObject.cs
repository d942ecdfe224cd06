using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// A saved capture setting (SavedSettingsField.SettingsObject): where the documents come
    /// from, where they go and the options, by capture source (Files: ImportDocumentSourceField
    /// and CaptureDestinationField; Data: ImportDataSourceField and ImportDataDestinationField).
    /// </summary>
    [Serializable]
    public class CaptureObject
    {
        public object CaptureCommonData { get; set; }
        public object CaptureCommonDestination { get; set; }
        public CaptureCommonOption CaptureCommonOption { get; set; }
    }

    [Serializable]
    public class CaptureCommonOption
    {
        public bool SaveAsDefault { get; set; }
    }

    [Serializable]
    public class ImportDocumentSourceField
    {
        public string DocumentName { get; set; }
        public string DocumentDescription { get; set; }
    }

    [Serializable]
    public class ImportDataSourceField
    {
        public string DocumentName { get; set; }
        public string DocumentDescription { get; set; }
    }

    [Serializable]
    public class CaptureDestinationField
    {
        public string AutoFolderValue { get; set; }
    }

    [Serializable]
    public class ImportDataDestinationField
    {
        public string AutoFolderValue { get; set; }
    }
}
