using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// A folder, inbox or process: a typed object that holds documents.
    /// </summary>
    [Serializable]
    public class Container : TypedObjectBase
    {
        public int ItemCount { get; set; }
        public string Location { get; set; }
        public string StorageLocation { get; set; }
        public bool StorageLocationIsInherited { get; set; }
        public bool ActiveProcess { get; set; }
        public bool Closed { get; set; }
    }
}
