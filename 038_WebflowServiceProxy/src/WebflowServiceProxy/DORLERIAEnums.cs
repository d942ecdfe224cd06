namespace WebflowServiceProxy
{
    /// <summary>
    /// Authentication level required to access webservice method.
    /// </summary>
    public enum AuthenticationLevel { ANY, ADMIN, USER };

}
