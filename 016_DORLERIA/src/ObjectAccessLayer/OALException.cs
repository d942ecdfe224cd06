/*
 * Pairs an error message with a numeric code stored in Exception.HResult, which Code reads back;
 * the three-argument constructor also keeps an inner exception as the cause.
 */
using System;

namespace ObjectAccessLayer
{
    public class OALException : Exception
    {
        public OALException(string message, int hResult) : base(message)
        {
            HResult	= hResult;
        }

        public OALException(string message, int code, Exception inner) : base(message, inner)
        {
            HResult = code;
        }

        public int Code
        {
            get { int tmp = this.HResult; return tmp; }
        }
    }
}
