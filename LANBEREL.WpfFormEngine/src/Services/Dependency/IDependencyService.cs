/*
 * A reflection helper over WPF dependency properties. It lists the dependency property fields of a
 * type and finds one by name, either as a FieldInfo on a type or as the DependencyProperty of an
 * object. It also turns a name into a property name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.Services.Dependency
{
    internal interface IDependencyService
    {
        IEnumerable<FieldInfo> GetDependencyProperties(Type type);

        FieldInfo GetDependencyPropertyByName(Type type, String name);
        DependencyProperty GetDependencyPropertyByName(object obj, String name);
        /// <summary>
        /// Привоит имя к имени свойства.
        /// </summary>
        /// <param name="name">Имя.</param>
        String ConvertToPropertyName(String name);

        
    }
}
