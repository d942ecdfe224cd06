using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class User
    {
        /// <summary>
        /// Dates are strings here, unlike the DateTime dates elsewhere, so their format is set by
        /// whoever fills them.
        /// </summary>
        public string DateCreated { get; set; }
        public string DateModified { get; set; }
        public string DistinguishedName { get; set; }
        public string DomainUserName { get; set; }
        public string EmailAddress { get; set; }
        public string FriendlyName { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
        public byte[] TimeStamp { get; set; }
        public string Type { get; set; }
        public AccountLevel UserLevel { get; set; }
        public string Password { get; set; }
        public string Salt { get; set; }
    }
}
