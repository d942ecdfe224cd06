/*
 * Loads an encrypted license file once per path and answers feature queries against it through
 * static methods. GetInstance reads a single serialized string from the file, decrypts it with
 * SymmetricEncryption, parses the XML into a LicenseInfo held in a shared static field, then
 * checks the activation key against this machine and the demo expiry. The license path, instance,
 * info and loaded flag are static and shared by every caller; GetInstance serializes loading under
 * a lock, while the query methods read the shared info without it. Most query methods first load
 * from the configured license folder if nothing has loaded yet, then return a value or throw
 * OALSafeException when the feature is absent.
 */
using System;
using System.Xml;
using System.Security.Cryptography;
using System.IO;
using DORLERIA.Fortis;


namespace DORLERIA.FortisBlue
{
	public class LicenseManager
	{
		/// <summary>
		/// Guards GetInstance so only one thread at a time compares paths and replaces the shared
		/// state.
		/// </summary>
		private static readonly Object newlock = new Object();
		/// <summary>
		/// Path of the file last loaded; GetInstance reloads only when asked for a different path,
		/// so two calls with the same path read the file once.
		/// </summary>
		private static String licenseFile;
		/// <summary>
		/// Set back to null whenever activation or the demo check fails; the next GetInstance then
		/// builds a new instance whose constructor blanks licenseFile, which forces the same path
		/// to be read and checked again.
		/// </summary>
		private static LicenseManager m_instance = null;
		/// <summary>
		/// Null until the first instance exists, so Info() returns null if called before any
		/// GetInstance.
		/// </summary>
		private static LicenseInfo info = null;
		private static String encKey = "LICENSE_ENCRYPTION_KEY_PLACEHOLDER";
		/// <summary>
		/// Set only after loading, activation and the demo check all succeed; nothing here sets it
		/// back to false, so once true the query methods never reload even if the configured folder
		/// changes.
		/// </summary>
		private static bool isLicMgrLoaded = false;

		/// <summary>
		/// Blanking the path guarantees the first GetInstance sees a different path and loads the
		/// file.
		/// </summary>
		private LicenseManager()
		{
			ClearState();
		}

		private LicenseManager(String licenseFilePath)
		{
			licenseFile = licenseFilePath;
			LoadState();
		}

		/// <summary>
		/// Returns the shared instance, reloading when the requested path differs from the one last
		/// loaded. A read, decrypt or parse failure restores a blank state and rethrows; an
		/// activation or demo failure throws after info already holds the new file, leaving
		/// isLicMgrLoaded unchanged.
		/// </summary>
		public static LicenseManager GetInstance(String licenseFilePath)
		{
            lock (newlock)
            {
                if (m_instance == null)
                    m_instance = new LicenseManager();

                if (licenseFile != licenseFilePath)
                {
                    licenseFile = licenseFilePath;
                    try
                    {
                        LoadState();
                    }
                    catch
                    {
                        // Emptying licenseFile here makes the next call with the same path retry
                        // the load instead of treating it as already loaded.
                        ClearState();
                        throw;
                    }
                    // Both checks read info, so they must follow LoadState. On the first load
                    // isLicMgrLoaded is still false and they call back into GetInstance; C# locks
                    // are re-entrant on the same thread and licenseFile already matches, so that
                    // nested call returns without reloading.
                    verifyLicenseActivation();
                    CheckIsDemoExpired();
                    // Set last, so a failure in either check keeps the lazy-load path active for
                    // the query methods.
                    isLicMgrLoaded = true;
                }
            }

			return m_instance;
		}

		/// <summary>
		/// Unlike the query methods, this always calls GetInstance, which reloads only when the
		/// configured path has changed since the last load.
		/// </summary>
		public static LicenseInfo GetLicenseInfo()
		{
			String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
			// A configured folder of C:\Lic yields C:\Lic\FortisBlue.license; the same path is
			// built in every query method below.
			licFilePath += @"\FortisBlue.license";
            GetInstance(licFilePath);
            
			return Info();
		}

		/// <summary>
		/// Performs no loading and returns whatever the last load left, including a blank
		/// LicenseInfo after a failed load.
		/// </summary>
		public static LicenseInfo Info()
		{
			return info;
		}

