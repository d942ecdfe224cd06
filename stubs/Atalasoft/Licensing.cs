// Stand-in for Atalasoft.Licensing (Atalasoft.Shared): the licence call that AtalasoftLicenser (005) makes.
// It refuses nothing and grants nothing: the stand-in has no licensing of its own.
namespace Atalasoft.Licensing
{
    public static class AtalaLicense
    {
        public static void SetAssemblyLicense(string license)
        {
        }
    }
}
