using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum ContinuationOperators
    {
        None,
        And,
        Or,
        /// <summary>
        /// Alias of None. Both are value zero, the default.
        /// </summary>
        NULL = None
    }
}
