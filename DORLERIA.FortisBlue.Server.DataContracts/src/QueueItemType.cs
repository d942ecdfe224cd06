using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum QueueItemType
    {
        Other,
        FullTextIndex,
        FullTextIndexDestroy,
        CloseActivity,
        CopyDocumentToFolder,
        MoveDocumentToFolder,
        EmailInboxMonitor
    }
}
