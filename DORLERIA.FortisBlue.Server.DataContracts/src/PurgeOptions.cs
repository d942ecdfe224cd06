using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum PurgeOptions
    {
        ALL,
        CaseVitalDataOnly,
        Contents,
        Document,
        FileOnly,
        PAGE_ONLY,
        VersionAndFiles,
        VersionOnly,
        eAll,
        CompletelyRemoveFromSystem,
        Everything
    }
}
