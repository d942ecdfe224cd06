using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class AddFieldGroupAction
    {
        public int FieldGroupIndex { get; set; }
        /// <summary>
        /// A reference type, so it is null on a new instance until assigned.
        /// </summary>
        public string[] FieldGroupData { get; set; }
    }
}
