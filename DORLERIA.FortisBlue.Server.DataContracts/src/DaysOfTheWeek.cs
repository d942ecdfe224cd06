using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum DaysOfTheWeek
    {
        AllDays
    }
}
