/*
 * Holds the decoded contents of one license as plain settable values: seat, server and
 * document-type counts, the serial number and activation key, one flag per licensed feature, three
 * disable switches, a demo expiry string and a creation time. LicenseManager builds an instance
 * from the decrypted license XML, keeps it in a shared static field and answers each feature query
 * by reading one of these properties.
 */
using System;

namespace DORLERIA.FortisBlue
{
	public class LicenseInfo
	{
		private Int32 numConcurrentSeats;
		private Int32 numSharePointServers;
		/// <summary>
		/// Stays 0 unless the license lists a DocumentTypeLimit feature with a Count attribute;
		/// LicenseManager.IsExpressInstall reports true for any nonzero value.
		/// </summary>
		private Int32 numDocTypeLimit;
		private Int32 serialNumber;
		/// <summary>
		/// Zero means the license was never activated, and verifyLicenseActivation rejects it
		/// before any machine comparison.
		/// </summary>
		private Int32 activationKey;
		private Boolean hasOCR;
		private Boolean hasECopy;
		private Boolean hasPlanetPress;
		private Boolean hasSharePoint;
		private Boolean hasDatabaseLookup;
		private Boolean hasFormIt;
		private Boolean hasmForms;
		private Boolean hasWorkFlow;
		private Boolean hasUserWorkflow;
		private Boolean hasScheduledWorkflow;
		private Boolean hasKofax;
		/// <summary>
		/// When true, the activation check passes without deriving or comparing a machine ID.
		/// </summary>
		private Boolean disableMachineIdentification;
		private Boolean disableBatchImport;
		private Boolean disableAudit;
		/// <summary>
		/// Kept as the raw attribute text and parsed only when the demo check runs, so a malformed
		/// date fails there rather than at load time.
		/// </summary>
		private String expireDate;
		/// <summary>
		/// Set to local time at construction and never read from the license file.
		/// </summary>
		private DateTime timestamp;

		public Int32 NumDocumentTypeLimit
		{
			get { return numDocTypeLimit; }
			set { numDocTypeLimit = value; }
		}

		public Boolean DisableBatchImport
		{
			get { return disableBatchImport; }
			set { disableBatchImport = value; }
		}

		public Boolean DisableAudit
		{
			get { return disableAudit; }
			set { disableAudit = value; }
		}

		public Int32 NumConcurrentSeats
		{
			get { return numConcurrentSeats; }
			set { numConcurrentSeats = value; }
		}

		public Int32 NumSharePointServers
		{
			get { return numSharePointServers; }
			set { numSharePointServers = value; }
		}

		public Int32 SerialNumber
		{
			get { return serialNumber; }
			set { serialNumber = value; }
		}

		public Int32 ActivationKey
		{
			get { return activationKey; }
			set { activationKey = value; }
		}

		public Boolean HasOCR
		{
			get { return hasOCR; }
			set { hasOCR = value; }
		}

		public Boolean HasWorkflow
		{
			get { return hasWorkFlow; }
			set { hasWorkFlow = value; }
		}

		public Boolean HasUserWorkflow
		{
			get { return hasUserWorkflow; }
			set { hasUserWorkflow = value; }
		}

		public Boolean HasScheduledWorkflow
		{
			get { return hasScheduledWorkflow; }
			set { hasScheduledWorkflow = value; }
		}

		public Boolean HasKofax
		{
			get { return hasKofax; }
			set { hasKofax = value; }
		}

		public Boolean HasECopy
		{
			get { return hasECopy; }
			set { hasECopy = value; }
		}

		public Boolean HasPlanetPress
		{
			get { return hasPlanetPress; }
			set { hasPlanetPress = value; }
		}

		public Boolean HasSharePoint
		{
			get { return hasSharePoint; }
			set { hasSharePoint = value; }
		}

		public Boolean HasDatabaseLookup
		{
			get { return hasDatabaseLookup; }
			set { hasDatabaseLookup = value; }
		}

		public Boolean HasFormIt
		{
			get { return hasFormIt; }
			set { hasFormIt = value; }
		}

		public Boolean HasmForms
		{
			get { return hasmForms; }
			set { hasmForms = value; }
		}

		public DateTime Timestamp
		{
			get { return timestamp; }
			set { timestamp = value; }
		}

		public Boolean DisableMachineIdentification
		{
			get { return disableMachineIdentification; }
			set { disableMachineIdentification = value; }
		}

		public String DemoExpireDate
		{
			get { return expireDate; }
			set { expireDate = value; }
		}

		/// <summary>
		/// Starts every count at zero and every feature off, so a feature is on only when the
		/// parser finds its name; fields not assigned here, such as serialNumber, activationKey and
		/// hasECopy, keep their default zero or false.
		/// </summary>
		public LicenseInfo()
		{
			numConcurrentSeats = 0;
			numSharePointServers = 0;
			numDocTypeLimit = 0;
			hasOCR = false;
			hasFormIt = false;
			hasmForms = false;
			hasWorkFlow = false;
			hasUserWorkflow = false;
			hasScheduledWorkflow = false;
			hasKofax = false;
			hasSharePoint = false;
			timestamp = DateTime.Now;
			disableMachineIdentification = false;
			disableAudit= false;
			disableBatchImport = false;
			// The demo check skips parsing when this is null or empty, so a fresh instance carries
			// no expiry.
			expireDate = "";
		}
	}
}
