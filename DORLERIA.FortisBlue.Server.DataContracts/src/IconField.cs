using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class IconField
    {
        /// <summary>
        /// The parameterless constructor leaves every member at its default, for deserializers that
        /// set properties afterwards.
        /// </summary>
        public IconField()
        {
        }

        public IconField(Guid id, string name, string description, string filePath, bool isLargeImage, byte[] imageData, DORLERIA.Fortis.Rowver timestamp, DateTime dateCreated, DateTime dateModified)
        {
            ID = id;
            Name = name;
            Description = description;
            FilePath = filePath;
            IsLargeImage = isLargeImage;
            // The array is stored as passed, not copied, so later changes the caller makes to it
            // show through.
            ImageData = imageData;
            Timestamp = timestamp;
            DateCreated = dateCreated;
            DateModified = dateModified;
        }

        public bool IsLargeImage { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string FilePath { get; set; }
        public byte[] ImageData { get; set; }
        public Guid ID { get; set; }
        public DORLERIA.Fortis.Rowver Timestamp { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
    }
}
