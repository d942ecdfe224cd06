using System;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// An expected error whose message may be shown to the caller.
    /// </summary>
    public class PrivirexSafeException : BasePrivirexException
    {
        public PrivirexSafeException(string message) : base(message)
        {
        }

        public PrivirexSafeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public PrivirexSafeException(string message, Exception innerException, string errorCode) : base(message, innerException, errorCode)
        {
        }
    }
}
