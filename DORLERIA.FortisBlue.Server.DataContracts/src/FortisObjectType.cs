using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Numbered by position from 0; DOCUMENT (10) and Document (11) are different values.
    /// </summary>
    public enum FortisObjectType
    {
        Database,
        Folder,
        Form,
        Image,
        Inbox,
        MasterForm,
        None,
        Page,
        Query,
        Annotation,
        DOCUMENT,
        Document,
        Type,
        Unset
    }
}
