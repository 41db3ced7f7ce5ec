// Stand-in for CalraVia.Core.Resources.TxtResourceManager, the maker's core library that no registry serves:
// reads the strings of one language from an embedded text resource of key=value lines.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace CalraVia.Core.Resources
{
    public class TxtResourceManager
    {
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public TxtResourceManager(string resourceFullName, Assembly assembly)
        {
            using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(resourceFullName)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int sep = line.IndexOf('=');
                    if (sep > 0)
                        strings[line.Substring(0, sep).Trim()] = line.Substring(sep + 1).Trim();
                }
            }
        }

        public string GetString(string key, params object[] args)
        {
            return string.Format(strings[key], args);
        }
    }
}
