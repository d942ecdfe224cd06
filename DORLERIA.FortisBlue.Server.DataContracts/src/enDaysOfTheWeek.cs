using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Flags]
    public enum enDaysOfTheWeek
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        /// <summary>
        /// 127 sets all seven day bits: 1+2+4+8+16+32+64.
        /// </summary>
        AllDays = 127
    }
}
