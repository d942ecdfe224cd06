using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class ProfileField
    {
        /// <summary>
        /// Parameterless form, for deserializers.
        /// </summary>
        public ProfileField()
        {
        }

        /// <summary>
        /// TimeStamp is not a parameter and is left at its default.
        /// </summary>
        public ProfileField(Guid profileID, string name, Guid databaseID, Guid queryID)
        {
            ProfileID = profileID;
            Name = name;
            DatabaseID = databaseID;
            QueryID = queryID;
        }

        public Guid DatabaseID { get; set; }
        public string Name { get; set; }
        public Guid ProfileID { get; set; }
        public Guid QueryID { get; set; }
        public DORLERIA.Fortis.Rowver TimeStamp { get; set; }
    }
}
