using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// The kinds of object an audit record or usage names.
    /// </summary>
    public enum ObjectTypes
    {
        AdminSetting,
        AdminSettingAuditing,
        BatchImport,
        BatchImportTask,
        DOCUMENT,
        DORLERIASecurityPolicy,
        DataDictionary,
        Database,
        Document,
        DocumentObject,
        Folder,
        InBox,
        Inbox,
        IndexProcess,
        ProcessRule,
        Query,
        Role,
        Type,
        eFolder,
        eProcess,
        process
    }
}
