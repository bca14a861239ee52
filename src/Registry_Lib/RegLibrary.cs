/*
 * Reads and writes a program's settings as named values on one registry key, which the constructor
 * opens or creates once and every getter and setter then shares. Booleans are stored as the text
 * bool.ToString gives, which Convert.ToBoolean parses back; each getter returns its default when
 * the value is absent.
 */
using Microsoft.Win32;

namespace Registry_Lib
{
    /// <summary>
    /// Keeps a program's settings under HKEY_CURRENT_USER\Software\company\product.
    /// </summary>
    public class RegLibrary
    {
        private readonly RegistryKey _key;

        public RegLibrary(string company, string product)
        {
            _key = Registry.CurrentUser.CreateSubKey(@"Software\" + company + @"\" + product);
        }

        public int GetValueAsInt(string name, int defaultValue)
        {
            // Convert.ToInt32 also parses a text value such as "42" into 42, and throws a
            // FormatException when the stored text is no number.
            return System.Convert.ToInt32(_key.GetValue(name, defaultValue));
        }

        public bool GetValueAsBool(string name, bool defaultValue)
        {
            return System.Convert.ToBoolean(_key.GetValue(name, defaultValue));
        }

        public string GetValueAsString(string name, string defaultValue)
        {
            return _key.GetValue(name, defaultValue).ToString();
        }

        // an absent value reads as an empty string
        public string GetValueAsString(string name)
        {
            return GetValueAsString(name, "");
        }

        public void SetValue(string name, int value)
        {
            _key.SetValue(name, value);
        }

        public void SetValue(string name, string value)
        {
            _key.SetValue(name, value);
        }

        public void SetValue(string name, bool value)
        {
            _key.SetValue(name, value.ToString());
        }

        // writes the values to the registry
        public void SaveKey()
        {
            // Flush writes pending changes out now rather than when the key is closed.
            _key.Flush();
        }
    }
}
