// Stand-in for the maker's Talrenix.IO library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Talrenix.IO
{
    /// <summary>
    /// Key/value settings kept in an INI file, in the section that GetNewConfigurationName
    /// names.
    /// </summary>
    public abstract class IniConfigurationSource
    {
        private readonly string _path;
        private readonly List<string> _keys = new List<string>();
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        protected IniConfigurationSource(string path)
        {
            _path = FilePaths.Local(path);
        }

        protected abstract string GetNewConfigurationName();

        /// <summary>Reads the section again; a missing file leaves it empty.</summary>
        public virtual void Reload()
        {
            _keys.Clear();
            _values.Clear();
            if (!File.Exists(_path))
                return;
            string section = null;
            foreach (string raw in File.ReadAllLines(_path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';')
                    continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(section, GetNewConfigurationName(), StringComparison.OrdinalIgnoreCase))
                    this[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        public virtual void Save()
        {
            string dir = Path.GetDirectoryName(_path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            StringBuilder sb = new StringBuilder();
            sb.Append('[').Append(GetNewConfigurationName()).Append(']').AppendLine();
            foreach (string key in _keys)
                sb.Append(key).Append('=').Append(_values[key]).AppendLine();
            File.WriteAllText(_path, sb.ToString());
        }

        public string[] GetKeys()
        {
            return _keys.ToArray();
        }

        public string this[string key]
        {
            get
            {
                string value;
                return _values.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                if (!_values.ContainsKey(key))
                    _keys.Add(key);
                _values[key] = value;
            }
        }
    }

    /// <summary>Paths built with Windows backslashes, as this system writes them.</summary>
    internal static class FilePaths
    {
        internal static string Local(string path)
        {
            if (path == null || Path.DirectorySeparatorChar == '\\')
                return path;
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
