/*
 * Tags enum fields with an IDP value and resolves that value from a field's string code.
 */
using System;
using System.Linq;
using System.Reflection;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.Repository.Enums
{
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class FsgsIDPAttribute : Attribute
    {
        public readonly IDP IDP;

        public FsgsIDPAttribute(IDP idp)
        {
            IDP = idp;
        }

        /// <summary>
        /// Walks the public static fields of T, reading each field's FsgsIDPAttribute and
        /// StringValueAttribute; the first field whose string value equals periodCode yields its
        /// IDP. Each field reached must carry both attributes, since First is called on them; if
        /// nothing matches, ArgumentException is raised.
        /// </summary>
        public static IDP GetFromStringValue<T>(string periodCode)
        {
            var fieldsCollection = typeof(T).GetFields(BindingFlags.Static | BindingFlags.Public);
            foreach (FieldInfo fi in fieldsCollection)
            {
                var idps = fi.GetCustomAttributes(typeof(FsgsIDPAttribute), false).OfType<FsgsIDPAttribute>();
                var attr = fi.GetCustomAttributes(typeof(StringValueAttribute), false).OfType<StringValueAttribute>();
                if (idps != null && attr != null)
                    if (attr.First().StringValue == periodCode)
                        return idps.First().IDP;
            }
            throw new ArgumentException();
        }
    }
}
