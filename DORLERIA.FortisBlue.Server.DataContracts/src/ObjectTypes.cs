using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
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
