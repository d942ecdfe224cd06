using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

/// <summary>
/// Lets the current thread run as another Windows account from impersonateValidUser until
/// undoImpersonation, and tells whether that account is a user or an administrator of the
/// machine.
/// </summary>
public class ImpersonateUser
{
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern int LogonUserA(String lpszUserName, String lpszDomain, String lpszPassword,
        int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

    [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int DuplicateToken(IntPtr hToken, int impersonationLevel, ref IntPtr hNewToken);

    [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern bool RevertToSelf();

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    public static extern bool CloseHandle(IntPtr handle);

    private const int LOGON32_LOGON_BATCH = 4;
    private const int LOGON32_PROVIDER_DEFAULT = 0;
    private const int SecurityImpersonation = 2;

    private WindowsImpersonationContext impersonationContext;

    /// <summary>
    /// True only between a successful impersonateValidUser and the next undoImpersonation.
    /// </summary>
    public bool bImpersonating = false;

    /// <summary>
    /// Returns true when impersonation started; then bIsUser and bIsAdmin tell the account's
    /// membership of the Users and Administrators groups. Else strError holds the reason.
    /// </summary>
    public bool impersonateValidUser(String userName, String domain, String password, ref string strError, ref bool bIsUser, ref bool bIsAdmin)
    {
        IntPtr token = IntPtr.Zero;
        IntPtr tokenDuplicate = IntPtr.Zero;
        bImpersonating = false;
        bIsUser = false;
        bIsAdmin = false;

        try
        {
            if (RevertToSelf() &&
                LogonUserA(userName, domain, password, LOGON32_LOGON_BATCH, LOGON32_PROVIDER_DEFAULT, ref token) != 0 &&
                DuplicateToken(token, SecurityImpersonation, ref tokenDuplicate) != 0)
            {
                WindowsIdentity tempWindowsIdentity = new WindowsIdentity(tokenDuplicate);
                WindowsPrincipal principal = new WindowsPrincipal(tempWindowsIdentity);
                bIsUser = principal.IsInRole(WindowsBuiltInRole.User);
                bIsAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
                impersonationContext = tempWindowsIdentity.Impersonate();
                bImpersonating = impersonationContext != null;
            }
            else
            {
                strError = "Logon failed for " + domain + "\\" + userName + " (error " + Marshal.GetLastWin32Error() + ").";
            }
        }
        catch (Exception e)
        {
            strError = e.Message;
        }

        if (token != IntPtr.Zero) CloseHandle(token);
        if (tokenDuplicate != IntPtr.Zero) CloseHandle(tokenDuplicate);
        return bImpersonating;
    }

    public void undoImpersonation()
    {
        if (impersonationContext != null)
        {
            impersonationContext.Undo();
            impersonationContext = null;
        }
        bImpersonating = false;
    }
}
