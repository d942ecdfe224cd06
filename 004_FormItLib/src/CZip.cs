/*
 * Uses the DotNetZip library to pack several folders into one zip archive and to unpack an archive
 * into a folder. Both methods log any error through DebugOut instead of throwing.
 */
using System;
using Ionic.Zip;

/// <summary> 
/// This class handles the zip and extraction routines 
/// </summary>
public class CZip {

    public CZip()
    {
    }

    /// <summary>
    /// Each row of objarrDirectories is a pair: index 0 is the folder on disk, and index 1 is the
    /// folder path used inside the archive. An empty array saves an empty archive. Any failure
    /// returns false after logging.
    /// </summary>
    public Boolean CreateZip(string strZipFilePath, object[][] objarrDirectories)
    {
        ZipFile zip = new ZipFile();

        Boolean bReturn = true;
        int iCounter = 0;

        try
        {
            //each directory is added under its given path in the zip
            for (iCounter = 0; iCounter <= objarrDirectories.Length - 1; iCounter++)
            { 
                                
                zip.AddDirectory(objarrDirectories[iCounter][0].ToString(), objarrDirectories[iCounter][1].ToString());

            }

            // Save is reached only after every row was added, so a failing row means Save never
            // runs.
            zip.Save(strZipFilePath);
        }
        catch (Exception erCommand)
        {
            bReturn = false;

            DebugOut dcTempDebug = new DebugOut();
            dcTempDebug.LogError(
                "CreateZip - CSettings.cs - Error Caught:" + erCommand.Message
                , "FormItLib");
            dcTempDebug.LogError(
                " " + erCommand.Source
                , "FormItLib");
            dcTempDebug.LogError(
                " " + erCommand.StackTrace
                , "FormItLib");
            dcTempDebug.LogError(
                "---------------------------------------------------------------------"
                , "FormItLib");
        }

        return bReturn;
       
       
    }

    /// <summary>
    /// Returns nothing, so a caller cannot tell whether extraction failed; errors are only logged.
    /// </summary>
    public void ExtractZip(string strZipFilePath, string strZipExtractionPath)
    {
        try
        {
           
            using (ZipFile zip = ZipFile.Read(strZipFilePath))
            {
                // Files already in the target folder are replaced without prompting.
                zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;

                zip.ExtractAll(strZipExtractionPath);
            }

        }
        catch (Exception erCommand)
        {
            DebugOut dcTempDebug = new DebugOut();
            dcTempDebug.LogError(
                "ExtractZip - CSettings.cs - Error Caught:" + erCommand.Message
                , "FormItLib");
            dcTempDebug.LogError(
                " " + erCommand.Source
                , "FormItLib");
            dcTempDebug.LogError(
                " " + erCommand.StackTrace
                , "FormItLib");
            dcTempDebug.LogError(
                "---------------------------------------------------------------------"
                , "FormItLib");
        }
    }

    

    
}
