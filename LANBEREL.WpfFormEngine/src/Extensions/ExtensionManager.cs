/*
 * Extension methods for walking WPF element trees and filtering what they find. Filtrate is the
 * core. It is a lazy, depth-first, pre-order walk of the logical tree that yields each node
 * passing a condition and prunes whole subtrees where an optional visibility predicate fails. The
 * AllDescedanceIs family and FindInVisualTreeDown are built on it, and the visible variants pass
 * ControlHelper.VisibilityConfig rule chains as the pruning predicate. FiltrateInVisualTree does
 * the same walk over the visual tree. Name lookup combines reflection-based property reading with
 * argument binding through Curry2Arg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.Extensions
{
    public static class ExtensionManager
    {
        /// <summary>
        /// Returns a parameterless function that calls f with fixArg each time it is invoked; f
        /// itself is not called here.
        /// </summary>
        public static Func<TResult> Curry<TArg1, TResult>(this Func<TArg1, TResult> f, TArg1 fixArg)
        {
            return () => f(fixArg);
        }

        /// <summary>
        /// Binds the second argument, so Curry2Arg(f, "a")(x) calls f(x, "a");
        /// FindChildByNameAndType uses this to fix the searched name.
        /// </summary>
        public static Func<TArgl, TResult> Curry2Arg<TArgl,TArg2, TResult>(this Func<TArgl,TArg2, TResult> f, TArg2 fixArg)
        {
            return (x)=> f(x, fixArg);
        }

        /// <summary>
        /// Looks up a public property by name through reflection and returns default(T) when the
        /// type has none; the cast throws if the value is not a T.
        /// </summary>
        public static T GetPropertyValue<T>(this DependencyObject obj, string attrName)
        {
            var propertyInfo = obj.GetType().GetProperty(attrName);
            return propertyInfo == null ? default(T) : (T) propertyInfo.GetValue(obj, null);
        }

        /// <summary>
        /// Eagerly copies the matching items into a new list, keeping the collection's order.
        /// </summary>
        public static IEnumerable<object> GetItems(this ItemCollection collection, Func<object,bool> predicate)
        {
            var lst=new List<object>();
            foreach (var i in collection)
            {
                if(predicate(i))
                    lst.Add(i);
            }
            return lst;
        }

        /// <summary>
        /// Contains runs once per item, so a lazy excepted sequence is enumerated again for every
        /// item in the collection.
        /// </summary>
        public static IEnumerable<object> Except(this ItemCollection collection, IEnumerable<object> excepted)
        {
            var lst = new List<object>();
            foreach (var i in collection)
            {
                if (!excepted.Contains(i))
                    lst.Add(i);
            }
            return lst;
        }

        /// <summary>
        /// A property applies when the target's type derives from its owner type; otherwise the
        /// public static fields, inherited ones included through FlattenHierarchy, are scanned for
        /// that same DependencyProperty instance.
        /// </summary>
        public static bool IsValidateTarget(this DependencyProperty Property, object target)
        {
            var type = target.GetType();
            if (Property.OwnerType.IsAssignableFrom(type))
                return true;
            return type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
                .Where(e => e.FieldType == typeof(DependencyProperty))
                .Select(e => e.GetValue(null))
                .OfType<DependencyProperty>()
                .Any(e => e == Property);
        }

        /// <summary>
        /// Selection goes through FindInVisualTreeDown, which walks the logical tree and matches
        /// the exact runtime type T, not subclasses.
        /// </summary>
        public static IEnumerable<T> FilterChildControls<T>(this DependencyObject obj, Func<DependencyObject, bool> filterFunction)
        {
            return  FindInVisualTreeDown<T>(obj).Where(t => filterFunction(t)).Cast<T>();
        }

        public static IEnumerable<T> FilterChildControlsOfType<T>(this DependencyObject obj, Func<DependencyObject, bool> filterFunction)
        {
            return AllDescedanceIs<T>(obj).Where(t => filterFunction(t as DependencyObject)).Cast<T>();
        }

        public static IEnumerable<T> FindChildByNameAndType<T>(this DependencyObject obj, string Name)
        {
            // The match is a prefix test, so searching "Edit" also returns "EditName". A missing
            // or null Name becomes the empty string, and an empty search name matches every T.
            Func<DependencyObject, string, bool> filterByName = (dObj, name) => (dObj.GetPropertyValue<string>("Name") ?? String.Empty).StartsWith(name);
            return obj.FilterChildControlsOfType<T>(filterByName.Curry2Arg(Name));
        }

        public static IEnumerable<T> FilterChildControlsOfType<T>(this DependencyObject obj, Func<T, bool> filterFunction)
        {
            return AllDescedanceIs<T>(obj).Where(t => filterFunction(t)).OfType<T>();
        }

        public static IEnumerable<T> AllDescedanceIs<T>(this DependencyObject obj)
        {
            // The root is tested before its children, so obj itself is included when it is a T.
            return obj.Filtrate(o => o is T).Cast<T>();
        }

        public static IEnumerable<T> AllVisibleDescedanceIs<T>(this DependencyObject obj)
        {
            // A node failing the visibility chain is skipped together with its whole subtree, even
            // T elements inside it. The variants differ only in the rules chained: inline,
            // visibility and section here; inline and section for the Func variant; inline only
            // for the init form.
            return obj.Filtrate(o => o is T, visibilityCondition: o => ControlHelper.VisibilityConfig.For(o).InlineRule().VisibilityRule().SectionVisibilityRule().Result()).OfType<T>();
        }

        public static IEnumerable<T> AllVisibleForFuncDescedanceIs<T>(this DependencyObject obj)
        {
            return obj.Filtrate(o => o is T, visibilityCondition: o => ControlHelper.VisibilityConfig.For(o).InlineRule().SectionVisibilityRule().Result()).OfType<T>();
        }

        public static IEnumerable<T> AllInitFormDescedanceIs<T>(this DependencyObject obj)
        {
            return obj.Filtrate(o => o is T, visibilityCondition: o => ControlHelper.VisibilityConfig.For(o).InlineRule().Result()).OfType<T>();
        }

        public static IEnumerable<DependencyObject> FindInVisualTreeDown<T>(this DependencyObject obj)
        {
            // Exact type comparison, so instances of subclasses of T are not returned.
            return obj.Filtrate(o => o.GetType() == typeof(T));
        }

        /// <summary>
        /// Lazy recursive iterator: nothing runs until enumeration, and each nesting level adds one
        /// nested iterator. Visibility is checked before the condition, so a hidden node is neither
        /// yielded nor descended into. A null root yields nothing.
        /// </summary>
        public static IEnumerable<DependencyObject> Filtrate(this DependencyObject obj, Predicate<DependencyObject> condition, Predicate<DependencyObject> visibilityCondition = null)
        {
            if (obj == null || (visibilityCondition != null && !visibilityCondition(obj)))
                yield break;

            if (condition(obj))
                yield return obj;

            // Logical children can include non-DependencyObject content such as strings; OfType
            // drops them.
            foreach (var child in LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>())
                foreach (var child2 in child.Filtrate(condition, visibilityCondition))
                    if (child2 != null)
                        yield return child2;
        }

        /// <summary>
        /// Same walk as Filtrate over the visual tree, which contains template parts and only has
        /// children once elements have been templated.
        /// </summary>
        public static IEnumerable<DependencyObject> FiltrateInVisualTree(this DependencyObject obj, Predicate<DependencyObject> condition, Predicate<DependencyObject> visibilityCondition = null)
        {
            if (obj == null || (visibilityCondition != null && !visibilityCondition(obj)))
                yield break;

            if (condition(obj))
                yield return obj;

            // Children are collected into a list before recursing, and null children are skipped.
            int childCount = VisualTreeHelper.GetChildrenCount(obj);
            var childList = new List<DependencyObject>();
            for (int i = 0; i < childCount; i++)
            {
                var xChild = VisualTreeHelper.GetChild(obj, i);
                if (xChild != null)
                    childList.Add(xChild);
            }
           
            foreach (var child in childList)
                foreach (var child2 in child.FiltrateInVisualTree(condition, visibilityCondition))
                    if (child2 != null)
                        yield return child2;
        }

        /// <summary>
        /// Returns the logical parent, or null for a null obj.
        /// </summary>
        public static DependencyObject GetParent(this DependencyObject obj)
        {
            return obj != null ? LogicalTreeHelper.GetParent(obj) : null;
        }
    }
}