		/// <summary>
		/// Loads from the configured location on first use, the same block repeated in each query
		/// below, then reads the seat count from ConcurrentSeats.
		/// </summary>
		public static Int32 GetConcurrentSeats()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }
			return info.NumConcurrentSeats;
		}

        /// <summary>
        /// A license with DocumentTypeLimit Count="5" gives 5 and so true; without that feature the
        /// limit stays 0 and this is false.
        /// </summary>
        public static bool IsExpressInstall
        {
            get { return DocumentTypeLimit() != 0; }
        }

		/// <summary>
		/// Never returns false: it either returns true or throws, so callers use it as a guard
		/// before the feature runs; the other Has methods follow the same pattern.
		/// </summary>
		public static bool HasOCR()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			if (!info.HasOCR)
			{
				throw new OALSafeException("OCR license check failed.  Please contact NorlaNex Support to purchase a license for this feature.");
			}
			return true;
		}

		public static bool HasPlanetPress()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			if (!info.HasPlanetPress)
			{
				throw new OALSafeException("PlanetPress license check failed.  Please contact NorlaNex Support to purchase a license for this feature.");
			}
			return true;
		}

		public static bool HasDatabaseLookup()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			if (!info.HasDatabaseLookup)
			{

				throw new OALSafeException("Database Lookup license check failed.  Please contact NorlaNex Support to purchase a license for this feature.");
			}
			return true;
		}

		public static bool HasFormIt()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			if (!info.HasFormIt)
			{

				throw new OALSafeException("FormIt license check failed.  Please contact NorlaNex Support to purchase a license for this feature.");
			}
			return true;
		}

		public static bool HasmForms()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			if (!info.HasmForms)
			{

				throw new OALSafeException("mForms license check failed.  Please contact NorlaNex Support to purchase a license for this feature.");
			}
			return true;
		}

		public static bool HasSharePoint()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			if (!info.HasSharePoint)
			{

				throw new OALSafeException("SharePoint license check failed.  Please contact NorlaNex Support to purchase a license for this feature.");
			}
			return true;
		}

		public static bool HasKofax()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			if (!info.HasKofax)
			{

				throw new OALSafeException("Kofax Connector license check failed.  Please contact NorlaNex Support to purchase a license for this feature.");
			}
			return true;
		}

		/// <summary>
		/// Returns the flag without throwing; verifyActivationKey uses it to skip the machine
		/// comparison.
		/// </summary>
		public static Boolean MachineIdentificationDisabled()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			return info.DisableMachineIdentification;
		}

		public static Boolean BatchImportDisabled()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			return info.DisableBatchImport;
		}

		/// <summary>
		/// The feature is on by default and switched off only when the license lists
		/// DisableBatchImport, the reverse of the other Has checks.
		/// </summary>
		public static Boolean HasBatchImport()
		{
			if (BatchImportDisabled())
			{
				throw new OALSafeException("Batch Import feature license check failed.  Please contact NorlaNex Support to purchase a license for this feature.");
			}
			return true;
		}

		/// <summary>
		/// Throws once the stored date plus one day falls before today: a demo ending on day D
		/// still runs on D and D+1 and fails from D+2, and the message shows D+1. DateTime.Parse
		/// uses the current culture and throws FormatException on text it cannot read.
		/// </summary>
		public static void CheckIsDemoExpired()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }
            if (!String.IsNullOrEmpty(info.DemoExpireDate))
            {
				DateTime expDate = DateTime.Parse(info.DemoExpireDate);
                expDate = expDate.AddDays(1);
                if (expDate.Date < DateTime.Today.Date)
                {
                    // Clearing the instance makes the next GetInstance rebuild state and repeat
                    // the check.
                    m_instance = null;
                    throw new OALSafeException(String.Format("Demo Expired on {0},  Please contact Contoso Software Ltd. to purchase a license", expDate.ToShortDateString()));
                }
            }
		}

		public static Boolean HasWorkflow()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			if (!info.HasWorkflow)
			{
				throw new OALSafeException("Workflow license check failed.  Please contact NorlaNex Support to purchase a license for this feature.");
			}
			return true;
		}

		public static Boolean HasUserWorkflow()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			if (!info.HasUserWorkflow)
			{
				throw new OALSafeException("User Workflow license check failed.  Please contact NorlaNex Support to purchase a license for this feature.");
			}
			return true;
		}

		public static Boolean HasScheduledWorkflow()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			if (!info.HasScheduledWorkflow)
			{
				throw new OALSafeException("Scheduled Workflow license check failed.  Please contact NorlaNex Support to purchase a license for this feature.");
			}
			return true;
		}

		/// <summary>
		/// Zero when the license sets no document type limit.
		/// </summary>
		public static Int32 DocumentTypeLimit()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			return info.NumDocumentTypeLimit;
		}

		public static Boolean AuditDisabled()
		{
            if (!isLicMgrLoaded)
            {
                String licFilePath = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_OAL_SETTINGS, FortisConstants.CONFIG_KEY_LICENSE_FILE_LOCATION).ToString();
                licFilePath += @"\FortisBlue.license";
                GetInstance(licFilePath);
            }

			return info.DisableAudit;
		}

		/// <summary>
		/// Like HasBatchImport, available unless the license lists DisableAudit.
		/// </summary>
		public static Boolean HasAudit()
		{
			if (AuditDisabled())
			{
				throw new OALSafeException("Audit feature license check failed.  Please contact NorlaNex Support to purchase a license for this feature.");
			}
			return true;
		}

		/// <summary>
		/// Leaves a LicenseInfo with every feature off, so queries after a failed load report
		/// nothing licensed.
		/// </summary>
		private static void ClearState()
		{
			licenseFile = "";
			info = new LicenseInfo();
		}

		/// <summary>
		/// The file holds one string written by BinaryFormatter, which is Base64 ciphertext; it is
		/// decrypted with the fixed keyword and parsed as XML. A missing file, wrong content, bad
		/// ciphertext or bad XML each throws out to GetInstance.
		/// </summary>
		private static void LoadState()
		{
			FileStream fs = new FileStream(licenseFile, FileMode.Open, FileAccess.Read, FileShare.Read);
			System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			// The binder rejects every type it is asked to resolve, so only a value the formatter
			// reads without binding, such as the string cast below, gets through.
			formatter.Binder = new NoTypesBinder();
			String encData = (String)formatter.Deserialize(fs);
			fs.Close();

			SymmetricEncryption enc = new SymmetricEncryption(encKey);
			String data = enc.Decrypt(encData);

			XmlDocument doc = new XmlDocument();
			// With no resolver, external references in the XML are not fetched during parsing.
			doc.XmlResolver = null;
			doc.LoadXml(data);
			info = LoadInfoFromXML(doc);
		}

		/// <summary>
		/// Throws on every bind request instead of returning a type.
		/// </summary>
		private sealed class NoTypesBinder : System.Runtime.Serialization.SerializationBinder
		{
			public override Type BindToType(String assemblyName, String typeName)
			{
				throw new System.Runtime.Serialization.SerializationException("Unexpected type in license file.");
			}
		}

		/// <summary>
		/// Looks up each element by tag name anywhere in the document and uses the first match.
		/// ConcurrentSeats, Features and SerialNumber must exist: a missing one makes nodeList[0]
		/// null and the next access throws. Feature names are matched by exact, case-sensitive
		/// inner text; unknown names are ignored and repeats set the same flag again.
		/// </summary>
		private static LicenseInfo LoadInfoFromXML(XmlDocument doc)
		{
			LicenseInfo ret = new LicenseInfo();

			XmlNodeList nodeList = doc.GetElementsByTagName("ConcurrentSeats");
			// Reads the element's first child, so <ConcurrentSeats>10</ConcurrentSeats> yields the
			// text node "10" and a seat count of 10.
			XmlNode node = nodeList[0].FirstChild;
			ret.NumConcurrentSeats = Convert.ToInt32(node.InnerText);

			nodeList = doc.GetElementsByTagName("Features");
			// Walks every child of the first Features element, testing each against all the names
			// below rather than stopping at the first match.
			foreach (XmlNode featNode in nodeList[0])
			{
				if (featNode.InnerText == "DisableMachineIdentification")
				{
					ret.DisableMachineIdentification = true;
				}

				if (featNode.InnerText == "OCR")
				{
					ret.HasOCR = true;
				}

				if (featNode.InnerText == "eCopy")
				{
					ret.HasECopy = true;
				}

				if (featNode.InnerText == "Kofax")
				{
					ret.HasKofax = true;
				}

				if (featNode.InnerText == "PlanetPress")
				{
					ret.HasPlanetPress = true;
				}

				if (featNode.InnerText == "Database Lookup")
				{
					ret.HasDatabaseLookup = true;
				}

				if (featNode.InnerText == "Workflow")
				{
					ret.HasWorkflow = true;
				}

				if (featNode.InnerText == "User Workflow")
				{
					ret.HasUserWorkflow = true;
				}

				if (featNode.InnerText == "Scheduled Workflow")
				{
					ret.HasScheduledWorkflow = true;
				}

				if (featNode.InnerText == "FormIt")
				{
					ret.HasFormIt = true;
				}

				if (featNode.InnerText == "mForms")
				{
					ret.HasmForms = true;
				}

				if (featNode.InnerText == "SharePoint Integration")
				{
					ret.HasSharePoint = true;
					// Count is optional; without it the feature is on but the server count stays
					// 0.
					if (featNode.Attributes["Count"] != null)
					{
						ret.NumSharePointServers = Convert.ToInt32(featNode.Attributes["Count"].Value);
					}
				}

				if (featNode.InnerText == "DisableAudit")
				{
					ret.DisableAudit = true;
				}

				if (featNode.InnerText == "DisableBatchImport")
				{
					ret.DisableBatchImport = true;
				}

				if (featNode.InnerText == "DocumentTypeLimit")
				{
					// Without Count the limit stays 0, which IsExpressInstall treats as not an
					// express install.
					if (featNode.Attributes["Count"] != null)
					{
						ret.NumDocumentTypeLimit = Convert.ToInt32(featNode.Attributes["Count"].Value);
					}
				}

			    if (featNode.InnerText == "DemoExpireDate")
				{
					if (featNode.Attributes["Date"] != null)
					{
                        // Stored as text; CheckIsDemoExpired parses it later.
                        ret.DemoExpireDate = featNode.Attributes["Date"].Value;
					}
			    }
			}

			nodeList = doc.GetElementsByTagName("SerialNumber");
			ret.SerialNumber = Convert.ToInt32(nodeList[0].InnerText);

			nodeList = doc.GetElementsByTagName("ActivationKey");
			// ActivationKey may be absent or empty, leaving 0, which verifyLicenseActivation
			// rejects as not activated.
			if (nodeList[0] != null && nodeList[0].InnerText != "")
			{
				ret.ActivationKey = Convert.ToInt32(nodeList[0].InnerText);
			}

			return ret;
		}
		
		/// <summary>
		/// Derives a machine number from the first network interface with a nonempty physical
		/// address: its hex text is read as a number and the last seven decimal digits are kept.
		/// For example "0000ABCDEF12" is 2882400018, giving "2400018" and so 2400018. Any exception
		/// is logged and the result is 0.
		/// </summary>
		public static Int32 getMachineID()
		{
			String macId = "";
			try
			{
				//First attempt to return the MAC address and always return it
				foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
				{
					macId = nic.GetPhysicalAddress().ToString();
					if (macId != String.Empty)
					{
						String hexMac = Convert.ToUInt64(macId, 16).ToString();
						// A decimal value shorter than seven digits makes Substring throw, which
						// the catch below turns into 0.
						hexMac = hexMac.Substring(hexMac.ToString().Length - 7, 7);
						return Convert.ToInt32(hexMac);
					}
				}

				//On VMs there will be no MAC address so return the Serial  Number instead
				if (macId == String.Empty)
				{
					//Get VM Serial    
					System.Management.ManagementObject disk =
					new System.Management.ManagementObject(
						"Win32_LogicalDisk.DeviceID=\"C:\"");
					disk.Get();
					// The volume serial of drive C: is read as hex and reduced to its last seven
					// decimal digits, the same way as the physical address above.
					long serialNumber = long.Parse(disk["VolumeSerialNumber"].ToString(), System.Globalization.NumberStyles.HexNumber);
					String hexSerial = serialNumber.ToString().Substring(serialNumber.ToString().Length - 7, 7);
					return Convert.ToInt32(hexSerial);
				}

			}
			catch (Exception e)
			{
				// After logging, control falls through to return 0, which verifyLicenseActivation
				// still passes into the key formula.
				DORLERIA.Fortis.LogManager.LogError(e);
			}

			return 0;
		}

		/// <summary>
		/// Accepts the key if it matches either of two values derived from machine ID and serial.
		/// When machine identification is disabled it passes at once; otherwise a SaaS setting of
		/// "true" in any letter case throws.
		/// </summary>
		private static bool verifyActivationKey(Int32 serial, Int32 machinedId, Int32 activationKey)
		{
			String salesforceKey = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "SaaS");
			if (MachineIdentificationDisabled())
				return true;
			else if (salesforceKey.ToUpper() == "TRUE")
			{
				m_instance = null;
				throw new OALSafeException("License file does not have SaaS enabled.");
			}
			
			
			// For machine ID 1234567 and serial 100, (3703701 + 500) * 35 = 129647035, whose first
			// seven digits give 1296470.
			Int64 val1 = ((machinedId * 3 + serial * 5) * 35);
			String value1 = val1.ToString();
			String hexVal1 = value1.Substring(0, 7);
			int actVal1 = Convert.ToInt32(hexVal1);

			// For the same inputs, (1234567 + 100) * 107 = 132109369, whose last seven digits give
			// 2109369.
			Int64 val2 = ((machinedId + serial) * 107);
			String value2 = val2.ToString();
			String hexVal2 = value2.Substring(value2.Length - 7, 7);
			int actVal2 = Convert.ToInt32(hexVal2);

			if (actVal1 == activationKey ||
				actVal2 == activationKey)
				return true;

			return false;
		}

		/// <summary>
		/// Checks the zero key first so an unactivated license gets its own message before any
		/// machine ID is derived; each failure clears the instance so the next GetInstance rebuilds
		/// and checks again.
		/// </summary>
		private static void verifyLicenseActivation()
		{
			if (info.ActivationKey == 0)
			{
				m_instance = null;
				throw new OALSafeException("License file has not been activated.");
			}

			if (!verifyActivationKey(info.SerialNumber, getMachineID(), info.ActivationKey))
			{
				m_instance = null;
				throw new OALSafeException("Invalid activation key, license file must be re-activated.");
			}
		}
	}
}
