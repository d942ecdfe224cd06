using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class FederatedSearchDocumentResult
    {
        /// <summary>
        /// Dates are strings here, so comparing or sorting them is text-based.
        /// </summary>
        public string DateCreated { get; set; }
        public string DateModified { get; set; }
        public Guid DocumentVersionID { get; set; }
        public string Location { get; set; }
        public string Name { get; set; }
        public Guid TypeID { get; set; }
    }
}
