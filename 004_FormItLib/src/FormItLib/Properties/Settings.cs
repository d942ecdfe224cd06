/*
 * Holds the single thread-synchronized Settings instance that Settings.Default returns to every
 * caller.
 */
namespace FormItLib.Properties {
    
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
    }
}
