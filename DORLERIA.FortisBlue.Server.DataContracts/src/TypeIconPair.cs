using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class TypeIconPair
    {
        /// <summary>
        /// With no parameterless constructor, every instance needs all three values when it is
        /// created.
        /// </summary>
        public TypeIconPair(Guid iconID, Guid typeID, byte[] imageData)
        {
            IconID = iconID;
            TypeID = typeID;
            ImageData = imageData;
        }

        public Guid IconID { get; set; }
        public Guid TypeID { get; set; }
        public byte[] ImageData { get; set; }
    }
}
