using System;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// An error of the object access layer whose message may be shown to the caller.
    /// </summary>
    public class OALSafeException : PrivirexSafeException
    {
        public OALSafeException(string message) : base(message)
        {
        }

        public OALSafeException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public OALSafeException(string message, Exception innerException, string errorCode) : base(message, innerException, errorCode)
        {
        }
    }
}
