/*
 * LoadPDFDriver returns whatever Module1.bjh reports; the MarshalAs U1 attribute marshals that
 * bool as a single byte for unmanaged callers.
 */
namespace ObjectAccessLayer
{
    public class DOCUMENT
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool LoadPDFDriver()
        {
            bool loaded = Module1.bjh();
            return loaded;
        }
    }
}
