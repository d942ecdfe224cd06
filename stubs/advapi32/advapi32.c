/* Stand-in for the three advapi32.dll calls of ImpersonateUser (WebflowLib and 004), and kernel32's
 * CloseHandle on the tokens they give: LogonUserA signs an account of this machine in, checking
 * its name and password against /etc/shadow with crypt(3) (the domain is not looked at: the
 * machine has no other); its token is the account's uid, which is what Mono's
 * WindowsIdentity(IntPtr) takes on Unix. DuplicateToken copies the token, RevertToSelf and
 * CloseHandle have nothing to undo. A failed logon leaves 1326 (ERROR_LOGON_FAILURE) for
 * Marshal.GetLastWin32Error. */
#include <crypt.h>
#include <errno.h>
#include <pwd.h>
#include <shadow.h>
#include <stdint.h>
#include <string.h>

#define ERROR_LOGON_FAILURE 1326

int LogonUserA(const char *user, const char *domain, const char *password, int logonType, int provider, intptr_t *token)
{
    struct passwd *pw = user ? getpwnam(user) : NULL;
    struct spwd *sp = user ? getspnam(user) : NULL;
    const char *hash = sp ? sp->sp_pwdp : pw ? pw->pw_passwd : NULL;
    const char *given = hash && password ? crypt(password, hash) : NULL;
    if (!pw || !given || hash[0] == '!' || hash[0] == '*' || strcmp(given, hash) != 0) {
        errno = ERROR_LOGON_FAILURE;
        return 0;
    }
    *token = pw->pw_uid;
    return 1;
}

int DuplicateToken(intptr_t token, int impersonationLevel, intptr_t *newToken)
{
    *newToken = token;
    return 1;
}

int RevertToSelf(void)
{
    return 1;
}

int CloseHandle(intptr_t handle)
{
    return 1;
}
