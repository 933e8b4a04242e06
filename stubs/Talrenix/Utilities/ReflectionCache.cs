// Stand-in for the maker's Talrenix.Utilities library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Talrenix.Utilities
{
    public static class ReflectionCache
    {
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Dictionary<Type, FieldInfo[]> _enumFields = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, FieldInfo[]> _privateFields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>
        /// Gives each field of the target (a controller) the value of the parent's field of the
        /// same name (the designer's control), where the value fits the field's type.
        /// </summary>
        public static void SetFields(object target, Control source)
        {
            Dictionary<string, FieldInfo> sourceFields = new Dictionary<string, FieldInfo>();
            for (Type t = source.GetType(); t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(InstanceFields | BindingFlags.DeclaredOnly))
                    if (!sourceFields.ContainsKey(f.Name))
                        sourceFields[f.Name] = f;

            for (Type t = target.GetType(); t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(InstanceFields | BindingFlags.DeclaredOnly))
                {
                    FieldInfo sf;
                    if (f.IsInitOnly || !sourceFields.TryGetValue(f.Name, out sf))
                        continue;
                    object value = sf.GetValue(source);
                    if (value != null && f.FieldType.IsInstanceOfType(value))
                        f.SetValue(target, value);
                }
        }

        /// <summary>The members of an enum, in declaration order.</summary>
        public static FieldInfo[] GetEnumFields(Type enumType)
        {
            lock (_enumFields)
            {
                FieldInfo[] fields;
                if (!_enumFields.TryGetValue(enumType, out fields))
                    _enumFields[enumType] = fields = enumType.GetFields(BindingFlags.Public | BindingFlags.Static);
                return fields;
            }
        }

        public static FieldInfo[] GetPrivateInstanceFields(Type type)
        {
            lock (_privateFields)
            {
                FieldInfo[] fields;
                if (!_privateFields.TryGetValue(type, out fields))
                    _privateFields[type] = fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
                return fields;
            }
        }
    }
}
