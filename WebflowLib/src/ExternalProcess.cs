using System;
using System.Diagnostics;
using System.Security;

namespace WebflowLib
{
    /// <summary>
    /// The program launcher of the Program and Script Execute actions: starts strFileName with
    /// strArguments, under the given account when bUseCredentials is set, and waits iWaitTime
    /// milliseconds for it to exit (-1: until it exits, 0: no wait). With bKillAfterWait a program
    /// still running after the wait is killed.
    /// </summary>
    public class ExternalProcess
    {
        public string strFileName = "";
        public string strArguments = "";
        public bool bUseCredentials = false;
        public string strDomain = "";
        public string strUserName = "";
        public string strPassword = "";
        public bool bUseShellExecute = false;
        public bool bHideWindow = true;
        public int iWaitTime = 0;
        public bool bKillAfterWait = false;

        public void Start()
        {
            ProcessStartInfo psi = new ProcessStartInfo(strFileName, strArguments);
            psi.UseShellExecute = bUseShellExecute;
            psi.CreateNoWindow = bHideWindow;
            if (bHideWindow)
            {
                psi.WindowStyle = ProcessWindowStyle.Hidden;
            }
            if (bUseCredentials && !string.IsNullOrEmpty(strUserName))
            {
                SecureString ssPassword = new SecureString();
                foreach (char c in strPassword)
                {
                    ssPassword.AppendChar(c);
                }
                psi.UserName = strUserName;
                psi.Domain = strDomain;
                psi.Password = ssPassword;
            }

            using (Process p = Process.Start(psi))
            {
                if (iWaitTime == 0)
                {
                    return;
                }
                if (iWaitTime < 0)
                {
                    p.WaitForExit();
                }
                else if (!p.WaitForExit(iWaitTime) && bKillAfterWait)
                {
                    p.Kill();
                }
            }
        }
    }
}
