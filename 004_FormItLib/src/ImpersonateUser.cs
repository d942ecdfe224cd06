/*
 * Makes the current thread act as another Windows account and later returns it to its own
 * identity. impersonateValidUser logs the account on through advapi32 with a batch logon,
 * duplicates the token at impersonation level and impersonates it. It keeps the resulting context
 * in a field. undoImpersonation reverts through that context, so the two calls are meant to be
 * paired on one instance, with bImpersonating tracking which state it is in.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

public class ImpersonateUser
{

    #region "Enums"
    /// <summary>
    /// These values are passed as ints to LogonUserA and DuplicateToken and match the Win32
    /// constants of the same names.
    /// </summary>
    public enum LogonProvider
    {
        LOGON32_PROVIDER_DEFAULT = 0,
        LOGON32_PROVIDER_WINNT35 = 1,
        LOGON32_PROVIDER_WINNT40 = 2,
        LOGON32_PROVIDER_WINNT50 = 3
    };

    public enum LogonType
    {
        LOGON32_LOGON_INTERACTIVE = 2,
        LOGON32_LOGON_NETWORK = 3,
        LOGON32_LOGON_BATCH = 4,
        LOGON32_LOGON_SERVICE = 5,
        LOGON32_LOGON_UNLOCK = 7,
        LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
        LOGON32_LOGON_NEW_CREDENTIALS = 9
    };

    public enum ImpersonationLevel
    {
        SecurityAnonymous = 0,
        SecurityIdentification = 1,
        SecurityImpersonation = 2,
        SecurityDelegation = 3,
    }
    #endregion

    #region "Dll Imports"
    /// <summary>
    /// The A entry point takes ANSI strings, which matches the default marshalling of this import.
    /// It returns nonzero on success and writes the new token into phToken.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("advapi32.dll")]
    public static extern int LogonUserA(String lpszUserName,
        String lpszDomain,
        String lpszPassword,
        int dwLogonType,
        int dwLogonProvider,
        ref IntPtr phToken);
    [System.Runtime.InteropServices.DllImport("advapi32.dll",
                        CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
    public static extern int DuplicateToken(IntPtr hToken,
                        int impersonationLevel,
                         ref IntPtr hNewToken);

    [DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
    public static extern bool RevertToSelf();

    [DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public static extern bool CloseHandle(IntPtr handle);
    #endregion

    private WindowsImpersonationContext impersonationContext;


    public bool bImpersonating = false;

    #region "Impersonation"
    #region actual impersonateValidUser function

    /// <summary>
    /// Returns true only when the logon, the duplication and Impersonate all succeed. On every
    /// other path it closes whichever token handles were opened, logs any exception, sets
    /// bImpersonating to false and returns false.
    /// </summary>
    public bool impersonateValidUser(String userName, String domain, String password)
    {
        WindowsIdentity tempWindowsIdentity;
        IntPtr token = System.IntPtr.Zero;
        IntPtr tokenDuplicate = System.IntPtr.Zero;

        try
        {
            // First drops any impersonation already active on the thread, so the logon runs under
            // the process identity. If this call fails, nothing else is tried.
            if (RevertToSelf())
            {
                // Because of the &&, DuplicateToken runs only after a successful logon, which uses
                // the batch logon type with the default provider.
                if (LogonUserA(userName, domain, password, (int)LogonType.LOGON32_LOGON_BATCH,
                    (int)LogonProvider.LOGON32_PROVIDER_DEFAULT, ref token) != 0 &&
                    DuplicateToken(token, (int)ImpersonationLevel.SecurityImpersonation,
                    ref tokenDuplicate) != 0)
                {
                    tempWindowsIdentity = new WindowsIdentity(tokenDuplicate);
                    impersonationContext = tempWindowsIdentity.Impersonate();

                    if (impersonationContext != null)
                    {
                        // Both raw handles are closed before returning. impersonationContext is
                        // what undoImpersonation later reverts.
                        CloseHandle(token);
                        CloseHandle(tokenDuplicate);
                        bImpersonating = true;
                        return true;
                    }
                }
            }
            if (token != System.IntPtr.Zero)
                CloseHandle(token);

            if (tokenDuplicate != System.IntPtr.Zero)
                CloseHandle(tokenDuplicate);
        }
        catch (Exception erCommand)
        {
            DebugOut dcTempDebug = new DebugOut();
            dcTempDebug.LogError(
                "impersonateValidUser - ImpersonateUser.cs - Error Caught:" + erCommand.Message
                , "FormItLib");
            dcTempDebug.LogError(
                " " + erCommand.Source
                , "FormItLib");
            dcTempDebug.LogError(
                " " + erCommand.StackTrace
                , "FormItLib");
            dcTempDebug.LogError(
                "---------------------------------------------------------------------"
                , "FormItLib");


            if (token != System.IntPtr.Zero)
                CloseHandle(token);
            if (tokenDuplicate != System.IntPtr.Zero)
                CloseHandle(tokenDuplicate);

            bImpersonating = false;
            return false;
        }

        bImpersonating = false;
        return false;
    }
    /// <summary>
    /// If impersonation never succeeded, impersonationContext is null, and the resulting exception
    /// is only logged. The finally block clears bImpersonating in every case.
    /// </summary>
    public void undoImpersonation()
    {
        try
        {
            impersonationContext.Undo();
        }
        catch (Exception erCommand)
        {
            DebugOut dcTempDebug = new DebugOut();
            dcTempDebug.LogError(
                "undoImpersonation - ImpersonateUser.cs - Error Caught:" + erCommand.Message
                , "FormItLib");
            dcTempDebug.LogError(
                " " + erCommand.Source
                , "FormItLib");
            dcTempDebug.LogError(
                " " + erCommand.StackTrace
                , "FormItLib");
            dcTempDebug.LogError(
                "---------------------------------------------------------------------"
                , "FormItLib");
        }
        finally
        {
            bImpersonating = false;
        }

    }




    #endregion

    #endregion
}
