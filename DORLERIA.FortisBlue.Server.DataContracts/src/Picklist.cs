using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// PicklistType is a plain int rather than an enum.
    /// </summary>
    [Serializable]
    public class Picklist : Base
    {
        public int PicklistType { get; set; }
    }
}
