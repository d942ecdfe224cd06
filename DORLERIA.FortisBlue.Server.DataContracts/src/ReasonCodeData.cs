using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class ReasonCodeData
    {
        public ReasonCodeData()
        {
        }

        /// <summary>
        /// Arguments run id, code, description, which is not the order the properties are declared
        /// below.
        /// </summary>
        public ReasonCodeData(Guid id, string reasonCode, string description)
        {
            ID = id;
            ReasonCode = reasonCode;
            Description = description;
        }

        public string ReasonCode { get; set; }
        public string Description { get; set; }
        public Guid ID { get; set; }
    }
}
