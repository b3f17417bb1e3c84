namespace LANBEREL.WpfFormEngine.Services.Dependency
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows;

    /// <summary>
    /// Класс работы с DependencyProperty
    /// </summary>
    internal class DependencyService : IDependencyService
    {
        /// <summary>
        /// Разделитель имен и полей
        /// </summary>
        public static readonly string PROPERTYINDICATOR = "Property";

        #region IDependencyService Members

        /// <summary>
        /// Получить перечень полей, определяющих DependencyProperty, указанного тип
        /// </summary>
        /// <param name="type">тип объекта</param>
        public IEnumerable<FieldInfo> GetDependencyProperties(Type type)
        {
            // Only public static fields of type DependencyProperty count.
            var properties = GetProperties(type);
            if (type.BaseType != null)
            {
                // Base types are walked up to object; Union drops fields met twice along the
                // chain.
                properties = properties.Union(GetDependencyProperties(type.BaseType));
            }

            return properties;
        }

        /// <summary>
        /// Получить DependencyProperty по имени
        /// </summary>
        /// <param name="type">тип DependencyObject</param>
        /// <param name="name">имя DependencyProperty</param>
        /// <returns>FieldInfo описывает DependencyProperty указанного типа и указанного имени. Если не входит в тип, то возвращается пустое значения</returns>
        public FieldInfo GetDependencyPropertyByName(Type type, string name)
        {            
            // The name is first brought to the field form, so "Text" and "TextProperty" find the
            // same field.
            var propertyName = this.ConvertToPropertyName(name);            
            return this._getDependencyPropertyByName(type, propertyName);
        }

        /// <summary>
        /// Получить DependencyProperty по имени
        /// </summary>
        /// <param name="obj">DependencyObject</param>
        /// <param name="name">имя DependencyProperty</param>
        /// <returns>DependencyProperty конкретного объекта. Если не входит в тип объекта, то возвращается пустое значения</returns>
        public DependencyProperty GetDependencyPropertyByName(object obj, string name)
        {
            // Lookup is by the runtime type of obj, so fields of derived types are also found.
            var dependencyProperty = GetDependencyPropertyByName(obj.GetType(), name);
            if (dependencyProperty != null)
            {
                // The field is static, so the object argument to GetValue is ignored; the shared
                // DependencyProperty comes back.
                return (DependencyProperty)dependencyProperty.GetValue(obj);
            }
            else
            {
                // A name with no matching field yields null rather than an exception.
                return null;
            }
        }

        /// <summary>
        /// Преобразование к имени поля, которое обозначает DependencyProperty
        /// </summary>
        /// <param name="name">имя</param>
        /// <returns>преобразованное имя</returns>
        public string ConvertToPropertyName(string name)
        {
            int indexOfPropertyIndicator = name.IndexOf(PROPERTYINDICATOR);
            // A name that has no "Property" or only starts with it gets the suffix: "Width"
            // becomes "WidthProperty", "PropertyA" becomes "PropertyAProperty".
            if (indexOfPropertyIndicator == -1 || indexOfPropertyIndicator == 0)
            {
                name += PROPERTYINDICATOR;
            }
            else if (!name.EndsWith(PROPERTYINDICATOR))
            {
                name += PROPERTYINDICATOR;
            }

            return name;
        }

        #endregion

        /// <summary>
        /// Получить DependencyProperty по имени
        /// </summary>
        /// <param name="type">тип DependencyObject</param>
        /// <param name="name">имя DependencyProperty</param>
        /// <returns>FieldInfo описывает DependencyProperty указанного типа и указанного имени</returns>
        private FieldInfo _getDependencyPropertyByName(Type type, string name)
        {
            // Only fields declared on this type itself are searched before moving to the base
            // type.
            var dependencyProperty = GetProperties(type).FirstOrDefault(e => e.Name == name);
            if (dependencyProperty == null && type.BaseType != null)
            {
                // The public overload runs again on the base type, converting the already
                // converted name a second time; a name ending in "Property" is left unchanged by
                // that.
                return this.GetDependencyPropertyByName(type.BaseType, name);
            }

            return dependencyProperty;
        }

        /// <summary>
        /// Получить только поля, определяющие DependencyProperty
        /// </summary>
        /// <param name="type">тип указанного объекта</param>
        /// <returns>перечень полей определяющих DependencyProperty</returns>
        private IEnumerable<FieldInfo> GetProperties(Type type)
        {
            // Without DeclaredOnly, GetFields also returns public static fields of base types.
            return type.GetFields(BindingFlags.Static | BindingFlags.Public).Where(e => e.FieldType == typeof(DependencyProperty));
        }
    }
}
