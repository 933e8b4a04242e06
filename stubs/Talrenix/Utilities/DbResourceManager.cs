// Stand-in for the maker's Talrenix.Utilities library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Translations kept in an SQLite file:
    /// <c>version (version TEXT)</c> holds one row with the version of the translations,
    /// <c>cultures (lcid INTEGER)</c> a row per culture that the program offers, and
    /// <c>strings (name, language, text)</c> the text of each key in each two-letter language.
    /// The file is opened read-only when something is first asked of it, and each language's
    /// strings are read at once and kept. A missing file is an empty store: no strings, no
    /// cultures and version 0.0.0.0.
    /// </summary>
    public class DbResourceManager : ResourceManager
    {
        private readonly string _path;
        private readonly object _lock = new object();
        private readonly Dictionary<string, Dictionary<string, string>> _strings = new Dictionary<string, Dictionary<string, string>>();
        private Version _version;
        private CultureInfo[] _cultures;

        public DbResourceManager(string path)
        {
            _path = Talrenix.IO.FilePaths.Local(path);
        }

        protected override string Find(string name, string language)
        {
            if (name == null || language == null)
                return null;
            Dictionary<string, string> texts;
            lock (_lock)
            {
                if (!_strings.TryGetValue(language, out texts))
                {
                    texts = ReadLanguage(language);
                    _strings[language] = texts;
                }
            }
            string text;
            return texts.TryGetValue(name, out text) ? text : null;
        }

        protected override Version FindVersion()
        {
            lock (_lock)
            {
                if (_version == null)
                    _version = ReadVersion();
                return _version;
            }
        }

        protected override CultureInfo[] FindCultures()
        {
            lock (_lock)
            {
                if (_cultures == null)
                    _cultures = ReadCultures();
                return (CultureInfo[])_cultures.Clone();
            }
        }

        private SQLiteConnection Open()
        {
            if (!File.Exists(_path))
                return null;
            SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
            csb.DataSource = _path;
            csb.ReadOnly = true;
            csb.FailIfMissing = true;
            SQLiteConnection connection = new SQLiteConnection(csb.ConnectionString);
            connection.Open();
            return connection;
        }

        private Dictionary<string, string> ReadLanguage(string language)
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            using (SQLiteConnection connection = Open())
            {
                if (connection == null)
                    return texts;
                using (SQLiteCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = "SELECT name, text FROM strings WHERE language = @language";
                    cmd.Parameters.AddWithValue("@language", language);
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                            texts[reader.GetString(0)] = reader.IsDBNull(1) ? "" : reader.GetString(1);
                }
            }
            return texts;
        }

        private Version ReadVersion()
        {
            using (SQLiteConnection connection = Open())
            {
                if (connection == null)
                    return new Version(0, 0, 0, 0);
                using (SQLiteCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = "SELECT version FROM version LIMIT 1";
                    object value = cmd.ExecuteScalar();
                    if (value == null || value is DBNull)
                        return new Version(0, 0, 0, 0);
                    return new Version(Convert.ToString(value, CultureInfo.InvariantCulture).Trim());
                }
            }
        }

        /// <summary>The cultures in lcid order; an lcid that this system has no culture for is left out.</summary>
        private CultureInfo[] ReadCultures()
        {
            List<CultureInfo> cultures = new List<CultureInfo>();
            using (SQLiteConnection connection = Open())
            {
                if (connection == null)
                    return cultures.ToArray();
                using (SQLiteCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = "SELECT lcid FROM cultures ORDER BY lcid";
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                        {
                            try
                            {
                                cultures.Add(CultureInfo.GetCultureInfo(Convert.ToInt32(reader.GetValue(0), CultureInfo.InvariantCulture)));
                            }
                            catch (ArgumentException)
                            {
                                // CultureNotFoundException: not a culture of this system.
                            }
                        }
                }
            }
            return cultures.ToArray();
        }
    }
}
