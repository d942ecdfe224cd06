/*
 * Resolves account names to SIDs with the Win32 LookupAccountName call and formats binary SIDs as
 * "S-" strings. LookupSid uses the usual two-call pattern: a first call with empty buffers to
 * learn the sizes, then a second call into pinned arrays of those sizes. ConvertByteToStringSid
 * does the formatting and is also used on its own for SID bytes read from a directory entry.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DORLERIA.Fortis.WinNT
{
    internal class Util
    {
        #region Win32 Declarations

        private const string Advapi32 = "Advapi32.dll";

        [DllImport(Advapi32, CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int LookupAccountName(
            string lpSystemName,
            string lpAccountName,
            IntPtr Sid,
            ref uint cbSid,
            [Out] char[] DomainName,
            ref uint cbDomainName,
            out SID_NAME_USE peUse);

        #endregion

        #region Win32 Wrappers

        private const int SUCCESS = 0;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;

        private enum SID_NAME_USE : uint
        {
            SidTypeUser = 1,
            SidTypeGroup,
            SidTypeDomain,
            SidTypeAlias,
            SidTypeWellKnownGroup,
            SidTypeDeletedAccount,
            SidTypeInvalid,
            SidTypeUnknown,
            SidTypeComputer
        }

        #endregion

        /// <summary>
        /// The name is looked up on the local system, since the machine name passed on is null.
        /// </summary>
        internal static string GetSid(string strLogin)
        {
            return LookupSidString(strLogin);
        }

        #region Exception Throwing stuff

        private static uint GetLastError()
        {
            return (uint)Marshal.GetLastWin32Error();
        }

        private static void ThrowLastError()
        {
            Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
        }

        /// <summary>
        /// Throws, via the last Win32 error turned into an HRESULT, whenever the call reported
        /// failure.
        /// </summary>
        private static void CheckCall(bool funcResult)
        {
            if (!funcResult)
                ThrowLastError();
        }

        /// <summary>
        /// LookupAccountName returns nonzero on success, so this overload throws only when the
        /// result equals SUCCESS (zero).
        /// </summary>
        private static void CheckCall(int funcResult)
        {
            CheckCall(funcResult != SUCCESS);
        }

        #endregion

        private static unsafe byte[] LookupSid(string userName, string machineName)
        {
            uint cbSid = 0;
            uint cbDomainName = 0;
            SID_NAME_USE use;
            // This sizing call has no buffers; it is expected to fail with
            // ERROR_INSUFFICIENT_BUFFER and fill cbSid and cbDomainName with the needed sizes.
            int result = LookupAccountName(machineName, userName, IntPtr.Zero, ref cbSid, null, ref cbDomainName, out use);
            switch (GetLastError())
            {
                case SUCCESS:
                    // A zero error after the sizing call means no sizes were learned, so the
                    // lookup stops here.
                    throw new InvalidOperationException("Unexpected return code from LookupAccountName");
                case ERROR_INSUFFICIENT_BUFFER:
                    char[] domainName = new char[cbDomainName];
                    byte[] sid = new byte[cbSid];
                    // The SID array is pinned so the native call can write into it through a raw
                    // pointer; the domain name buffer is filled but not returned.
                    fixed (byte* pSid = sid)
                    {
                        result = LookupAccountName(machineName, userName, (IntPtr)pSid, ref cbSid, domainName, ref cbDomainName, out use);
                        CheckCall(result);
                    }
                    return sid;
                default:
                    // Any other error, such as an unknown account, becomes an exception from the
                    // Win32 code.
                    ThrowLastError();
                    return null;
            }
        }

        private static string LookupSidString(string userName, string machineName)
        {
            return ConvertByteToStringSid(LookupSid(userName, machineName));
        }

        private static string LookupSidString(string userName)
        {
            return ConvertByteToStringSid(LookupSid(userName, null));
        }

        /// <summary>
        /// Layout: byte 0 revision, byte 1 sub-authority count, bytes 2-7 authority (highest byte
        /// first), then 4-byte little-endian sub-authorities.
        /// </summary>
        public static string ConvertByteToStringSid(byte[] sidBytes)
        {
            StringBuilder strSid = new StringBuilder();
            strSid.Append("S-");
            try
            {
                // Add SID revision.
                strSid.Append(sidBytes[0].ToString());

                // Next six bytes are SID authority value.
                if (sidBytes[2] != 0 || sidBytes[3] != 0)
                {
                   string strSidAuthority = "0x" +string.Format( "{0:x2}{1:x2}{2:x2}{3:x2}{4:x2}{5:x2}",
                        (Int16)sidBytes[2], (Int16)sidBytes[3],
                        (Int16)sidBytes[4], (Int16)sidBytes[5],
                        (Int16)sidBytes[6], (Int16)sidBytes[7]);

                    strSid.Append("-");
                    strSid.Append(strSidAuthority);
                }
                else
                {
                    // Example: bytes 4-7 = 0,0,0,5 add up to authority 5, giving "S-1-5".
                    Int64 iVal = ((Int64)sidBytes[4] << 24) + (Int32)(sidBytes[5] << 16) +
                        (Int32)(sidBytes[6] << 8) + (Int32)(sidBytes[7]);
                    strSid.Append("-");
                    strSid.Append(iVal.ToString());
                }

                // Get sub authority count...
                int iSubCount = Convert.ToInt32(sidBytes[1]);
                int idxAuth = 0;
                for (int i = 0; i < iSubCount; i++)
                {
                    idxAuth = 8 + i * 4;
                    // Sub-authorities that would run past the end of the array are left out
                    // silently; a null or shorter-than-eight-byte array throws from the indexing
                    // above instead.
                    if (idxAuth + 4 <= sidBytes.Length)
                    {
                        UInt32 iSubAuth = BitConverter.ToUInt32(sidBytes, idxAuth);
                        strSid.Append("-");
                        strSid.Append(iSubAuth.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strSid.ToString();
        }
    }
}
