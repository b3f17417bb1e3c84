/*
 * Looks up strings among FormResources' non-public static properties by exact property name.
 * GetProperties reflects over the type once and keeps the array, and GetString reads a property's
 * value on its first request and serves every later request for that key from the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using System.Reflection;
using LANBEREL.Repository;

namespace LANBEREL.WpfFormEngine.Resources
{
    internal static class FormEnvironment
    {
        static FormEnvironment()
        {
            _cache = new Dictionary<String, String>();
        }
        private static Dictionary<String, String> _cache;
        private static PropertyInfo[] _info;

        public static String GetString(String key)
        {
            if (!_cache.ContainsKey(key))
            {
                // First throws InvalidOperationException when no property has that exact,
                // case-sensitive name. An unknown key therefore fails rather than returning null.
                var info = GetProperties().First(e => e.Name == key);
                _cache[key] = (String)info.GetValue(null, null);
            }

            return _cache[key];
        }



        private static PropertyInfo[] GetProperties()
        {
            if (_info == null)
                _info = typeof(FormResources).GetProperties(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.GetProperty);
            return _info;
        }
    }
}
