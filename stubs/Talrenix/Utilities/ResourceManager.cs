// Stand-in for the maker's Talrenix.Utilities library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Globalization;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Translated strings by key and culture. A derived class supplies the store.
    /// </summary>
    public abstract class ResourceManager
    {
        /// <summary>The culture that the user interface shows.</summary>
        public static CultureInfo CultureInfo { get; set; }

        /// <summary>The manager the program uses.</summary>
        public static ResourceManager Singleton { get; set; }

        /// <summary>An empty translation gives the default language's text.</summary>
        public bool RedirectEmpty { get; set; }

        /// <summary>Two-letter name of the language used for empty translations.</summary>
        public string DefaultLanguage { get; set; }

        /// <summary>A missing key throws; otherwise the key itself is returned.</summary>
        public bool ThrowExceptionNotFound { get; set; }

        /// <summary>The version of the translations.</summary>
        public Version Version
        {
            get { return FindVersion(); }
        }

        /// <summary>The cultures that a manager has translations for; none without a manager.</summary>
        public static CultureInfo[] GetCultures(ResourceManager rm)
        {
            return rm == null ? new CultureInfo[0] : rm.FindCultures();
        }

        /// <summary>The text of a key in a language, null when the key is missing and "" when it is untranslated.</summary>
        protected abstract string Find(string name, string language);

        /// <summary>The version of the store.</summary>
        protected abstract Version FindVersion();

        /// <summary>The cultures that the store has translations for.</summary>
        protected abstract CultureInfo[] FindCultures();

        public string GetString(string name)
        {
            return GetString(name, CultureInfo ?? CultureInfo.CurrentUICulture);
        }

        public string GetString(string name, CultureInfo culture)
        {
            string language = (culture ?? CultureInfo.CurrentUICulture).TwoLetterISOLanguageName;
            string text = Find(name, language);
            if (string.IsNullOrEmpty(text) && RedirectEmpty && DefaultLanguage != null && DefaultLanguage != language)
                text = Find(name, DefaultLanguage);
            if (text == null)
            {
                if (ThrowExceptionNotFound)
                    throw new ArgumentException("No string named " + name, "name");
                return name;
            }
            return text;
        }
    }
}
