/*
 * Hands out OCRBCRSettings objects for a database and ID through one shared factory instance,
 * which builds new ones with its CreateObject override.
 */
using System;
using System.Xml.Schema;
using System.Runtime.Remoting;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Summary description for OCRBCRSettingsFactory.
    /// </summary>
    public class OCRBCRSettingsFactory : BaseFactory
    {
        // Member variables
        private static volatile OCRBCRSettingsFactory _factory = null;
        private static object syncRoot = new object();
        #region Construction

        /// <summary>
        /// Private, so GetFactory is the only way to get an instance.
        /// </summary>
        private OCRBCRSettingsFactory()
        {
        }

        /// <summary>
        /// The outer test skips the lock once the instance exists. The inner test stops a thread
        /// that waited on the lock from building a second instance after another thread already
        /// built one.
        /// </summary>
        public static OCRBCRSettingsFactory GetFactory()
        {
            if (_factory == null)
            {
                lock (syncRoot)
                {
                    if (_factory == null)
                    {
                        _factory = new OCRBCRSettingsFactory();
                    }
                }
            }
            return _factory;
        }

        #endregion

        public OCRBCRSettings GetOCRBCRSettings(Database objDatabase, Guid guidID)
        {
            OCRBCRSettings ocrBcrSetting = (OCRBCRSettings)GetObject(objDatabase, guidID);
            return ocrBcrSetting;
        }

        #region Abstract Methods

        protected override object CreateObject(Database objDatabase, Guid guidID)
        {
            OCRBCRSettings ocrBcrSetting = new OCRBCRSettings(objDatabase, guidID);
            return ocrBcrSetting;
        }

        #endregion
    }
}
