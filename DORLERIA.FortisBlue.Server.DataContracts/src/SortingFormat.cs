using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum SortingFormat
    {
        Asc,
        Ascending,
        Insensitive
    }
}
