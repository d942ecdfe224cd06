using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Pages stays null until assigned, and an empty array is a different state from null.
    /// </summary>
    [Serializable]
    public class HitResults
    {
        public int[] Pages { get; set; }
        public string SearchText { get; set; }
    }
}
