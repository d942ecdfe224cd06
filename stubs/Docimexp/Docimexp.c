/* Stand-in for Docimexp.dll, the native MAG document export engine that MagConvert (030) calls.
   The engine cannot be had here: this library lets the project's code run and answers every
   export with a failure code, so MagConvert.Execute reports that nothing was exported. */
int SOADocExportAll(const char *magFileList, const char *destDir, const char *fileName, const char *mustBeNull)
{
    return -1;
}
