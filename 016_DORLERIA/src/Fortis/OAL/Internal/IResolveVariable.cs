using System;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Resolves the global variable placeholders of a query or of a global variable.
    /// </summary>
    public interface IResolveVariable
    {
        string ResolveQueryID(object objCaller, Guid gvId, int recursionCount);
    }
}
