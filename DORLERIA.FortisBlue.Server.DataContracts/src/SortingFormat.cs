using System;
using System.ComponentModel;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// The description of a value is the ORDER BY suffix that the OAL appends to a column name.
    /// </summary>
    public enum SortingFormat
    {
        [Description(" ASC")]
        Asc,
        [Description(" ASC")]
        Ascending,
        Insensitive
    }
}
