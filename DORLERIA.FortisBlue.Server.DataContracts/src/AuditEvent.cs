using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum AuditEvent
    {
        Add,
        AdminEventAuthenticationFailure,
        AdminEventUpdate,
        AuditReportRun,
        CreateDatabaseAudit,
        CreateInbox,
        CreateQuery,
        CreateQueryTaskSchedule,
        Created,
        DataDictionaryCreate,
        DataDictionaryDelete,
        DataDictionaryUpdate,
        Delete,
        DeleteDatabaseAudit,
        DeleteFolder,
        DeleteInbox,
        FolderUpdate,
        InboxUpdate,
        Indexed,
        Modify,
        OutputDocument,
        PrintDocument,
        PropertyChanged,
        SessionTimeout,
        SystemTypeTypeAdd,
        SystemTypeTypeDelete,
        SystemTypeTypeModify,
        UpdateDatabaseAudit,
        UpdateProcess,
        UpdateQuery,
        UpdateQueryTaskSchedule,
        eCreateContainer,
        eStartProjectContainer
    }
}
