using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Differs only by case from PickListItem; it holds value and alias strings plus an inactive
    /// flag.
    /// </summary>
    [Serializable]
    public class PicklistItem
    {
        public string Alias1Field { get; set; }
        public string Alias2Field { get; set; }
        public string Alias3Field { get; set; }
        public string Alias4Field { get; set; }
        public string Alias5Field { get; set; }
        public bool InactiveField { get; set; }
        public string ValueField { get; set; }
    }
}
