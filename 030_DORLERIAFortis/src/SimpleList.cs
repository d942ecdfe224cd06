using System;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// A named list of text items.
    /// </summary>
    public class SimpleList
    {
        public Guid ListID;
        public string Name;
        public DateTime DateCreated;
        public DateTime DateModified;
        public Rowver Timestamp;
        public string Description;
        public string[] Item;
    }
}
