/*
 * Bundles a thread identifier with ImportDataAndDocsInfo so both can be carried as one object.
 */
using System;
using DORLERIA.Fortis.OAL;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    internal class ImportDDSettings
    {
          public Guid threadGuid;
          public ImportDataAndDocsInfo importDDInfo;  // ImportDataAndDocsInfo
    }
}
