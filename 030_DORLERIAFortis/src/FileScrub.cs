using System;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// How the files of a document type are overwritten before they are deleted.
    /// </summary>
    public enum FileScrubMode
    {
        None,
        NoScrub,
        OnePass,
        Dod3Pass,
        Gutmann35Pass
    }

    /// <summary>
    /// The overwrite passes of a scrub.
    /// </summary>
    public enum FileScrubType
    {
        onePass,
        dod3Pass,
        gutmann35Pass
    }

    /// <summary>
    /// The scrub of the files of one document type (id).
    /// </summary>
    [Serializable]
    public class FileScrubSettings
    {
        public Guid id;
        public FileScrubType PassWriteValues;
    }
}
