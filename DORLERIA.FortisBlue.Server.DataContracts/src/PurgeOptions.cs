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
        VersionAndFiles,
        VersionOnly,
        eAll,
        CompletelyRemoveFromSystem,
        Everything,
        /// <summary>
        /// PAGE_ONLY is an alias equal to VersionOnly (6), so ToString of that value may give
        /// either name.
        /// </summary>
        PAGE_ONLY = VersionOnly
    }
}
