/*
 * Settings bundle for an import run: a thread identifier, the import info, per-file import
 * records, a folder path and a flag marking files as local.
 */
using System;
using DORLERIA.Fortis.OAL;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Server.DataContracts;
using System.Messaging;

namespace DORLERIA.Fortis.OAL.Internal
{
    internal class ImportSettings
    {
          public Guid threadGuid;
          public ImportInfo importInfo;  // ImportInfo
          public FileImportInfo[] fileImportInfoArray;
          public String folderPath;
          public bool localFiles;
    }
}
