/*
 * Holds one exported page's full path and its derived display name.
 */
namespace DORLERIA.Fortis
{
    public class MagFileInfo
    {
        public string filename;
        public string originalfilename;
        public MagFileInfo()
        {
        }
    }
}
