using System;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// An error of the object access layer whose message is not shown to the caller.
    /// </summary>
    public class OALException : BasePrivirexException
    {
        public OALException(string message) : base(message)
        {
        }

        public OALException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public OALException(string message, string errorCode) : base(message, null, errorCode)
        {
        }

        public OALException(Exception innerException) : base(innerException.Message, innerException)
        {
        }
    }
}
