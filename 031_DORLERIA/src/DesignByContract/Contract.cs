using System;

namespace DesignByContract
{
    /// <summary>
    /// Assertions of the engine's contracts: a condition that does not hold throws with its
    /// description.
    /// </summary>
    public static class Contract
    {
        public static void StaticCheck(string description, bool condition)
        {
            if (!condition)
            {
                throw new InvalidOperationException("Contract failed: " + description);
            }
        }
    }
}
