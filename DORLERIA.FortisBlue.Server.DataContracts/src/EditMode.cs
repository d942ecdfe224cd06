using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum EditMode
    {
        /// <summary>
        /// Add is zero, so an unset EditMode reads as Add.
        /// </summary>
        Add,
        Edit,
        New
    }
}
