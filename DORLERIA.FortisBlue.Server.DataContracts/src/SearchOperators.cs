using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum SearchOperators
    {
        Equals,
        NotEquals,
        GT,
        LT,
        GTE,
        LTE,
        Like,
        NotLike,
        Empty,
        NotEmpty,
        Contains,
        NotContains,
        BeginsWith,
        NotBeginsWith,
        EndsWith,
        NotEndsWith,
        Between = Equals,
        /// <summary>
        /// EQ and Eq share Equals' value, so comparisons and switches cannot tell them apart.
        /// </summary>
        EQ = Equals,
        Eq = Equals
    }
}
