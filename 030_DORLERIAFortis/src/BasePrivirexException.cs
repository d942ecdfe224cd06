using System;

namespace DORLERIA.Fortis
{
    /// <summary>
    /// Base of the errors the server expects; ErrorCode is the code reported to the caller.
    /// </summary>
    public class BasePrivirexException : Exception
    {
        private string errorCode;

        public BasePrivirexException(string message) : base(message)
        {
        }

        public BasePrivirexException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public BasePrivirexException(string message, Exception innerException, string errorCode) : base(message, innerException)
        {
            this.errorCode = errorCode;
        }

        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }
    }
}
