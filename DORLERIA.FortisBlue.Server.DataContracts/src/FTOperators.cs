using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum FTOperators
    {
        /// <summary>
        /// Not is zero, so an unset operator reads as Not.
        /// </summary>
        Not,
        And,
        Or
    }
}
