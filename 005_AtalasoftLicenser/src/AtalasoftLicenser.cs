using System;
using Atalasoft.Licensing;

namespace AtalasoftLicenser
{
    public class AtalasoftLicenser
    {
        /// <summary>
        /// Registers the licence for the dotImage and DotTwain assemblies, so it is meant to run
        /// before the application uses either toolkit.
        /// </summary>
        public static void SetLicenseCode()
        {
            // TiedAssembly names this helper assembly, so the licence text assumes the assembly
            // keeps the name AtalasoftLicenser.
            AtalaLicense.SetAssemblyLicense(@"<?xml version='1.0' encoding='utf-8'?>
            <License>
              <Assembly>Atalasoft.dotImage</Assembly>
              <Assembly>Atalasoft.DotTwain</Assembly>
              <Version>10.0</Version>
              <Name>Sample Licensee ver 10 ATL 12-20-2011</Name>
              <ServerCPUs>1024</ServerCPUs>
              <TiedAssembly>AtalasoftLicenser</TiedAssembly>
              <Flag name='v2Signature' />
              <Flag name='AdvancedDocClean' />
              <Flag name='Document' />
              <Signature>LICENSE_SIGNATURE_PLACEHOLDER</Signature>
            </License>");
        }
    }
}
