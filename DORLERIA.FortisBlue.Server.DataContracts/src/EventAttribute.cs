using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class EventAttribute
    {
        public string AttributeName { get; set; }
        /// <summary>
        /// Previous and new values are both kept as strings, whatever the attribute type.
        /// </summary>
        public string AttributePreviousValue { get; set; }
        public string AttributeValue { get; set; }
    }
}
