using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum SettingType
    {
        /// <summary>
        /// Default is the zero value and is what an unset field holds.
        /// </summary>
        Default,
        Standard
    }
}
