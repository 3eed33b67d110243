/*
 * Reads one value from a key under HKEY_LOCAL_MACHINE.
 */
using Microsoft.Win32;

namespace MiriZa.Utils
{
    public static class RegEdit
    {
        public static object GetValue(string path, string name)
        {
            RegistryKey localMachine = Registry.LocalMachine;
            RegistryKey subKey;

            // Returns null when the key can't be opened; an opened key is disposed after reading.
            if ((subKey = localMachine.OpenSubKey(path)) != null)
            {
                using (subKey)
                    return subKey.GetValue(name);
            }

            return null;
        }
    }
}
