using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Numbered from 0 in order, so Boolean is the default value.
    /// </summary>
    public enum GlobalVariableDataType
    {
        Boolean,
        Currency,
        Date,
        Datetime,
        Decimal,
        Integer,
        MemoType,
        RealNumber,
        String,
        Time
    }
}
