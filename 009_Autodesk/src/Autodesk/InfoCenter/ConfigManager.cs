using Microsoft.Win32;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Reads and writes the InfoCenter's values under a registry root key: the user's own settings,
    /// or with cadManager those the CAD manager set for the machine.
    /// </summary>
    public class ConfigManager
    {
        private string mRootKey;
        private RegistryKey mHive;

        public ConfigManager(string rootKey, bool cadManager)
        {
            mRootKey = rootKey;
            mHive = cadManager ? Registry.LocalMachine : Registry.CurrentUser;
        }

        private string Path(string subKey)
        {
            return subKey == "" ? mRootKey : mRootKey + "\\" + subKey;
        }

        /// <summary>
        /// The default when the key or the value is missing.
        /// </summary>
        public object ReadProperty(string subKey, string name, object defaultValue)
        {
            using (RegistryKey key = mHive.OpenSubKey(Path(subKey)))
            {
                return key == null ? defaultValue : key.GetValue(name, defaultValue);
            }
        }

        public void WriteProperty(string subKey, string name, object value)
        {
            using (RegistryKey key = mHive.CreateSubKey(Path(subKey)))
            {
                key.SetValue(name, value is bool ? value.ToString() : value ?? "");
            }
        }

        public string[] GetSubKeyNames(string subKey)
        {
            using (RegistryKey key = mHive.OpenSubKey(Path(subKey)))
            {
                return key == null ? new string[0] : key.GetSubKeyNames();
            }
        }

        public void DeleteSubKey(string subKey)
        {
            mHive.DeleteSubKeyTree(Path(subKey), false);
        }
    }
}
