namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Return codes of the server components' page and file calls.
    /// </summary>
    public enum ServerComponentErrorCodes
    {
        FE_SUCCESS = 0,
        FS_GENERAL_FAILURE = 1
    }
}
