using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Collections;
using System.Configuration;
using System.Security.Cryptography;
using WTIRC4;

    // Main class that controls all of the settings in an XML settings files
    public class Settings
    {
        /// <summary>
        /// Get the base directory.
        /// Check for a directory first in the configuration setting.  If one is not found, then get the default 
        /// application directory.
        /// </summary>
        /// <returns>string returned is the base directory</returns>
        public string GetBaseDirectory()
        {
            string strBaseDir = ConfigurationManager.AppSettings["FormItSettingsBasePath"];
            if (string.IsNullOrEmpty(strBaseDir))
            {
                strBaseDir = AppDomain.CurrentDomain.BaseDirectory;
                if (strBaseDir.ToLower().EndsWith("\\bin\\"))
                {
                    strBaseDir = strBaseDir.Remove((strBaseDir.Length - 4), 4);
                }
            }
            strBaseDir = strBaseDir.TrimEnd(new Char[] { '\\' });
            return strBaseDir;
        }

        /// <summary>
        /// Get the base directory for the data.
        /// Check for a directory first in the configuration setting.  If one is not found, then get the default 
        /// application directory.
        /// </summary>
        /// <returns>string returned is the base directory</returns>
        public string GetBaseDataDirectory()
        {
            string strBaseDir = ConfigurationManager.AppSettings["FormItDataBasePath"];
            if (string.IsNullOrEmpty(strBaseDir))
            {
                strBaseDir = AppDomain.CurrentDomain.BaseDirectory;
                if (strBaseDir.ToLower().EndsWith("\\bin\\"))
                {
                    strBaseDir = strBaseDir.Remove((strBaseDir.Length - 4), 4);
                }
            }
            strBaseDir = strBaseDir.TrimEnd(new Char[] { '\\' });
            return strBaseDir;
        }

        /// <summary>
        /// This code creates the directories that different programs use.
        /// </summary>
        public void MakeFormItDirectories()
        {
            // Get the base data directory - used for all of the other directories
            string strBaseDir = GetBaseDataDirectory();

            // Web Form Data - This is where form data is saved from host websites.
            if (!Directory.Exists(strBaseDir + "\\Data\\Web Form Data"))
            {
                Directory.CreateDirectory(strBaseDir + "\\Data\\Web Form Data");
            }
            // Configuration Data - This is where form data is saved from the configuration side of host websites.
            if (!Directory.Exists(strBaseDir + "\\Data\\Configuration Data"))
            {
                Directory.CreateDirectory(strBaseDir + "\\Data\\Configuration Data");
            }
            // Signature Folder - This folder is used to temporarily store signature image files.
            if (!Directory.Exists(strBaseDir + "\\Data\\Web Form Data\\SignatureTemp"))
            {
                Directory.CreateDirectory(strBaseDir + "\\Data\\Web Form Data\\SignatureTemp");
            }
            // Signature Folder - This folder is used to temporarily store signature image files.
            if (!Directory.Exists(strBaseDir + "\\Data\\Configuration Data\\SignatureTemp"))
            {
                Directory.CreateDirectory(strBaseDir + "\\Data\\Configuration Data\\SignatureTemp");
            }
            // Templates - This is where templates are stored.
            if (!Directory.Exists(strBaseDir + "\\Data\\Templates"))
            {
                Directory.CreateDirectory(strBaseDir + "\\Data\\Templates");
            }
            // Processing - This is where XML files are saved to for new jobs.  They remain here while the job is running.
            if (!Directory.Exists(strBaseDir + "\\Data\\Processing"))
            {
                Directory.CreateDirectory(strBaseDir + "\\Data\\Processing");
            }
            // Output - This is where results from final output PDFs are saved to if the form submission is not a Fortis upload.
            if (!Directory.Exists(strBaseDir + "\\Data\\Output"))
            {
                Directory.CreateDirectory(strBaseDir + "\\Data\\Output");
            }
            // Processing Errors - This is where error files are saved to for jobs that fail.
            if (!Directory.Exists(strBaseDir + "\\Data\\Processing Errors"))
            {
                Directory.CreateDirectory(strBaseDir + "\\Data\\Processing Errors");
            }
            // Log files
            if (!Directory.Exists(strBaseDir + "\\Data\\Logs"))
            {
                Directory.CreateDirectory(strBaseDir + "\\Data\\Logs");
            }
        }

        /// <summary>
        /// This will set a value in the CGeneralSettings Table.
        /// </summary>
        /// <param name="strSetting">string value of the setting within the general settings structure</param>
        /// <param name="strValue">string value of the setting identified by the strSetting parameter</param>
        public void SetGeneralValue(string strSetting, string strValue)
        {
            int x = 0;
            bool boolExist = false;
            RC4 rc4 = null;
            string strCryptKey = "";

            try
            {
                FormItDataSet.dtGeneralSettingsDataTable generalSettingsDataTable = new FormItDataSet.dtGeneralSettingsDataTable();
                FormItDataSet.dtGeneralSettingsRow dataRow = null;
                string strDir = GetBaseDirectory() + "\\Settings\\";
                string strXML = GetBaseDirectory() + "\\Settings\\GeneralSettings.xml";

                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }
                if (File.Exists(strXML))
                {
                    generalSettingsDataTable.ReadXml(strXML);
                }

                // Loop through all of the settings and see if any match what was sent
                for (x = 0; x <= (generalSettingsDataTable.Rows.Count - 1); x++)
                {
                    string strExist = (string)generalSettingsDataTable.Rows[x].ItemArray[0];

                    if (strExist.ToLower() == "general")
                    {
                        dataRow = (FormItDataSet.dtGeneralSettingsRow)generalSettingsDataTable.Rows[x];
                        boolExist = true;
                        break; // Found a match... we can stop looking
                    }
                }

                if (!boolExist)
                {
                    // No matches found, so add a new row to the table
                    dataRow = (FormItDataSet.dtGeneralSettingsRow)generalSettingsDataTable.NewRow();
                    dataRow.Name = "General";
                }

                switch (strSetting)
                {
                    case "SettingsVersion":
                        {
                            dataRow.SettingsVersion = strValue;
                            break;
                        }
                    case "FormItAdminUsers":
                        {
                            dataRow.FormItAdminUsers = strValue;
                            break;
                        }
                    case "AllFortisAdminUsers":
                        {
                            dataRow.AllFortisAdminUsers = strValue;
                            break;
                        }
                    case "FortisUser":
                        {
                            dataRow.FortisUser = strValue;
                            break;
                        }
                    case "FortisPassword":
                        {
                            rc4 = new RC4();
                            strCryptKey = "CRYPT_KEY_PLACEHOLDER";
                            strValue = rc4.base64Encode(rc4.Encrypt(strCryptKey, strValue, false));
                            dataRow.FortisPassword = strValue;
                            break;
                        }
                    case "FortisUseLocalPathsForImport":
                        {
                            dataRow.FortisUseLocalPathsForImport = strValue;
                            break;
                        }
                    case "SMTPServer":
                        {
                            dataRow.SMTPServer = strValue;
                            break;
                        }
                    case "SMTPUser":
                        {
                            dataRow.SMTPUser = strValue;
                            break;
                        }
                    case "SMTPPassword":
                        {
                            rc4 = new RC4();
                            strCryptKey = "CRYPT_KEY_PLACEHOLDER";
                            strValue = rc4.base64Encode(rc4.Encrypt(strCryptKey, strValue, false));
                            dataRow.SMTPPassword = strValue;
                            break;
                        }
                    case "SMTPUseSSL":
                        {
                            dataRow.SMTPUseSSL = strValue;
                            break;
                        }
                    case "CollectionMode":
                        {
                            dataRow.CollectionMode = strValue;
                            break;
                        }
                    case "FormItWebURL":
                        {
                            dataRow.FormItWebURL = strValue;
                            break;
                        }
                    default:
                        break;
                }

                if (!boolExist)
                {
                    generalSettingsDataTable.AdddtGeneralSettingsRow(dataRow);
                }
                generalSettingsDataTable.WriteXml(strXML, XmlWriteMode.IgnoreSchema);
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("SetGeneralValue - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }
        }

        /// <summary>
        /// This will get the general settings.
        /// If no file exists, the structure that is returned will mostly be initialized with empty values.
        /// </summary>
        /// <param name="strDifferentFilePath">An empty string by default, this file path is used for imports</param>
        /// <returns>GeneralSettings class structure to be used to handle all of the general settings</returns>
        public GeneralSettings GetGeneral(string strDifferentFilePath = "")
        {
            int x = 0;
            GeneralSettings returnStruct = new GeneralSettings();

            try
            {
                FormItDataSet.dtGeneralSettingsDataTable generalSettingsDataTable = new FormItDataSet.dtGeneralSettingsDataTable();
                FormItDataSet.dtGeneralSettingsRow dataRow = null;
                string strDir = GetBaseDirectory() + "\\Settings\\";
                string strXML = GetBaseDirectory() + "\\Settings\\GeneralSettings.xml";
                if (strDifferentFilePath.Length > 0)
                {
                    strXML = strDifferentFilePath;
                }

                if (File.Exists(strXML))
                {
                    generalSettingsDataTable.ReadXml(strXML);
                }

                // Loop through all of the settings and see if any match what was sent
                for (x = 0; x <= (generalSettingsDataTable.Rows.Count - 1); x++)
                {
                    string strExist = (string)generalSettingsDataTable.Rows[x].ItemArray[0];

                    if (strExist.ToLower() == "general")
                    {
                        RC4 rc4 = new RC4();
                        string strCryptKey = "CRYPT_KEY_PLACEHOLDER";
                        dataRow = (FormItDataSet.dtGeneralSettingsRow)generalSettingsDataTable.Rows[x];
                        returnStruct.strName = dataRow.Name;
                        returnStruct.strSettingsVersion = dataRow.SettingsVersion;
                        returnStruct.strFormItAdminUsers = dataRow.FormItAdminUsers;
                        returnStruct.strAllFortisAdminUsers = dataRow.AllFortisAdminUsers;
                        returnStruct.strFortisUser = dataRow.FortisUser;
                        returnStruct.strFortisPassword = rc4.Decrypt(strCryptKey, rc4.base64Decode(dataRow.FortisPassword), false);
                        returnStruct.strFortisUseLocalPathsForImport = dataRow.FortisUseLocalPathsForImport;
                        returnStruct.strSMTPServer = dataRow.SMTPServer;
                        returnStruct.strSMTPUser = dataRow.SMTPUser;
                        returnStruct.strSMTPPassword = rc4.Decrypt(strCryptKey, rc4.base64Decode(dataRow.SMTPPassword), false);
                        returnStruct.strSMTPUseSSL = dataRow.SMTPUseSSL;
                        returnStruct.strCollectionMode = dataRow.CollectionMode;
                        returnStruct.strFormItWebURL = dataRow.FormItWebURL;
                        break; // Found a match... we can stop looking
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("GetGeneral - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return returnStruct;
        }

        /// <summary>
        /// This will check if the general settings file exists.
        /// </summary>
        /// <returns>True if the general settings file exists</returns>
        public bool GeneralExists()
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtGeneralSettingsDataTable generalSettingsDataTable = new FormItDataSet.dtGeneralSettingsDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\GeneralSettings.xml";
                if (File.Exists(strXML))
                {
                    generalSettingsDataTable.ReadXml(strXML);

                    // Loop through all of the settings and see if any match what was sent
                    for (x = 0; x <= (generalSettingsDataTable.Rows.Count - 1); x++)
                    {
                        string strExist = (string)generalSettingsDataTable.Rows[x].ItemArray[0];

                        if (strExist.ToLower() == "general")
                        {
                            boolExist = true;
                            break; // Found a match... we can stop looking
                        }
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("GeneralExists - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return boolExist;
        }

        /// <summary>
        /// This will allow for the setting of a value in a standalone user.
        /// </summary>
        /// <param name="strName">Name of the standalone user</param>
        /// <param name="strSetting">Setting/field within the standalone user</param>
        /// <param name="strValue">Value of the field</param>
        public void SetStandaloneUserValue(string strName, string strSetting, string strValue)
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtStandaloneUsersDataTable standaloneUsersTable = new FormItDataSet.dtStandaloneUsersDataTable();
                FormItDataSet.dtStandaloneUsersRow dataRow = null;
                string strDir = GetBaseDirectory() + "\\Settings\\";
                string strXML = GetBaseDirectory() + "\\Settings\\StandaloneUsersSettings.xml";
                
                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }
                if (File.Exists(strXML))
                {
                    standaloneUsersTable.ReadXml(strXML);
                }

                // Loop through all of the settings and see if any match what was sent
                for (x = 0; x <= (standaloneUsersTable.Rows.Count - 1); x++)
                {
                    string strExist = (string)standaloneUsersTable.Rows[x].ItemArray[0];

                    if (strExist.ToLower() == strName.ToLower())
                    {
                        dataRow = (FormItDataSet.dtStandaloneUsersRow)standaloneUsersTable.Rows[x];
                        boolExist = true;
                        break; // Found a match... we can stop looking
                    }
                }

                if (!boolExist)
                {
                    // No matches found, so add a new row to the table
                    dataRow = (FormItDataSet.dtStandaloneUsersRow)standaloneUsersTable.NewRow();
                    dataRow.Username = strName;
                }

                switch (strSetting)
                {
                    case "Password":
                        {
                            // Stored as a salted PBKDF2 hash; CheckStandaloneUserPassword reads it.
                            Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(strValue, 16, 10000);
                            dataRow.Password = "PBKDF2:" + Convert.ToBase64String(pbkdf2.Salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
                            break;
                        }
                    default:
                        break;
                }

                if (!boolExist)
                {
                    standaloneUsersTable.AdddtStandaloneUsersRow(dataRow);
                }
                standaloneUsersTable.WriteXml(strXML, XmlWriteMode.IgnoreSchema);
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("SetStandaloneUserValue - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }
        }

        /// <summary>
        /// This will get a standalone user.
        /// If no file exists, the structure that is returned will mostly be initialized with empty values.
        /// </summary>
        /// <param name="strName">Name of the standalone user.</param>
        /// <returns>StandaloneUserSettings class structure to be used to handle all of the settings of a standalone user.</returns>
        public StandaloneUserSettings GetStandaloneUser(string strName)
        {
            int x = 0;
            StandaloneUserSettings returnStruct = new StandaloneUserSettings();

            try
            {
                FormItDataSet.dtStandaloneUsersDataTable standaloneUsersTable = new FormItDataSet.dtStandaloneUsersDataTable();
                FormItDataSet.dtStandaloneUsersRow dataRow = null;
                string strDir = GetBaseDirectory() + "\\Settings\\";
                string strXML = GetBaseDirectory() + "\\Settings\\StandaloneUsersSettings.xml";

                if (File.Exists(strXML))
                {
                    standaloneUsersTable.ReadXml(strXML);
                }

                // Loop through all of the settings and see if any match what was sent
                for (x = 0; x <= (standaloneUsersTable.Rows.Count - 1); x++)
                {
                    string strExist = (string)standaloneUsersTable.Rows[x].ItemArray[0];

                    if (strExist.ToLower() == strName.ToLower())
                    {
                        dataRow = (FormItDataSet.dtStandaloneUsersRow)standaloneUsersTable.Rows[x];
                        returnStruct.strUsername = dataRow.Username;
                        returnStruct.strPassword = dataRow.Password;
                        break; // Found a match... we can stop looking
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("GetStandaloneUser - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return returnStruct;
        }

        /// <summary>
        /// This will get all of the standalone users in a defined structure
        /// </summary>
        /// <returns>ArrayList of StandaloneUserSettings structures</returns>
        public ArrayList GetAllStandaloneUsers()
        {
            int x = 0;
            ArrayList returnStruct = new ArrayList();

            try
            {
                FormItDataSet.dtStandaloneUsersDataTable standaloneUsersTable = new FormItDataSet.dtStandaloneUsersDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\StandaloneUsersSettings.xml";

                if (File.Exists(strXML))
                {
                    standaloneUsersTable.ReadXml(strXML);

                    // Loop through all of the settings and return all settings found
                    for (x = 0; x <= (standaloneUsersTable.Rows.Count - 1); x++)
                    {
                        FormItDataSet.dtStandaloneUsersRow dataRow = (FormItDataSet.dtStandaloneUsersRow)standaloneUsersTable.Rows[x];
                        StandaloneUserSettings retItem = new StandaloneUserSettings { strUsername = dataRow.Username, strPassword = dataRow.Password };
                        returnStruct.Add(retItem);
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("GetAllStandaloneUsers - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return returnStruct;
        }

        /// <summary>
        /// This will check a password against the stored password of a standalone user: a salted PBKDF2 hash,
        /// or the RC4 encryption that older versions stored.
        /// </summary>
        /// <param name="strStored">The stored password, strPassword of StandaloneUserSettings.</param>
        /// <param name="strPassword">The password to check.</param>
        /// <returns>True if the password is the stored one.</returns>
        public bool CheckStandaloneUserPassword(string strStored, string strPassword)
        {
            if (strStored.StartsWith("PBKDF2:"))
            {
                string[] strParts = strStored.Split(':');
                return strPassword != null && Convert.ToBase64String(new Rfc2898DeriveBytes(strPassword, Convert.FromBase64String(strParts[1]), 10000).GetBytes(32)) == strParts[2];
            }
            RC4 rc4 = new RC4();
            string strCryptKey = "CRYPT_KEY_PLACEHOLDER";
            return rc4.Decrypt(strCryptKey, rc4.base64Decode(strStored), false) == strPassword;
        }

        /// <summary>
        /// This will check if the standalone users file exists and the standalone user exists.
        /// </summary>
        /// <param name="strName">Name of the standalone user.</param>
        /// <returns>True if the standalone user name passed in is found.</returns>
        public bool StandaloneUserExists(string strName)
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtStandaloneUsersDataTable standaloneUsersTable = new FormItDataSet.dtStandaloneUsersDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\StandaloneUsersSettings.xml";
                if (File.Exists(strXML))
                {
                    standaloneUsersTable.ReadXml(strXML);

                    // Loop through all of the settings and see if any match what was sent
                    for (x = 0; x <= (standaloneUsersTable.Rows.Count - 1); x++)
                    {
                        string strExist = (string)standaloneUsersTable.Rows[x].ItemArray[0];

                        if (strExist.ToLower() == strName.ToLower())
                        {
                            boolExist = true;
                            break; // Found a match... we can stop looking
                        }
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("StandaloneUserExists - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return boolExist;
        }

        /// <summary>
        /// This will delete a standalone user from the standalone user settings.
        /// </summary>
        /// <param name="strName">Name of the standalone user.</param>
        /// <returns>True if the standalone user was found and deleted.</returns>
        public bool DeleteStandaloneUser(string strName)
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtStandaloneUsersDataTable standaloneUsersTable = new FormItDataSet.dtStandaloneUsersDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\StandaloneUsersSettings.xml";
                if (File.Exists(strXML))
                {
                    standaloneUsersTable.ReadXml(strXML);

                    // Loop through all of the settings and see if any match what was sent
                    for (x = 0; x <= (standaloneUsersTable.Rows.Count - 1); x++)
                    {
                        string strExist = (string)standaloneUsersTable.Rows[x].ItemArray[0];

                        if (strExist.ToLower() == strName.ToLower())
                        {
                            standaloneUsersTable.Rows[x].Delete(); // This deletes the specific standalone user
                            boolExist = true;
                            break; // Found a match... we can stop looking
                        }
                    }
                    if (boolExist)
                    {
                        standaloneUsersTable.WriteXml(strXML, XmlWriteMode.IgnoreSchema);
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("DeleteStandaloneUser - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return boolExist;
        }

        /// <summary>
        /// This function is used to encrypt a passed in string.  
        /// </summary>
        /// <param name="strInput">string value to encrypt</param>
        /// <returns>string value of encrypted string</returns>
        public string EncryptString(string strInput)
        {
            string returnString = "";
            
            try
            {
                RC4 rc4 = new RC4();
                string strCryptKey = "CRYPT_KEY_PLACEHOLDER";
                returnString = rc4.base64Encode(rc4.Encrypt(strCryptKey, strInput, false));
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("EncryptString - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return returnString;
        }

        /// <summary>
        /// This function is used to decrypt a passed in string.  
        /// </summary>
        /// <param name="strInput">string value to decrypt</param>
        /// <returns>string value of decrypted string</returns>
        public string DecryptString(string strInput)
        {
            string returnString = "";
            
            try
            {
                RC4 rc4 = new RC4();
                string strCryptKey = "CRYPT_KEY_PLACEHOLDER";
                returnString = rc4.Decrypt(strCryptKey, rc4.base64Decode(strInput), false);
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("DecryptString - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return returnString;
        }

        /// <summary>
        /// This will set a value in the CServiceSettings Table.
        /// </summary>
        /// <param name="strSetting">string value of the setting within the service settings structure</param>
        /// <param name="strValue">string value of the setting identified by the strSetting parameter</param>
        public void SetServiceValue(string strSetting, string strValue)
        {
            int x = 0;
            bool boolExist = false;
            RC4 rc4 = null;
            string strCryptKey = "";

            try
            {
                FormItDataSet.dtServiceSettingsDataTable serviceSettingsDataTable = new FormItDataSet.dtServiceSettingsDataTable();
                FormItDataSet.dtServiceSettingsRow dataRow = null;
                string strDir = GetBaseDirectory() + "\\Settings\\";
                string strXML = GetBaseDirectory() + "\\Settings\\ServiceSettings.xml";

                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }
                if (File.Exists(strXML))
                {
                    serviceSettingsDataTable.ReadXml(strXML);
                }

                // Loop through all of the settings and see if any match what was sent
                for (x = 0; x <= (serviceSettingsDataTable.Rows.Count - 1); x++)
                {
                    string strExist = (string)serviceSettingsDataTable.Rows[x].ItemArray[0];

                    if (strExist.ToLower() == "service")
                    {
                        dataRow = (FormItDataSet.dtServiceSettingsRow)serviceSettingsDataTable.Rows[x];
                        boolExist = true;
                        break; // Found a match... we can stop looking
                    }
                }

                if (!boolExist)
                {
                    // No matches found, so add a new row to the table
                    dataRow = (FormItDataSet.dtServiceSettingsRow)serviceSettingsDataTable.NewRow();
                    dataRow.Name = "Service";
                }

                switch (strSetting)
                {
                    case "AccountType":
                        {
                            dataRow.AccountType = strValue;
                            break;
                        }
                    case "AccountUser":
                        {
                            dataRow.AccountUser = strValue;
                            break;
                        }
                    case "AccountPass":
                        {
                            rc4 = new RC4();
                            strCryptKey = "CRYPT_KEY_PLACEHOLDER";
                            strValue = rc4.base64Encode(rc4.Encrypt(strCryptKey, strValue, false));
                            dataRow.AccountPass = strValue;
                            break;
                        }
                    case "AccountDomain":
                        {
                            dataRow.AccountDomain = strValue;
                            break;
                        }
                    case "EmailErrors":
                        {
                            dataRow.EmailErrors = strValue;
                            break;
                        }
                    case "EmailErrorsSMTPTo":
                        {
                            dataRow.EmailErrorsSMTPTo = strValue;
                            break;
                        }
                    case "EmailErrorsSMTPFrom":
                        {
                            dataRow.EmailErrorsSMTPFrom = strValue;
                            break;
                        }
                    case "EmailErrorsSMTPCC":
                        {
                            dataRow.EmailErrorsSMTPCC = strValue;
                            break;
                        }
                    case "EmailErrorsSMTPBCC":
                        {
                            dataRow.EmailErrorsSMTPBCC = strValue;
                            break;
                        }
                    case "AttachServiceLog":
                        {
                            dataRow.AttachServiceLog = strValue;
                            break;
                        }
                    case "PollingInterval":
                        {
                            dataRow.PollingInterval = strValue;
                            break;
                        }
                    case "RestartServiceApplySettings":
                        {
                            dataRow.RestartServiceApplySettings = strValue;
                            break;
                        }
                    case "ReprocessFormSubmission":
                        {
                            dataRow.ReprocessFormSubmission = strValue;
                            break;
                        }
                    default:
                        break;
                }

                if (!boolExist)
                {
                    serviceSettingsDataTable.AdddtServiceSettingsRow(dataRow);
                }
                serviceSettingsDataTable.WriteXml(strXML, XmlWriteMode.IgnoreSchema);
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("SetServiceValue - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }
        }

        /// <summary>
        /// This will get the service settings.
        /// If no file exists, the structure that is returned will mostly be initialized with empty values.
        /// </summary>
        /// <param name="strDifferentFilePath">An empty string by default, this file path is used for imports</param>
        /// <returns>ServiceSettings class structure to be used to handle all of the service settings</returns>
        public ServiceSettings GetService(string strDifferentFilePath = "")
        {
            int x = 0;
            ServiceSettings returnStruct = new ServiceSettings();

            try
            {
                FormItDataSet.dtServiceSettingsDataTable serviceSettingsDataTable = new FormItDataSet.dtServiceSettingsDataTable();
                FormItDataSet.dtServiceSettingsRow dataRow = null;
                string strDir = GetBaseDirectory() + "\\Settings\\";
                string strXML = GetBaseDirectory() + "\\Settings\\ServiceSettings.xml";
                if (strDifferentFilePath.Length > 0)
                {
                    strXML = strDifferentFilePath;
                }

                if (File.Exists(strXML))
                {
                    serviceSettingsDataTable.ReadXml(strXML);
                }

                // Loop through all of the settings and see if any match what was sent
                for (x = 0; x <= (serviceSettingsDataTable.Rows.Count - 1); x++)
                {
                    string strExist = (string)serviceSettingsDataTable.Rows[x].ItemArray[0];

                    if (strExist.ToLower() == "service")
                    {
                        RC4 rc4 = new RC4();
                        string strCryptKey = "CRYPT_KEY_PLACEHOLDER";
                        dataRow = (FormItDataSet.dtServiceSettingsRow)serviceSettingsDataTable.Rows[x];
                        returnStruct.strName = dataRow.Name;
                        returnStruct.strAccountType = dataRow.AccountType;
                        returnStruct.strAccountUser = dataRow.AccountUser;
                        returnStruct.strAccountPass = rc4.Decrypt(strCryptKey, rc4.base64Decode(dataRow.AccountPass), false);
                        returnStruct.strAccountServer = Environment.MachineName;
                        if (returnStruct.strAccountType.ToLower() == "local")
                        {
                            returnStruct.strAccountServer = dataRow.AccountDomain;
                        }
                        else
                        {
                            returnStruct.strAccountDomain = dataRow.AccountDomain;
                        }
                        returnStruct.strEmailErrors = dataRow.EmailErrors;
                        returnStruct.strEmailErrorsSMTPTo = dataRow.EmailErrorsSMTPTo;
                        returnStruct.strEmailErrorsSMTPFrom = dataRow.EmailErrorsSMTPFrom;
                        returnStruct.strEmailErrorsSMTPCC = dataRow.EmailErrorsSMTPCC;
                        returnStruct.strEmailErrorsSMTPBCC = dataRow.EmailErrorsSMTPBCC;
                        returnStruct.strAttachServiceLog = dataRow.AttachServiceLog;
                        returnStruct.strPollingInterval = dataRow.PollingInterval;
                        returnStruct.strRestartServiceApplySettings = dataRow.RestartServiceApplySettings;
                        returnStruct.strReprocessFormSubmission = dataRow.ReprocessFormSubmission;
                        break; // Found a match... we can stop looking
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("GetService - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return returnStruct;
        }

        /// <summary>
        /// This will check if the service settings file exists.
        /// </summary>
        /// <returns>True if the service settings file exists</returns>
        public bool ServiceExists()
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtServiceSettingsDataTable serviceSettingsDataTable = new FormItDataSet.dtServiceSettingsDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\ServiceSettings.xml";
                if (File.Exists(strXML))
                {
                    serviceSettingsDataTable.ReadXml(strXML);

                    // Loop through all of the settings and see if any match what was sent
                    for (x = 0; x <= (serviceSettingsDataTable.Rows.Count - 1); x++)
                    {
                        string strExist = (string)serviceSettingsDataTable.Rows[x].ItemArray[0];

                        if (strExist.ToLower() == "service")
                        {
                            boolExist = true;
                            break; // Found a match... we can stop looking
                        }
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("ServiceExists - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return boolExist;
        }

        /// <summary>
        /// This will allow for the setting of a value in a monitoring task.
        /// </summary>
        /// <param name="strName">Name of the monitoring task</param>
        /// <param name="strSetting">Setting/field within the monitoring task</param>
        /// <param name="strValue">Value of the field</param>
        public void SetMonitoringTaskValue(string strName, string strSetting, string strValue)
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtMonitoringTaskDataTable monitoringTaskTable = new FormItDataSet.dtMonitoringTaskDataTable();
                FormItDataSet.dtMonitoringTaskRow dataRow = null;
                string strDir = GetBaseDirectory() + "\\Settings\\";
                string strXML = GetBaseDirectory() + "\\Settings\\MonitoringTasks.xml";
                
                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }
                if (File.Exists(strXML))
                {
                    monitoringTaskTable.ReadXml(strXML);
                }

                // Loop through all of the settings and see if any match what was sent
                for (x = 0; x <= (monitoringTaskTable.Rows.Count - 1); x++)
                {
                    string strExist = (string)monitoringTaskTable.Rows[x].ItemArray[0];

                    if (strExist.ToLower() == strName.ToLower())
                    {
                        dataRow = (FormItDataSet.dtMonitoringTaskRow)monitoringTaskTable.Rows[x];
                        boolExist = true;
                        break; // Found a match... we can stop looking
                    }
                }

                if (!boolExist)
                {
                    // No matches found, so add a new row to the table
                    dataRow = (FormItDataSet.dtMonitoringTaskRow)monitoringTaskTable.NewRow();
                    dataRow.Name = strName;
                }

                switch (strSetting)
                {
                    case "GUID":
                        {
                            dataRow.GUID = strValue;
                            break;
                        }
                    default:
                        break;
                }

                if (!boolExist)
                {
                    monitoringTaskTable.AdddtMonitoringTaskRow(dataRow);
                }
                monitoringTaskTable.WriteXml(strXML, XmlWriteMode.IgnoreSchema);
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("SetMonitoringTaskValue - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }
        }

        /// <summary>
        /// This will get a monitoring task.
        /// If no file exists, the structure that is returned will mostly be initialized with empty values.
        /// </summary>
        /// <param name="strName">Name of the monitoring task.</param>
        /// <returns>MonitoringTask class structure to be used to handle all of the settings of a monitoring task.</returns>
        public MonitoringTask GetMonitoringTask(string strName)
        {
            int x = 0;
            MonitoringTask returnStruct = new MonitoringTask();

            try
            {
                FormItDataSet.dtMonitoringTaskDataTable standaloneUsersTable = new FormItDataSet.dtMonitoringTaskDataTable();
                FormItDataSet.dtMonitoringTaskRow dataRow = null;
                string strDir = GetBaseDirectory() + "\\Settings\\";
                string strXML = GetBaseDirectory() + "\\Settings\\MonitoringTasks.xml";

                if (File.Exists(strXML))
                {
                    standaloneUsersTable.ReadXml(strXML);
                }

                // Loop through all of the settings and see if any match what was sent
                for (x = 0; x <= (standaloneUsersTable.Rows.Count - 1); x++)
                {
                    string strExist = (string)standaloneUsersTable.Rows[x].ItemArray[0];

                    if (strExist.ToLower() == strName.ToLower())
                    {
                        dataRow = (FormItDataSet.dtMonitoringTaskRow)standaloneUsersTable.Rows[x];
                        returnStruct.strName = dataRow.Name;
                        returnStruct.strGUID = dataRow.GUID;
                        break; // Found a match... we can stop looking
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("GetMonitoringTask - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return returnStruct;
        }

        /// <summary>
        /// This will get all of the monitoring tasks in a defined structure
        /// </summary>
        /// <returns>ArrayList of MonitoringTask structures</returns>
        public ArrayList GetAllMonitoringTasks()
        {
            int x = 0;
            ArrayList returnStruct = new ArrayList();

            try
            {
                FormItDataSet.dtMonitoringTaskDataTable monitoringTaskTable = new FormItDataSet.dtMonitoringTaskDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\MonitoringTasks.xml";

                if (File.Exists(strXML))
                {
                    monitoringTaskTable.ReadXml(strXML);

                    // Loop through all of the settings and return all settings found
                    for (x = 0; x <= (monitoringTaskTable.Rows.Count - 1); x++)
                    {
                        FormItDataSet.dtMonitoringTaskRow dataRow = (FormItDataSet.dtMonitoringTaskRow)monitoringTaskTable.Rows[x];
                        MonitoringTask retItem = new MonitoringTask { strName = dataRow.Name, strGUID = dataRow.GUID };
                        returnStruct.Add(retItem);
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("GetAllMonitoringTasks - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return returnStruct;
        }

        /// <summary>
        /// This will check if the monitoring tasks file exists and the monitoring task exists.
        /// </summary>
        /// <param name="strName">Name of the monitoring task.</param>
        /// <returns>True if the monitoring task name passed in is found.</returns>
        public bool MonitoringTaskExists(string strName)
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtMonitoringTaskDataTable monitoringTaskTable = new FormItDataSet.dtMonitoringTaskDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\MonitoringTasks.xml";
                if (File.Exists(strXML))
                {
                    monitoringTaskTable.ReadXml(strXML);

                    // Loop through all of the settings and see if any match what was sent
                    for (x = 0; x <= (monitoringTaskTable.Rows.Count - 1); x++)
                    {
                        string strExist = (string)monitoringTaskTable.Rows[x].ItemArray[0];

                        if (strExist.ToLower() == strName.ToLower())
                        {
                            boolExist = true;
                            break; // Found a match... we can stop looking
                        }
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("MonitoringTaskExists - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return boolExist;
        }

        /// <summary>
        /// This will delete a monitoring task from the monitoring task settings.
        /// </summary>
        /// <param name="strName">Name of the monitoring task.</param>
        /// <returns>True if the monitoring task was found and deleted.</returns>
        public bool DeleteMonitoringTask(string strName)
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtMonitoringTaskDataTable monitoringTaskTable = new FormItDataSet.dtMonitoringTaskDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\MonitoringTasks.xml";
                if (File.Exists(strXML))
                {
                    monitoringTaskTable.ReadXml(strXML);

                    // Loop through all of the settings and see if any match what was sent
                    for (x = 0; x <= (monitoringTaskTable.Rows.Count - 1); x++)
                    {
                        string strExist = (string)monitoringTaskTable.Rows[x].ItemArray[0];

                        if (strExist.ToLower() == strName.ToLower())
                        {
                            monitoringTaskTable.Rows[x].Delete(); // This deletes the specific monitoring task
                            boolExist = true;
                            break; // Found a match... we can stop looking
                        }
                    }
                    if (boolExist)
                    {
                        monitoringTaskTable.WriteXml(strXML, XmlWriteMode.IgnoreSchema);
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("DeleteMonitoringTask - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return boolExist;
        }

        /// <summary>
        /// This will allow for the setting of a value in a template.
        /// Overload with no setting path to use the default setting path.
        /// </summary>
        /// <param name="strGUID">GUID of the template</param>
        /// <param name="strSetting">Setting/field within the template</param>
        /// <param name="strValue">Value of the field</param>
        public void SetTemplateValue(string strGUID, string strSetting, string strValue)
        {
            SetTemplateValue(strGUID, strSetting, strValue, null);
        }

        /// <summary>
        /// This will allow for the setting of a value in a template.
        /// </summary>
        /// <param name="strGUID">GUID of the template</param>
        /// <param name="strSetting">Setting/field within the template</param>
        /// <param name="strValue">Value of the field</param>
        /// <param name="strSettingPath">Path to the settings file</param>
        public void SetTemplateValue(string strGUID, string strSetting, string strValue, string strSettingPath)
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtTemplateSettingsDataTable templateSettingsTable = new FormItDataSet.dtTemplateSettingsDataTable();
                FormItDataSet.dtTemplateSettingsRow dataRow = null;
                string strDir = GetBaseDirectory() + "\\Settings\\";
                string strXML = "";

                if (strSettingPath != null)
                {
                    strXML = strSettingPath;
                }
                else
                {
                    strXML = GetBaseDirectory() + "\\Settings\\TemplateSettings.xml";
                }

                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }
                if (File.Exists(strXML))
                {
                    templateSettingsTable.ReadXml(strXML);
                }

                // Loop through all of the settings and see if any match what was sent
                for (x = 0; x <= (templateSettingsTable.Rows.Count - 1); x++)
                {
                    string strExist = (string)templateSettingsTable.Rows[x].ItemArray[0];

                    if (strExist.ToLower() == strGUID.ToLower())
                    {
                        dataRow = (FormItDataSet.dtTemplateSettingsRow)templateSettingsTable.Rows[x];
                        boolExist = true;
                        break; // Found a match... we can stop looking
                    }
                }

                if (!boolExist)
                {
                    // No matches found, so add a new row to the table
                    dataRow = (FormItDataSet.dtTemplateSettingsRow)templateSettingsTable.NewRow();
                    dataRow.GUID = strGUID;
                }

                switch (strSetting)
                {
                    case "Name":
                        {
                            dataRow.Name = strValue;
                            break;
                        }
                    case "Description":
                        {
                            dataRow.Description = strValue;
                            break;
                        }
                    case "Type":
                        {
                            dataRow.Type = strValue;
                            break;
                        }
                    case "File":
                        {
                            dataRow.File = strValue;
                            break;
                        }
                    default:
                        break;
                }

                if (!boolExist)
                {
                    templateSettingsTable.AdddtTemplateSettingsRow(dataRow);
                }
                templateSettingsTable.WriteXml(strXML, XmlWriteMode.IgnoreSchema);
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("SetTemplateValue - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }
        }

        /// <summary>
        /// This will get the template settings.
        /// If no file exists, the structure that is returned will mostly be initialized with empty values.
        /// </summary>
        /// <param name="strGUID">GUID of the template to be retrieved</param>
        /// <param name="strDifferentFilePath">An empty string by default, this file path is used for imports</param>
        /// <returns>TemplateSettings class structure to be used to handle all of the template settings</returns>
        public TemplateSettings GetTemplate(string strGUID, string strDifferentFilePath = "")
        {
            int x = 0;
            TemplateSettings returnStruct = new TemplateSettings();

            try
            {
                FormItDataSet.dtTemplateSettingsDataTable templateSettingsTable = new FormItDataSet.dtTemplateSettingsDataTable();
                FormItDataSet.dtTemplateSettingsRow dataRow = null;
                string strXML = GetBaseDirectory() + "\\Settings\\TemplateSettings.xml";
                if (strDifferentFilePath.Length > 0)
                {
                    strXML = strDifferentFilePath;
                }

                if (File.Exists(strXML))
                {
                    templateSettingsTable.ReadXml(strXML);
                }

                // Loop through all of the settings and see if any match what was sent
                for (x = 0; x <= (templateSettingsTable.Rows.Count - 1); x++)
                {
                    string strExist = (string)templateSettingsTable.Rows[x].ItemArray[0];

                    if (strExist.ToLower() == strGUID.ToLower())
                    {
                        dataRow = (FormItDataSet.dtTemplateSettingsRow)templateSettingsTable.Rows[x];
                        returnStruct.strName = dataRow.Name;
                        returnStruct.strGUID = dataRow.GUID;
                        returnStruct.strDescription = dataRow.Description;
                        returnStruct.strType = dataRow.Type;
                        returnStruct.strFile = dataRow.File;
                        break; // Found a match... we can stop looking
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("GetTemplate - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return returnStruct;
        }

        /// <summary>
        /// This will get all of the templates in a defined structure
        /// </summary>
        /// <param name="strDifferentFilePath">An empty string by default, this file path is used for imports</param>
        /// <returns>ArrayList of TemplateSettings structures</returns>
        public ArrayList GetAllTemplates(string strDifferentFilePath = "")
        {
            int x = 0;
            ArrayList returnStruct = new ArrayList();

            try
            {
                FormItDataSet.dtTemplateSettingsDataTable templateSettingsTable = new FormItDataSet.dtTemplateSettingsDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\TemplateSettings.xml";
                if (strDifferentFilePath.Length > 0)
                {
                    strXML = strDifferentFilePath;
                }

                if (File.Exists(strXML))
                {
                    templateSettingsTable.ReadXml(strXML);

                    // Loop through all of the settings and return all settings found
                    for (x = 0; x <= (templateSettingsTable.Rows.Count - 1); x++)
                    {
                        FormItDataSet.dtTemplateSettingsRow dataRow = (FormItDataSet.dtTemplateSettingsRow)templateSettingsTable.Rows[x];
                        TemplateSettings retItem = new TemplateSettings { strName = dataRow.Name, strGUID = dataRow.GUID, strDescription = dataRow.Description, strType = dataRow.Type, strFile = dataRow.File };
                        returnStruct.Add(retItem);
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("GetAllTemplates - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return returnStruct;
        }

        /// <summary>
        /// This will check if the template settings file exists and the template setting exists.
        /// </summary>
        /// <param name="strGUID">GUID of the template to be checked</param>
        /// <returns>True if the template setting with the GUID exists</returns>
        public bool TemplateExists(string strGUID)
        {
            return TemplateExists(strGUID, null);
        }

        /// <summary>
        /// This will check if the settings file for templates exists and the template setting exists.
        /// </summary>
        /// <param name="strGUID">GUID of the template to be checked</param>
        /// <param name="strSettingPath">Path to the settings file</param>
        /// <returns>True if the template setting with the GUID exists</returns>
        public bool TemplateExists(string strGUID, string strSettingPath)
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtTemplateSettingsDataTable templateSettingsTable = new FormItDataSet.dtTemplateSettingsDataTable();
                string strXML = "";
                if (strSettingPath != null)
                {
                    strXML = strSettingPath;
                }
                else
                {
                    strXML = GetBaseDirectory() + "\\Settings\\TemplateSettings.xml";
                }
                if (File.Exists(strXML))
                {
                    templateSettingsTable.ReadXml(strXML);

                    // Loop through all of the settings and see if any match what was sent
                    for (x = 0; x <= (templateSettingsTable.Rows.Count - 1); x++)
                    {
                        string strExist = (string)templateSettingsTable.Rows[x].ItemArray[0];

                        if (strExist.ToLower() == strGUID.ToLower())
                        {
                            boolExist = true;
                            break; // Found a match... we can stop looking
                        }
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("TemplateExists - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return boolExist;
        }

        /// <summary>
        /// This will delete a template from the template settings.
        /// </summary>
        /// <param name="strGUID">GUID of the template to be deleted.</param>
        /// <returns>True if the template setting with the GUID was found and deleted.</returns>
        public bool DeleteTemplate(string strGUID)
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtTemplateSettingsDataTable templateSettingsTable = new FormItDataSet.dtTemplateSettingsDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\TemplateSettings.xml";
                if (File.Exists(strXML))
                {
                    templateSettingsTable.ReadXml(strXML);

                    // Loop through all of the settings and see if any match what was sent
                    for (x = 0; x <= (templateSettingsTable.Rows.Count - 1); x++)
                    {
                        string strExist = (string)templateSettingsTable.Rows[x].ItemArray[0];

                        if (strExist.ToLower() == strGUID.ToLower())
                        {
                            templateSettingsTable.Rows[x].Delete(); // This deletes the specific settings for the template by GUID
                            boolExist = true;
                            break; // Found a match... we can stop looking
                        }
                    }
                    if (boolExist)
                    {
                        templateSettingsTable.WriteXml(strXML, XmlWriteMode.IgnoreSchema);
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("DeleteTemplate - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return boolExist;
        }

        /// <summary>
        /// This will allow for the setting of a value in a form submission.
        /// Overload with no setting path to use the default setting path.
        /// </summary>
        /// <param name="strGUID">GUID of the form submission</param>
        /// <param name="strSetting">Setting/field within the form submission</param>
        /// <param name="strValue">Value of the field</param>
        public void SetFormSubmissionValue(string strGUID, string strSetting, string strValue)
        {
            SetFormSubmissionValue(strGUID, strSetting, strValue, null);
        }

        /// <summary>
        /// This will allow for the setting of a value in a form submission.
        /// </summary>
        /// <param name="strGUID">GUID of the form submission</param>
        /// <param name="strSetting">Setting/field within the form submission</param>
        /// <param name="strValue">Value of the field</param>
        /// <param name="strSettingPath">Path to the settings file</param>
        public void SetFormSubmissionValue(string strGUID, string strSetting, string strValue, string strSettingPath)
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtFormSubmissionSettingsDataTable formSubmissionSettingsTable = new FormItDataSet.dtFormSubmissionSettingsDataTable();
                FormItDataSet.dtFormSubmissionSettingsRow dataRow = null;
                string strDir = GetBaseDirectory() + "\\Settings\\";
                string strXML = "";

                if (strSettingPath != null)
                {
                    strXML = strSettingPath;
                }
                else
                {
                    strXML = GetBaseDirectory() + "\\Settings\\FormSubmissionSettings.xml";
                }

                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }
                if (File.Exists(strXML))
                {
                    formSubmissionSettingsTable.ReadXml(strXML);
                }

                // Loop through all of the settings and see if any match what was sent
                for (x = 0; x <= (formSubmissionSettingsTable.Rows.Count - 1); x++)
                {
                    string strExist = (string)formSubmissionSettingsTable.Rows[x].ItemArray[0];

                    if (strExist.ToLower() == strGUID.ToLower())
                    {
                        dataRow = (FormItDataSet.dtFormSubmissionSettingsRow)formSubmissionSettingsTable.Rows[x];
                        boolExist = true;
                        break; // Found a match... we can stop looking
                    }
                }

                if (!boolExist)
                {
                    // No matches found, so add a new row to the table
                    dataRow = (FormItDataSet.dtFormSubmissionSettingsRow)formSubmissionSettingsTable.NewRow();
                    dataRow.GUID = strGUID;
                }

                switch (strSetting)
                {
                    case "Name":
                        {
                            dataRow.Name = strValue;
                            break;
                        }
                    case "Description":
                        {
                            dataRow.Description = strValue;
                            break;
                        }
                    case "TemplateGUID":
                        {
                            dataRow.TemplateGUID = strValue;
                            break;
                        }
                    case "WebForm":
                        {
                            dataRow.WebForm = strValue;
                            break;
                        }
                    case "CleanOutput":
                        {
                            dataRow.CleanOutput = strValue;
                            break;
                        }
                    case "Conversion":
                        {
                            dataRow.Conversion = strValue;
                            break;
                        }
                    case "OutputFileName":
                        {
                            dataRow.OutputFileName = strValue;
                            break;
                        }
                    case "FortisAction":
                        {
                            dataRow.FortisAction = strValue;
                            break;
                        }
                    case "DatabaseGUID":
                        {
                            dataRow.DatabaseGUID = strValue;
                            break;
                        }
                    case "DocTypeGUID":
                        {
                            dataRow.DocTypeGUID = strValue;
                            break;
                        }
                    case "StartFolderGUID":
                        {
                            dataRow.StartFolderGUID = strValue;
                            break;
                        }
                    case "AdditionalFolderPath":
                        {
                            dataRow.AdditionalFolderPath = strValue;
                            break;
                        }
                    case "FieldMapping":
                        {
                            dataRow.FieldMapping = strValue;
                            break;
                        }
                    case "FieldGroupMapping":
                        {
                            dataRow.FieldGroupMapping = strValue;
                            break;
                        }
                    case "EmailTo":
                        {
                            dataRow.EmailTo = strValue;
                            break;
                        }
                    case "EmailFrom":
                        {
                            dataRow.EmailFrom = strValue;
                            break;
                        }
                    case "EmailCC":
                        {
                            dataRow.EmailCC = strValue;
                            break;
                        }
                    case "EmailBCC":
                        {
                            dataRow.EmailBCC = strValue;
                            break;
                        }
                    case "EmailSubject":
                        {
                            dataRow.EmailSubject = strValue;
                            break;
                        }
                    case "EmailBody":
                        {
                            dataRow.EmailBody = strValue;
                            break;
                        }
                    case "EmailAttachments":
                        {
                            dataRow.EmailAttachments = strValue;
                            break;
                        }
                    case "Barcodes":
                        {
                            dataRow.Barcodes = strValue;
                            break;
                        }
                    default:
                        break;
                }

                if (!boolExist)
                {
                    formSubmissionSettingsTable.AdddtFormSubmissionSettingsRow(dataRow);
                }
                formSubmissionSettingsTable.WriteXml(strXML, XmlWriteMode.IgnoreSchema);
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("SetFormSubmissionValue - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }
        }

        /// <summary>
        /// This will get the form submission settings.
        /// If no file exists, the structure that is returned will mostly be initialized with empty values.
        /// </summary>
        /// <param name="strGUID">GUID of the form submission to be retrieved</param>
        /// <param name="strDifferentFilePath">An empty string by default, this file path is used for imports</param>
        /// <returns>FormSubmissionSettings class structure to be used to handle all of the form submission settings</returns>
        public FormSubmissionSettings GetFormSubmission(string strGUID, string strDifferentFilePath = "")
        {
            int x = 0;
            FormSubmissionSettings returnStruct = new FormSubmissionSettings();

            try
            {
                FormItDataSet.dtFormSubmissionSettingsDataTable formSubmissionSettingsTable = new FormItDataSet.dtFormSubmissionSettingsDataTable();
                FormItDataSet.dtFormSubmissionSettingsRow dataRow = null;
                string strXML = GetBaseDirectory() + "\\Settings\\FormSubmissionSettings.xml";
                if (strDifferentFilePath.Length > 0)
                {
                    strXML = strDifferentFilePath;
                }

                if (File.Exists(strXML))
                {
                    formSubmissionSettingsTable.ReadXml(strXML);
                }

                // Loop through all of the settings and see if any match what was sent
                for (x = 0; x <= (formSubmissionSettingsTable.Rows.Count - 1); x++)
                {
                    string strExist = (string)formSubmissionSettingsTable.Rows[x].ItemArray[0];

                    if (strExist.ToLower() == strGUID.ToLower())
                    {
                        dataRow = (FormItDataSet.dtFormSubmissionSettingsRow)formSubmissionSettingsTable.Rows[x];
                        returnStruct.strName = dataRow.Name;
                        returnStruct.strGUID = dataRow.GUID;
                        returnStruct.strDescription = dataRow.Description;
                        returnStruct.strTemplateGUID = dataRow.TemplateGUID;
                        returnStruct.strWebForm = dataRow.WebForm;
                        returnStruct.strCleanOutput = dataRow.CleanOutput;
                        returnStruct.strConversion = dataRow.Conversion;
                        returnStruct.strOutputFileName = dataRow.OutputFileName;
                        returnStruct.strFortisAction = dataRow.FortisAction;
                        returnStruct.strDatabaseGUID = dataRow.DatabaseGUID;
                        returnStruct.strDocTypeGUID = dataRow.DocTypeGUID;
                        returnStruct.strStartFolderGUID = dataRow.StartFolderGUID;
                        returnStruct.strAdditionalFolderPath = dataRow.AdditionalFolderPath;
                        returnStruct.strFieldMapping = dataRow.FieldMapping;
                        returnStruct.strFieldGroupMapping = dataRow.FieldGroupMapping;
                        returnStruct.strEmailTo = dataRow.EmailTo;
                        returnStruct.strEmailFrom = dataRow.EmailFrom;
                        returnStruct.strEmailCC = dataRow.EmailCC;
                        returnStruct.strEmailBCC = dataRow.EmailBCC;
                        returnStruct.strEmailSubject = dataRow.EmailSubject;
                        returnStruct.strEmailBody = dataRow.EmailBody;
                        returnStruct.strEmailAttachments = dataRow.EmailAttachments;
                        returnStruct.strBarcodes = dataRow.Barcodes;
                        break; // Found a match... we can stop looking
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("GetFormSubmission - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return returnStruct;
        }

        /// <summary>
        /// This will get all of the form submissions in a defined structure
        /// </summary>
        /// <param name="strDifferentFilePath">An empty string by default, this file path is used for imports.</param>
        /// <returns>ArrayList of FormSubmissionSettings structures</returns>
        public ArrayList GetAllFormSubmissions(string strDifferentFilePath = "")
        {
            int x = 0;
            ArrayList returnStruct = new ArrayList();

            try
            {
                FormItDataSet.dtFormSubmissionSettingsDataTable formSubmissionSettingsTable = new FormItDataSet.dtFormSubmissionSettingsDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\FormSubmissionSettings.xml";
                if (strDifferentFilePath.Length > 0)
                {
                    strXML = strDifferentFilePath;
                }

                if (File.Exists(strXML))
                {
                    formSubmissionSettingsTable.ReadXml(strXML);

                    // Loop through all of the settings and return all settings found
                    for (x = 0; x <= (formSubmissionSettingsTable.Rows.Count - 1); x++)
                    {
                        FormItDataSet.dtFormSubmissionSettingsRow dataRow = (FormItDataSet.dtFormSubmissionSettingsRow)formSubmissionSettingsTable.Rows[x];
                        FormSubmissionSettings retItem = new FormSubmissionSettings { strName = dataRow.Name, strGUID = dataRow.GUID, strDescription = dataRow.Description, strTemplateGUID = dataRow.TemplateGUID, strWebForm = dataRow.WebForm, strCleanOutput = dataRow.CleanOutput, strConversion = dataRow.Conversion, strOutputFileName = dataRow.OutputFileName, strFortisAction = dataRow.FortisAction, strDatabaseGUID = dataRow.DatabaseGUID, strDocTypeGUID = dataRow.DocTypeGUID, strStartFolderGUID = dataRow.StartFolderGUID, strAdditionalFolderPath = dataRow.AdditionalFolderPath, strFieldMapping = dataRow.FieldMapping, strFieldGroupMapping = dataRow.FieldGroupMapping, strEmailTo = dataRow.EmailTo, strEmailFrom = dataRow.EmailFrom, strEmailCC = dataRow.EmailCC, strEmailBCC = dataRow.EmailBCC, strEmailSubject = dataRow.EmailSubject, strEmailBody = dataRow.EmailBody, strEmailAttachments = dataRow.EmailAttachments, strBarcodes = dataRow.Barcodes };
                        returnStruct.Add(retItem);
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("GetAllFormSubmissions - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return returnStruct;
        }

        /// <summary>
        /// This will check if the form submission settings file exists and the form submission setting exists.
        /// </summary>
        /// <param name="strGUID">GUID of the form submission to be checked.</param>
        /// <returns>True if the form submission setting with the GUID exists.</returns>
        public bool FormSubmissionExists(string strGUID)
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtFormSubmissionSettingsDataTable formSubmissionSettingsTable = new FormItDataSet.dtFormSubmissionSettingsDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\FormSubmissionSettings.xml";
                if (File.Exists(strXML))
                {
                    formSubmissionSettingsTable.ReadXml(strXML);

                    // Loop through all of the settings and see if any match what was sent
                    for (x = 0; x <= (formSubmissionSettingsTable.Rows.Count - 1); x++)
                    {
                        string strExist = (string)formSubmissionSettingsTable.Rows[x].ItemArray[0];

                        if (strExist.ToLower() == strGUID.ToLower())
                        {
                            boolExist = true;
                            break; // Found a match... we can stop looking
                        }
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("FormSubmissionExists - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return boolExist;
        }

        /// <summary>
        /// This will delete a form submission from the form submission settings.
        /// </summary>
        /// <param name="strGUID">GUID of the form submission to be deleted.</param>
        /// <returns>True if the form submission setting with the GUID was found and deleted.</returns>
        public bool DeleteFormSubmission(string strGUID)
        {
            int x = 0;
            bool boolExist = false;

            try
            {
                FormItDataSet.dtFormSubmissionSettingsDataTable formSubmissionSettingsTable = new FormItDataSet.dtFormSubmissionSettingsDataTable();
                string strXML = GetBaseDirectory() + "\\Settings\\FormSubmissionSettings.xml";
                if (File.Exists(strXML))
                {
                    formSubmissionSettingsTable.ReadXml(strXML);

                    // Loop through all of the settings and see if any match what was sent
                    for (x = 0; x <= (formSubmissionSettingsTable.Rows.Count - 1); x++)
                    {
                        string strExist = (string)formSubmissionSettingsTable.Rows[x].ItemArray[0];

                        if (strExist.ToLower() == strGUID.ToLower())
                        {
                            formSubmissionSettingsTable.Rows[x].Delete(); // This deletes the specific settings for the form submission by GUID
                            boolExist = true;
                            break; // Found a match... we can stop looking
                        }
                    }
                    if (boolExist)
                    {
                        formSubmissionSettingsTable.WriteXml(strXML, XmlWriteMode.IgnoreSchema);
                    }
                }
            }
            catch (Exception myError)
            {
                DebugOut dlog = new DebugOut();
                dlog.LogError("DeleteFormSubmission - CSettings.cs - Error Caught:" + myError.Message, "FormItLib");
                dlog.LogError(" " + myError.Source, "FormItLib");
                dlog.LogError(" " + myError.StackTrace, "FormItLib");
                dlog.LogError("---------------------------------------------------------------------", "FormItLib");
            }

            return boolExist;
        }

        /// <summary>
        /// This will validate if a string is the proper date format for reporting
        /// </summary>
        /// <param name="strYYYYMMDD">Date string, e.g., 2013-02-28</param>
        /// <returns>bool - True if the string is in YYYY-MM-DD format, False if it is not</returns>
        public bool IsYYYYMMDD(string strYYYYMMDD)
        {
            bool isValid = true;
            int outerLoop = 0;
            int innerLoop = 0;
            char[] splitDelimiter = { '-' };
            string[] splintYYYMMDD = null;

            if (strYYYYMMDD == null)
            {
                strYYYYMMDD = "";
            }
            if (strYYYYMMDD.Length > 0)
            {
                splintYYYMMDD = strYYYYMMDD.Split(splitDelimiter);
                if (splintYYYMMDD.Length == 3)
                {
                    for (outerLoop = 0; outerLoop <= (splintYYYMMDD.Length - 1); outerLoop++)
                    {
                        switch (outerLoop)
                        {
                            case 0: // This should be the year
                                {
                                    if (splintYYYMMDD[outerLoop].Length != 4)
                                    {
                                        isValid = false;
                                    }
                                    break;
                                }
                            case 1: // This should be the month
                                {
                                    if (splintYYYMMDD[outerLoop].Length != 2)
                                    {
                                        isValid = false;
                                    }
                                    break;
                                }
                            case 2: // This should be the day
                                {
                                    if (splintYYYMMDD[outerLoop].Length != 2)
                                    {
                                        isValid = false;
                                    }
                                    break;
                                }
                        }
                        for (innerLoop = 0; innerLoop <= (splintYYYMMDD[outerLoop].Length - 1); innerLoop++)
                        {
                            if (!Char.IsDigit(splintYYYMMDD[outerLoop], innerLoop))
                            {
                                isValid = false;
                                break; // No need to keep checking if this was already flagged as false
                            }
                        }
                    }
                }
                else
                {
                    isValid = false;
                }
            }
            else
            {
                isValid = false;
            }
            return isValid;
        }
    }
