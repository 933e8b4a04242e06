/*
 * Flattens a protocol Response into a list of name/value string pairs using reflection. Extract
 * walks the response's runtime properties and can skip the ones whose names match properties of
 * the Response base type. It expands the Settings property through a cached property list chosen
 * by the command code and expands Widths into numbered entries. Every other non-null value is
 * added through ToString. Exceptions thrown by getters are swallowed, so a failing property is
 * left out without stopping the rest of the list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Talrenix.Lpa.Protocol
{
    public static class Reflector
    {
        /// <summary>
        /// These arrays are built once, when the type is initialized, and are reused on every call.
        /// ResponseProperties is used only to recognise base properties by name.
        /// </summary>
        internal static readonly PropertyInfo[] ResponseProperties = typeof(Response).GetProperties();
        internal static readonly PropertyInfo[] MeasurementProperties = typeof(MeasurementsSettings).GetProperties();
        internal static readonly PropertyInfo[] GlobalProperties = typeof(GlobalSettings).GetProperties();
        internal static readonly PropertyInfo[] OutputProperties = typeof(OutputSettings).GetProperties();
        internal static readonly PropertyInfo[] InputProperties = typeof(InputSettings).GetProperties();

        public static List<KeyValuePair<string, string>> Extract(Response r, bool ignoreBaseProperties)
        {
            var retVal = new List<KeyValuePair<string, string>>();

            // Uses the runtime type, so properties declared on derived response types are
            // included.
            var properties = r.GetType().GetProperties();

            foreach (var pi in properties)
            {
                // The match is by name only, so a derived property that reuses a base property's
                // name is also skipped.
                if (ignoreBaseProperties && BasePropertiesContains(pi))
                {
                    continue;
                }

                if (pi.Name == "Settings")
                {
                    PropertyInfo[] props = null;
                    // "GN", "CO" and "CI" select the global, output or input settings properties.
                    // Any other command, including null, falls back to the measurement settings
                    // properties. If the settings object is not of the chosen type, each GetValue
                    // throws, the exception is swallowed, and no settings pairs are added.
                    switch (r.Command)
                    {
                        case "GN":
                            props = GlobalProperties;
                            break;
                        case "CO":
                            props = OutputProperties;
                            break;
                        case "CI":
                            props = InputProperties;
                            break;
                        default:
                            props = MeasurementProperties;
                            break;
                    }

                    var settings = pi.GetValue(r, null);

                    foreach (var prop in props)
                    {
                        try
                        {
                            var value = prop.GetValue(settings, null);
                            if (value != null)
                            {
                                retVal.Add(new KeyValuePair<string, string>(prop.Name, value.ToString()));
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    // Skips the generic path, so the Settings object itself never appears as a
                    // pair.
                    continue;
                }

                try
                {
                    var value = pi.GetValue(r, null);
                    if (pi.Name == "Widths")
                    {
                        //special handling for widths to extract the array elements and pair it with the wire number 
                        //(just to be consistent with what LPA desktop was doing)
                        var widths = value as byte[];
                        // Keys are 1-based: widths {10, 12} gives ("1","10") and ("2","12"). A
                        // null Widths throws on Length, which is caught below, and no entries are
                        // added.
                        for (int i = 1; i <= widths.Length; i++)
                        {
                            retVal.Add(new KeyValuePair<string, string>(i.ToString(), widths[i - 1].ToString()));
                        }
                    }
                    else
                    {
                        // Null values are left out entirely rather than added with an empty
                        // string.
                        if (value != null)
                        {
                            retVal.Add(new KeyValuePair<string, string>(pi.Name, value.ToString()));
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
            return retVal;
        }

        /// <summary>
        /// Linear scan over the cached base properties, comparing names by ordinal equality.
        /// </summary>
        private static bool BasePropertiesContains(PropertyInfo pi)
        {
            foreach (var bp in ResponseProperties)
            {
                if (pi.Name.Equals(bp.Name))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
