using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Numbered from 0 in order; AnyError is the default, and reordering members changes their
    /// stored numbers.
    /// </summary>
    public enum MultiSelectOptions
    {
        AnyError,
        ApplyToAll,
        Continue,
        ContinueOnError,
        Default,
        Fail,
        NEW_DOCUMENT,
        NEW_VERSION,
        None,
        OAThrowAll,
        Session,
        SkipOnFailure,
        StopOnFailure,
        Try,
        Always,
        FilteredDB,
        Multiple,
        Single
    }
}
