/*
 * Serves the admin service's reason-code, audit, configuration and system-log requests as one part
 * of a partial class. Each public method builds an NOAL from the caller's UserInfo, turns request
 * contracts into server-side types or into three-string rows, calls NOAL or ConfigurationManager,
 * and maps the results back into response contracts. Every public method ends the same way: result
 * code "0" with "Success", the caller's UserInfo echoed with NOAL's token and a blank password. No
 * path here sets a non-zero result code, so any failure leaves as an exception. Configuration
 * reads and writes are routed by the ConfigType string to a fixed application path, and three
 * password keys are decrypted on read and encrypted on write so the values round-trip.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.ServiceModel;
using System.Web.Security;
using System.Net.Configuration;

using DORLERIA.FortisBlue.OAL;
using DORLERIA.Fortis;
using DORLERIA.FortisBlue.Util;
using DORLERIA.FortisBlue.DataContracts;




namespace DORLERIA.FortisBlue.ServiceModel.Connector
{
	public partial class AdminServiceOperations
	{

        #region ReasonCodeListUpdate
        /// <summary>
        /// Saves a reason code list through NOAL and returns it. The server-side list is built once
        /// by convertToOALreasonCodes and used both for the save and for the response, so the
        /// response reflects what was sent rather than a fresh read from the store.
        /// </summary>
        public ReasonCodeListUpdateResponse ReasonCodeListUpdate(ReasonCodeListUpdateRequest request)
        {

            ReasonCodeListUpdateResponse response = new ReasonCodeListUpdateResponse();
            ResultInfo resultinfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo, null, false);
            DORLERIA.FortisBlue.Server.DataContracts.AuditingReasonCodeList oALreasonList = convertToOALreasonCodes(request.CodeList);

            oal.SetReasonCodeList(oALreasonList);

            // Wraps the same converted list that was just passed to SetReasonCodeList, so the
            // response carries the submitted codes.
            AuditingReasonCodeList ret = new AuditingReasonCodeList(oALreasonList);

            // Success is set without checking anything returned by SetReasonCodeList; an exception
            // from the save is the only way this method reports failure.
            resultinfo.ResultCode = "0";
            resultinfo.ResultDetail = "Success";
            resultinfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            // The caller's UserInfo is echoed back, carrying the token NOAL holds after the call,
            // and its password is blanked before it goes into the response.
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultinfo;
            response.CodeList = ret;
            return response;

        }
        #endregion

        #region ReasonCodeListDelete
        /// <summary>
        /// Deletes one reason code list by its ListID through NOAL and returns only the standard
        /// success result and echoed user info, with no list data.
        /// </summary>
        public ReasonCodeListDeleteResponse ReasonCodeListDelete(ReasonCodeListDeleteRequest request)
        {
            ReasonCodeListDeleteResponse response = new ReasonCodeListDeleteResponse();
            ResultInfo resultinfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo, null, false);

            oal.DeleteReasonCodeList(request.ListID);

            resultinfo.ResultCode = "0";
            resultinfo.ResultDetail = "Success";
            resultinfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultinfo;
            return response;
        }
        #endregion

        #region AuditReportGet
        /// <summary>
        /// Returns one page of audit events. The full report is fetched through NOAL with the
        /// converted filter and sort field, the total is recorded, and the requested one-based row
        /// range is clamped and cut out locally.
        /// </summary>
        public AuditReportGetResponse AuditReportGet(AuditReportGetRequest request)
        {

            AuditReportGetResponse response = new AuditReportGetResponse();
            ResultInfo resultinfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo, null, false);
            DORLERIA.FortisBlue.Server.DataContracts.AuditReportFilter filter = convertToOALAuditFilterDefinition(request.Filter);

            // The whole filtered result comes back in one call; paging below works on this
            // in-memory report rather than asking the server for a range.
            DORLERIA.FortisBlue.Server.DataContracts.AuditReport report = oal.GetAuditReport(filter, request.SortField);

            // Count is the total number of matching events before paging, so a client can compute
            // how many pages exist.
            response.Count = report.EventData.Length;

            //Calculate paging
            int startRow = request.StartRow;
            int endRow = request.EndRow;

            // Rows are one-based: a start of zero or below becomes 1, and an end before the start
            // becomes the start, so at least one row is always asked for. For example StartRow 0
            // and EndRow 0 become rows 1 to 1.
            if (startRow <= 0)
                startRow = 1;

            if (endRow < startRow)
                endRow = startRow;

            // newTake is the inclusive row count; rows 41 to 60 give 60 - 41 + 1 = 20.
            int newTake = endRow - startRow + 1;

            // An end past the total is cut back to the total, and the start is pulled back if it
            // now lies beyond the end. With 50 events and rows 41 to 60, the end becomes 50 and
            // newTake 10; with 3 events and rows 10 to 20, both become 3 and newTake 1.
            if (endRow > response.Count)
            {
                endRow = response.Count;
                if (endRow < startRow)
                    startRow = endRow;

                newTake = endRow - startRow + 1;
            }
            DORLERIA.FortisBlue.DataContracts.AuditReport pagedResult;
            // With no events the clamped values would be start 0 and newTake 1, so the paging
            // constructor is skipped and the unpaged constructor is used instead. The one-based
            // start is passed as startRow - 1.
            if (response.Count > 0)
                pagedResult = new AuditReport(report, startRow - 1, endRow, newTake);
            else
                pagedResult = new AuditReport(report);
                

            resultinfo.ResultCode = "0";
            resultinfo.ResultDetail = "Success";
            resultinfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultinfo;
            // Only the paged events are returned; Count above still holds the full total.
            response.EventData = pagedResult.EventData;
            return response;
        }
        #endregion

        #region AuditEventAttributesGet
        /// <summary>
        /// Returns the attributes of one audit event, mapping each server-side EventAttribute into
        /// the contract type one by one, so the result has the same length and order as the NOAL
        /// result.
        /// </summary>
        public AuditEventAttributesGetResponse AuditEventAttributesGet(AuditEventAttributesGetRequest request)
        {

            AuditEventAttributesGetResponse response = new AuditEventAttributesGetResponse();
            ResultInfo resultinfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo, null, false);
            DORLERIA.FortisBlue.Server.DataContracts.EventAttribute[] attributes = oal.GetAuditEventAttributes(request.EventID);

            resultinfo.ResultCode = "0";
            resultinfo.ResultDetail = "Success";
            resultinfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            
            DORLERIA.FortisBlue.DataContracts.EventAttribute[] ret = new DORLERIA.FortisBlue.DataContracts.EventAttribute[attributes.Length];
            for (int i = 0; i < attributes.Length; ++i)
            {
                ret[i] = new DORLERIA.FortisBlue.DataContracts.EventAttribute(attributes[i]);
            }
            response.EventAttributes = ret;

            response.ResultInfo = resultinfo;
            return response;
        }
        #endregion

        #region ConfigAdminGetList
        /// <summary>
        /// Lists the configurations a user may edit. The answer is built from fixed entries and
        /// never reads configuration; only the NOAL user's level changes it.
        /// </summary>
        public ConfigAdminGetListResponse ConfigAdminGetList(ConfigAdminGetListRequest request)
        {

            ConfigAdminGetListResponse response = new ConfigAdminGetListResponse();
            ResultInfo resultinfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo, null,false);

            // A ClientAdmin sees only the service configuration; every other level gets four
            // entries.
            if (oal.GetUserObject().UserLevel == DORLERIA.FortisBlue.Server.DataContracts.AccountLevel.ClientAdmin)
            {
                response.Configs = new DORLERIA.FortisBlue.DataContracts.Config[1];
                response.Configs[0] = new DORLERIA.FortisBlue.DataContracts.Config();
                // These fixed IDs and ConfigType strings match the ones ConfigAdminGet sets, so an
                // entry from this list can be passed straight back as a ConfigType request.
                response.Configs[0].ID = new Guid("11111111-1111-1111-1111-111111111111");
                response.Configs[0].Name = "Service Configuration";
                response.Configs[0].Description = "Service Configuration";
                response.Configs[0].ConfigType = "Service";
            }
            else
            {
                // The four entries are Service, WebClient, SchedulingService and TaskUtility.
                // AdminClient is not offered here, although ConfigAdminGet and ConfigAdminUpdate
                // still accept it.
                response.Configs = new DORLERIA.FortisBlue.DataContracts.Config[4];
                response.Configs[0] = new DORLERIA.FortisBlue.DataContracts.Config();
                response.Configs[0].ID = new Guid("11111111-1111-1111-1111-111111111111");
                response.Configs[0].Name = "Service Configuration";
                response.Configs[0].Description = "Service Configuration";
                response.Configs[0].ConfigType = "Service";

                response.Configs[1] = new DORLERIA.FortisBlue.DataContracts.Config();
                response.Configs[1].ID = new Guid("22222222-2222-2222-2222-222222222222");
                response.Configs[1].Name = "Web Client Configuration";
                response.Configs[1].Description = "Web Client Configuration";
                response.Configs[1].ConfigType = "WebClient";

                response.Configs[2] = new DORLERIA.FortisBlue.DataContracts.Config();
                response.Configs[2].ID = new Guid("44444444-4444-4444-4444-444444444444");
                response.Configs[2].Name = "Scheduling Service Configuration";
                response.Configs[2].Description = "Scheduling Service Configuration";
                response.Configs[2].ConfigType = "SchedulingService";

                response.Configs[3] = new DORLERIA.FortisBlue.DataContracts.Config();
                response.Configs[3].ID = new Guid("55555555-5555-5555-5555-555555555555");
                response.Configs[3].Name = "Tasks Configuration";
                response.Configs[3].Description = "Tasks Configuration";
                response.Configs[3].ConfigType = "TaskUtility";
            }

            resultinfo.ResultCode = "0";
            resultinfo.ResultDetail = "Success";
            resultinfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultinfo;
            return response;
        }
        #endregion

        #region ConfigAdminGet
        /// <summary>
        /// Reads one configuration by ConfigType. The type selects an application path and a set of
        /// sections; ConfigurationManager returns app and log settings as lists of three-string
        /// rows, which are turned into SectionKeyValue arrays. Only the Service type also carries
        /// SMTP settings.
        /// </summary>
        public ConfigAdminGetResponse ConfigAdminGet(ConfigAdminGetRequest request)
        {

            ConfigAdminGetResponse response = new ConfigAdminGetResponse();
            ResultInfo resultinfo = new ResultInfo();
            DORLERIA.FortisBlue.DataContracts.Config config = new DORLERIA.FortisBlue.DataContracts.Config();
                
            // Both lists start empty, so an unrecognized ConfigType returns a Config with no ID or
            // name and empty AppConfig and LogConfig arrays, still marked as success.
            ArrayList arrconfig = new ArrayList();
            ArrayList arrlogconfig = new ArrayList();
            
            NOAL oal = new NOAL(request.UserInfo, null,false);

            
            if (request.ConfigType == "Service")  // Service configuration
            {
                // Only these named sections of the services application are read; other sections
                // of that configuration are not returned.
                string[] appSections = { "DORLERIA.Fortis.Settings", "DORLERIA.Fortis.DB.Settings", "OAL.Settings", 		    
                                                "DORLERIA.Image.Processing", "DORLERIA.ImageReadingLibrary.Support", "OAL.Cache", 
                                                "DORLERIA.Fortis.Workflow.Settings" };
                arrconfig = ConfigurationManager.GetAllSectionsAndItems("/FortisBlueServices", appSections);
                arrlogconfig = ConfigurationManager.GetAllLogSectionsAndItems("/FortisBlueServices");

                config.ID = new Guid("11111111-1111-1111-1111-111111111111");
                config.Name = "Service Configuration";
                config.Description = "Service Configuration";
                config.ConfigType = "Service";

                // SMTP config
                System.Net.Configuration.SmtpSection smtpSection = DORLERIA.Fortis.ConfigurationManager.GetSmtpSection("/FortisBlueServices");
                // Without an SMTP section an empty SmtpSection contract is returned instead of
                // null. When one exists, its delivery method and port are returned as strings, and
                // the network password is not copied into the response.
                if (smtpSection == null)
                    config.SmtpConfig = new DataContracts.SmtpSection();
                else
                    config.SmtpConfig = new DataContracts.SmtpSection() { DefaultCredentials = smtpSection.Network.DefaultCredentials, DeliveryMethod = smtpSection.DeliveryMethod.ToString(), From = smtpSection.From, Host = smtpSection.Network.Host, Port = smtpSection.Network.Port.ToString(), UserName = smtpSection.Network.UserName, SpecifiedPickupDirectory = smtpSection.SpecifiedPickupDirectory.PickupDirectoryLocation };
                

            }
            else if (request.ConfigType == "AdminClient")  // Admin web client configuration
            {
                // The admin client and the web client both read appSettings under
                // "/FortisBlueClient"; they differ only in the ID, name and type stamped on the
                // result.
                string[] appSections = { "appSettings" };
                arrconfig = ConfigurationManager.GetAllSectionsAndItems("/FortisBlueClient", appSections);
                arrlogconfig = ConfigurationManager.GetAllLogSectionsAndItems("/FortisBlueClient");

                config.ID = new Guid("33333333-3333-3333-3333-333333333333");
                config.Name = "Admin Web Client Configuration";
                config.Description = "Admin Web Client Configuration";
                config.ConfigType = "AdminClient";
            }
            else if (request.ConfigType == "WebClient")  // Web Client configuration
            {
                string[] appSections = { "appSettings" };
                arrconfig = ConfigurationManager.GetAllSectionsAndItems("/FortisBlueClient", appSections);
                arrlogconfig = ConfigurationManager.GetAllLogSectionsAndItems("/FortisBlueClient");
                config.ID = new Guid("22222222-2222-2222-2222-222222222222");
                config.Name = "Web Client Configuration";
                config.Description = "Web Client Configuration";
                config.ConfigType = "WebClient";
            }
            else if (request.ConfigType == "SchedulingService")  // Scheduling Service configuration
            {
                string[] appSections = { "appSettings" };

                string schedulingServicePathValue = "";
                // The scheduling service path comes from the SchedulingServicePath item in the
                // Fortis settings section; when that item is missing or blank the path stays "".
                if (ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "SchedulingServicePath") != null)
                {
                    if (ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "SchedulingServicePath").ToString() != "")
                        schedulingServicePathValue = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "SchedulingServicePath");
                }

                // The path found above, possibly "", is passed to ConfigurationManager as the
                // application to read.
                arrconfig = DORLERIA.Fortis.ConfigurationManager.GetAllSectionsAndItems(schedulingServicePathValue, appSections);
                arrlogconfig = DORLERIA.Fortis.ConfigurationManager.GetAllLogSectionsAndItems(schedulingServicePathValue);


                config.ID = new Guid("44444444-4444-4444-4444-444444444444");
                config.Name = "Scheduling Service Configuration";
                config.Description = "Scheduling Service Configuration";
                config.ConfigType = "SchedulingService";
            }
            else if (request.ConfigType == "TaskUtility")  
            {
                string[] appSections = { "appSettings" };

                // Same lookup as the scheduling branch, using the TaskUtilityPath item; a missing
                // or blank item leaves the path as "".
                string taskUtilityPathValue = "";
                if (ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "TaskUtilityPath") != null)
                {
                    if (ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "TaskUtilityPath").ToString() != "")
                        taskUtilityPathValue = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "TaskUtilityPath");
                }

                arrconfig = DORLERIA.Fortis.ConfigurationManager.GetAllSectionsAndItems(taskUtilityPathValue, appSections);
                arrlogconfig = DORLERIA.Fortis.ConfigurationManager.GetAllLogSectionsAndItems(taskUtilityPathValue);


                config.ID = new Guid("55555555-5555-5555-5555-555555555555");
                config.Name = "Tasks Configuration";
                config.Description = "Tasks Configuration";
                config.ConfigType = "TaskUtility";
            }


            // Each row is a string array whose elements 0, 1 and 2 are passed to SectionKeyValue
            // in that order. Rows with fewer than three elements would throw when indexed.
            SectionKeyValue[] ret  = new SectionKeyValue[arrconfig.Count];
            for (int i = 0; i < arrconfig.Count; ++i)
            {
                ret[i] = new SectionKeyValue(((string[])arrconfig[i])[0].ToString(), ((string[])arrconfig[i])[1].ToString(), ((string[])arrconfig[i])[2].ToString());
                // These three password keys are decrypted before they are returned, and
                // ConfigAdminUpdate encrypts them again on save, so the client edits them in plain
                // form and the store holds them encrypted.
                if (ret[i].Key == "processServiceUserPassword")
                    ret[i].Value = EncryptionHelper.Decrypt(ret[i].Value);

                if (ret[i].Key == "processUserPassword")
                    ret[i].Value = EncryptionHelper.Decrypt(ret[i].Value);

                if (ret[i].Key == "installationOwnerUserPassword")
                    ret[i].Value = EncryptionHelper.Decrypt(ret[i].Value);

            }

            // Log settings are copied as they are; no keys are decrypted here.
            SectionKeyValue[] ls = new SectionKeyValue[arrlogconfig.Count];
            for (int i = 0; i < arrlogconfig.Count; ++i)
            {
                ls[i] = new SectionKeyValue(((string[])arrlogconfig[i])[0].ToString(), ((string[])arrlogconfig[i])[1].ToString(), ((string[])arrlogconfig[i])[2].ToString());
            
            }

            config.AppConfig = ret;
            config.LogConfig = ls;
            
            resultinfo.ResultCode = "0";
            resultinfo.ResultDetail = "Success";
            resultinfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.Config = config;
            response.ResultInfo = resultinfo;
            return response;
        }
        #endregion
        #region private ConvertSmtpingSection
        /// <summary>
        /// Turns the SMTP contract sent by a client into a System.Net.Configuration.SmtpSection for
        /// saving. A null contract gives null, the delivery method must name a SmtpDeliveryMethod
        /// value, and a port that is not an integer falls back to 25.
        /// </summary>
        private     System.Net.Configuration.SmtpSection convertToSmtpSection(DORLERIA.FortisBlue.DataContracts.SmtpSection section)
        {
            if (section == null) return null;

            System.Net.Configuration.SmtpSection ret = new System.Net.Configuration.SmtpSection();
            
            try
            {
                // Enum.Parse is told to ignore case, so "network" matches Network; any parse
                // failure, including a null value, is rethrown with a message listing the accepted
                // names.
                ret.DeliveryMethod = (System.Net.Mail.SmtpDeliveryMethod)Enum.Parse(typeof(System.Net.Mail.SmtpDeliveryMethod), section.DeliveryMethod, true);
            }
            catch(System.Exception)
            {
                throw new System.Exception(string.Format("{0} is not a valid DeliveryMethod.  Valid values are Network, SpecifiedPickupDirectory, or PickupDirectoryFromIis", section.DeliveryMethod));
            }
            int nPort;

            // A port such as "abc", "" or null does not parse and becomes 25; "587" stays 587.
            if (!int.TryParse(section.Port, out nPort))
                nPort = 25;

            ret.From = section.From;
            ret.Network.DefaultCredentials = section.DefaultCredentials;
            ret.Network.Host = section.Host;
            ret.Network.Port = nPort;
            // Unlike ConfigAdminGet, which never returns a password, the update carries the
            // password the client sends into the saved section.
            ret.Network.Password = section.Password;
            ret.Network.UserName = section.UserName;
            ret.SpecifiedPickupDirectory.PickupDirectoryLocation = section.SpecifiedPickupDirectory;

            return ret;
        }
        #endregion
        #region ConfigAdminUpdate
        /// <summary>
        /// Saves one configuration. App and log settings from the request are turned into
        /// three-string rows (section, key, value), password keys are encrypted and
        /// InactivityTimeout is capped, and the rows are written to the application path chosen by
        /// ConfigType. For an unrecognized ConfigType nothing is written, yet success is still
        /// returned.
        /// </summary>
        public ConfigAdminUpdateResponse ConfigAdminUpdate(ConfigAdminUpdateRequest request)
        {

            ConfigAdminUpdateResponse response = new ConfigAdminUpdateResponse();
            ResultInfo resultinfo = new ResultInfo();

            DORLERIA.FortisBlue.DataContracts.Config config = new DORLERIA.FortisBlue.DataContracts.Config();
            ArrayList arrconfig = new ArrayList();
            ArrayList arrlogconfig = new ArrayList();

            // translate config into arrlist
            string[] onerow;
            // Rows are built in request order as section, key and value, the same shape
            // ConfigAdminGet reads back.
            for (int i = 0; i < request.ConfigDefinition.AppConfig.Length; ++i)
            {
                onerow = new string[3];
                onerow[0] = request.ConfigDefinition.AppConfig[i].Section;
                onerow[1] = request.ConfigDefinition.AppConfig[i].Key;
                
                onerow[2] = request.ConfigDefinition.AppConfig[i].Value;
                
                // The three password keys are encrypted before saving, matching the decryption in
                // ConfigAdminGet.
                if(request.ConfigDefinition.AppConfig[i].Key == "processServiceUserPassword")
                    onerow[2] = EncryptionHelper.Encrypt(onerow[2]);

                if (request.ConfigDefinition.AppConfig[i].Key == "processUserPassword")
                    onerow[2] = EncryptionHelper.Encrypt(onerow[2]);
                    
                if (request.ConfigDefinition.AppConfig[i].Key == "installationOwnerUserPassword")
                    onerow[2] = EncryptionHelper.Encrypt(onerow[2]);
                    
                // The timeout is trimmed, parsed and capped at 1440, so "2000" is stored as "1440"
                // and " 30 " as "30". A value that is not an integer makes Convert.ToInt32 throw
                // before anything is saved.
                if (request.ConfigDefinition.AppConfig[i].Key == "InactivityTimeout")
                {
                    int ictimeout = Convert.ToInt32(request.ConfigDefinition.AppConfig[i].Value.Trim());
                    if (ictimeout > 1440)
                        ictimeout = 1440;

                    onerow[2] = ictimeout.ToString();
                }
                arrconfig.Add(onerow);
            }

            // Log settings are stored as given, with no encryption or limits.
            for (int i = 0; i < request.ConfigDefinition.LogConfig.Length; ++i)
            {
                onerow = new string[3];
                onerow[0] = request.ConfigDefinition.LogConfig[i].Section;
                onerow[1] = request.ConfigDefinition.LogConfig[i].Key;
                onerow[2] = request.ConfigDefinition.LogConfig[i].Value;
                
                arrlogconfig.Add(onerow);
            }

            // NOAL is only built here, after the rows are prepared and before anything is written.
            NOAL oal = new NOAL(request.UserInfo, null, false);
            
            // Each branch writes to the same application path the matching branch of
            // ConfigAdminGet reads, so a saved configuration is read back from the same place.
            if (request.ConfigDefinition.ConfigType == "Service")  // Service configuration
            {
                ConfigurationManager.SetAllSectionsAndItems("/FortisBlueServices", arrconfig);
                ConfigurationManager.SetAllLogSectionsAndItems("/FortisBlueServices", arrlogconfig);

                // SMTP settings are written only for the Service type and only when the request
                // carries them; leaving SmtpConfig null keeps the stored SMTP section as it is.
                if (request.ConfigDefinition.SmtpConfig != null)
                    DORLERIA.Fortis.ConfigurationManager.SetSmtpSection("/FortisBlueServices", convertToSmtpSection(request.ConfigDefinition.SmtpConfig));
            }
            else if (request.ConfigDefinition.ConfigType == "AdminClient")  // Admin web client configuration
            {
                ConfigurationManager.SetAllSectionsAndItems("/FortisBlueClient", arrconfig);
                ConfigurationManager.SetAllLogSectionsAndItems("/FortisBlueClient", arrlogconfig);

            }
            else if (request.ConfigDefinition.ConfigType == "WebClient")  // Web client configuration
            {
                ConfigurationManager.SetAllSectionsAndItems("/FortisBlueClient", arrconfig);
                ConfigurationManager.SetAllLogSectionsAndItems("/FortisBlueClient", arrlogconfig);

            }
            else if (request.ConfigDefinition.ConfigType == "SchedulingService")  // Scheduling Service configuration
            {
                // The path is looked up the same way as in ConfigAdminGet; when the
                // SchedulingServicePath item is missing or blank, "" is passed as the path to
                // write.
                string schedulingServicePathValue = "";
                if (ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "SchedulingServicePath") != null)
                {
                    if (ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "SchedulingServicePath").ToString() != "")
                        schedulingServicePathValue = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "SchedulingServicePath");
                }

                DORLERIA.Fortis.ConfigurationManager.SetAllSectionsAndItems(schedulingServicePathValue, arrconfig);
                DORLERIA.Fortis.ConfigurationManager.SetAllLogSectionsAndItems(schedulingServicePathValue, arrlogconfig);
            }
            else if (request.ConfigDefinition.ConfigType == "TaskUtility")  // Tasks configuration
            {
                string taskUtilityPathValue = "";
                if (ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "TaskUtilityPath") != null)
                {
                    if (ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "TaskUtilityPath").ToString() != "")
                        taskUtilityPathValue = ConfigurationManager.Item(FortisConstants.CONFIG_SECTION_FORTIS_SETTINGS, "TaskUtilityPath");
                }

                DORLERIA.Fortis.ConfigurationManager.SetAllSectionsAndItems(taskUtilityPathValue, arrconfig);
                DORLERIA.Fortis.ConfigurationManager.SetAllLogSectionsAndItems(taskUtilityPathValue, arrlogconfig);
            }


            resultinfo.ResultCode = "0";
            resultinfo.ResultDetail = "Success";
            resultinfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultinfo;
            return response;
        }
        #endregion

        #region SystemLogGet
        /// <summary>
        /// Returns one page of system log entries. The request filter is turned into a server-side
        /// SystemLogFilter, and paging and sorting are handed to NOAL, which also reports the total
        /// match count.
        /// </summary>
        public SystemLogGetResponse SystemLogGet(SystemLogGetRequest request)
        {

            SystemLogGetResponse response = new SystemLogGetResponse();
            ResultInfo resultinfo = new ResultInfo();

            NOAL oal = new NOAL(request.UserInfo, null, false);

            DORLERIA.FortisBlue.Server.DataContracts.SystemLogFilter filter = new DORLERIA.FortisBlue.Server.DataContracts.SystemLogFilter();
            // With no filter in the request, a default SystemLogFilter is sent as it is.
            if (request.Filter != null)
            {
                // Dates are set only when given; a non-empty string that is not a date makes
                // Convert.ToDateTime throw.
                if (request.Filter.StartDate != null && request.Filter.StartDate != "")
                    filter.StartDate = Convert.ToDateTime(request.Filter.StartDate);

                if (request.Filter.EndDate != null && request.Filter.EndDate != "")
                    filter.EndDate = Convert.ToDateTime(request.Filter.EndDate);

                filter.Category = request.Filter.Category;
                filter.Keyword = request.Filter.Keyword;
                filter.Source = request.Filter.Source;

            }
            int recordCount = 0;
            // Unlike AuditReportGet, the row range goes to the server, and recordCount comes back
            // by ref holding the total number of matches, not just the rows returned.
            DORLERIA.FortisBlue.Server.DataContracts.SystemLog[] syslogs = oal.GetSystemLogs(filter, request.SortField, request.StartRow, request.EndRow, ref recordCount);
            response.Count = recordCount;
            DORLERIA.FortisBlue.DataContracts.SystemLog[] ret2 = null;

            // Each server-side log is mapped to the contract type in order.
            if(syslogs.Length > 0)
            {
                ret2 = new DORLERIA.FortisBlue.DataContracts.SystemLog[syslogs.Length];
                for (int i = 0; i < syslogs.Length; ++i)
                {
                    ret2[i] = new DORLERIA.FortisBlue.DataContracts.SystemLog(syslogs[i]);
                }
            }
            // An empty result is returned as a zero-length array, never null.
            response.SystemLogs = ret2 == null ? new DORLERIA.FortisBlue.DataContracts.SystemLog[0] : ret2;
                        
            resultinfo.ResultCode = "0";
            resultinfo.ResultDetail = "Success";
            resultinfo.ResultMessage = "Success";

            response.UserInfo = new UserInfo();
            response.UserInfo = request.UserInfo;
            response.UserInfo.AuthenticationToken = oal.Token;
            response.UserInfo.Password = "";
            response.ResultInfo = resultinfo;
            return response;
        }
        #endregion

    }
}
