namespace DORLERIA.Fortis
{
    /// <summary>
    /// A request argument the server cannot work with; its message may be shown to the caller.
    /// </summary>
    public class PrivirexSafeArgumentException : PrivirexSafeException
    {
        public PrivirexSafeArgumentException(string message) : base(message)
        {
        }
    }
}
