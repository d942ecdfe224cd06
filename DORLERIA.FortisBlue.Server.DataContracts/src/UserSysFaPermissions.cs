using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class UserSysFaPermissions
    {
        /// <summary>
        /// System-wide flags, as opposed to the per-database ones; all of them default to false.
        /// </summary>
        public bool HasAdmin { get; set; }
        public bool HasDocumentCaptureTemplate { get; set; }
        public bool HasPreferencesSetUser { get; set; }
        public bool HasProcessesManage { get; set; }
    }
}
