/*
 * Static helpers behind the form calculator. Most of the code navigates the WPF logical tree,
 * matching ControlHelper.GetShortName against a name. It goes upward through GetParent, which
 * falls back to the non-public InheritanceParent when there is no logical parent, and downward
 * depth-first. On top of this it resolves dotted paths into a ReferenceObject, finds the nearest
 * ancestor that shares a named element, and checks visibility up the ancestor chain. The rest
 * initializes, disables or recalculates the IEvaluate functions under a form, and formats rounded
 * numbers with '.' as the separator.
 */
using LANBEREL.Utility;
using LANBEREL.WpfFormEngine.Extensions;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.Prism;
using XmlConvert = System.Xml.XmlConvert;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Помошник калькулятора
    /// </summary>
    public static class FormFunctionHelper
    {
        /// <summary>
        /// Разделитель для значения
        /// </summary>
        public static readonly char FloatSeparator = '.';
        /// <summary>
        /// Only a comma is normalized: GetValueFormat turns "1,5" into "1.5".
        /// </summary>
        public static readonly char IlligalSeparetor = ',';

        /// <summary>
        /// Получить значение с соответствующими разделителями
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetValueFormat(string value)
        {
            return value.Replace(IlligalSeparetor, FloatSeparator);
        }

        /// <summary>
        /// Получить ссылочный объект
        /// </summary>
        /// <param name="node"></param>
        /// <param name="root"></param>
        /// <returns></returns>
        public static object GetReferenceObject(IEvaluatedNode node, DependencyObject root)
        {
            // Only symbol nodes are resolved, through the path overload; every other node type
            // yields null.
            if (node.NodeType == TreeNodeType.Symbol)
                return GetReferenceObject(node.Symbol, root);

            return null;
        }

        /// <summary>
        /// Получить ссылочный объект по его пути
        /// </summary>
        /// <param name="path"></param>
        /// <param name="root"></param>
        /// <returns></returns>
        public static object GetReferenceObject(string path, DependencyObject root)
        {
            // A path without a dot returns the matching element itself, not a ReferenceObject,
            // found depth-first under the enclosing ExTab.
            var parse = path.Split('.');
            var parent = GetParentExTab(root);
            if (parse.Length == 1)
                return GetChildByName(parent, path);

            var pathList = new List<FrameworkElement>();
            // For a dotted path such as "A.B", when A is found under the ExTab the result wraps A
            // with the path [A], and the later segments are not checked.
            var obj = GetChildByName(parent, parse[0]) as FrameworkElement;
            ReferenceObject referenceObject = null;
            if (obj != null)
            {
                pathList.Add(obj);
                referenceObject = new ReferenceObject(obj, pathList);
            }
            else
            {
                // pathList is still empty here, so this starts a fresh list that GetGeneralParent
                // fills with the ancestors it passes through, starting above the ExTab.
                var dependencyPathList = pathList.OfType<DependencyObject>().ToList();
                var parentElement = GetGeneralParent(parent, parse[0], dependencyPathList) as FrameworkElement;
                if (parentElement == null)
                    return null;
                // Each remaining segment is looked up separately under the common ancestor, not
                // under the previous segment. Any miss returns null.
                foreach (var item in parse.Skip(1))
                {
                    if (GetChildByName(parentElement, item) == null)
                        return null;
                }
                referenceObject = new ReferenceObject(parentElement, dependencyPathList.OfType<FrameworkElement>());
            }
            return referenceObject;
        }

        /// <summary>
        /// Получить родителя типа ExTab
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public static ExTab GetParentExTab(DependencyObject root)
        {
            return GetParent<ExTab>(root);
        }

        /// <summary>
        /// Получить родителя типа StackElement
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public static DependencyObject GetParentStack(DependencyObject root)
        {
            // Goes through GetParent<T>, which matches StackPanel exactly, so derived panel types
            // are passed over.
            return GetParent<StackPanel>(root);
        }

        /// <summary>
        /// Получить родителя по имени
        /// </summary>
        /// <param name="root"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static DependencyObject GetParentByName(DependencyObject root, string name)
        {
            // Walks upward one parent at a time and returns the first ancestor whose short name
            // equals name, or null at the top. The start element itself is not compared.
            var parentObj = GetParent(root);
            if (parentObj == null)
                return null;

            if (ControlHelper.GetShortName(parentObj as FrameworkElement) == name)
                return parentObj;

            return GetParentByName(parentObj, name);
        }

        /// <summary>
        /// Получить родителя заданного типа
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="child"></param>
        /// <returns></returns>
        public static T GetParent<T>(DependencyObject child) where T : DependencyObject
        {
            var parentObj = GetParent(child);

            // Compares the exact runtime type, so an ancestor whose type derives from T does not
            // match and the walk continues above it.
            if (parentObj.GetType() == typeof(T))
            {
                return parentObj as T;
            }
            return GetParent<T>(parentObj);
        }

        /// <summary>
        /// Получить родителя
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public static DependencyObject GetParent(DependencyObject child)
        {
            // The logical parent comes first; the inheritance parent is used only when it is null.
            DependencyObject parentObject = LogicalTreeHelper.GetParent(child);
            if (parentObject == null)
            {
                if (parentObject == null)
                    parentObject = GetInheritanceParent(child);
            }
            return parentObject;
        }

        /// <summary>
        /// Получить кто нас наследует
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public static DependencyObject GetInheritanceParent(DependencyObject child)
        {
            // Reads the non-public instance property InheritanceParent through reflection; the
            // result is null when that value is not a DependencyObject.
            var propinfo = child.GetType().GetProperty("InheritanceParent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            return propinfo.GetValue(child, null) as DependencyObject;
        }

        /// <summary>
        /// Мы видны или нет
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public static bool IsVisible(DependencyObject child)
        {
            // The element's own inline and section visibility rules are checked first, and a false
            // result ends the walk at once.
            var visible = ControlHelper.VisibilityConfig
                        .For(child)
                        .InlineRule()
                        .SectionVisibilityRule()
                        .Result();
            if (!visible)
                return visible;
            var parent = GetParent(child);
            // Returns true at the top of the tree, or once an ExTabControl has passed its own
            // check, so ancestors above a tab control are not consulted.
            if (parent == null || child is ExTabControl)
                return true;
            return IsVisible(parent);
        }

        /// <summary>
        /// Получить потомка по имени
        /// </summary>
        /// <param name="root"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static DependencyObject GetChildByName(DependencyObject root, string name)
        {
            if (root == null)
                return null;
            // Depth-first and pre-order over FrameworkElement children only. Each child is
            // compared before its subtree is searched, and the first match wins. root itself is
            // never compared, and a null root gives null.
            var typedChild = LogicalTreeHelper.GetChildren(root).OfType<FrameworkElement>();
            foreach (var child in typedChild)
            {
                if (CompareNames(child, name))
                    return child;
                var b = GetChildByName(child, name);
                if (b != null)
                    return b;
            }
            return null;
        }

        /// <summary>
        /// Получить ближайшим общим родителем
        /// </summary>
        /// <param name="root"></param>
        /// <param name="name"></param>
        /// <param name="pathList"></param>
        /// <returns></returns>
        public static DependencyObject GetGeneralParent(DependencyObject root, string name, List<DependencyObject> pathList = null)
        {
            // Climbs from root and returns the first ancestor that is itself named name or has
            // such a descendant outside root's own branch. Example: T holds X and Y, and Y
            // contains B. A call on X for "B" returns T, and pathList gains Y and then T. Returns
            // null at the top of the tree.
            var parent = LogicalTreeHelper.GetParent(root);
            if (parent == null)
                return null;
            if (ControlHelper.GetShortName(parent as FrameworkElement) == name)
            {
                if (pathList != null)
                    pathList.Add(parent);
                return parent;
            }
            if (GetChildrenByName(parent, name, root, pathList).Count == 0)
                return GetGeneralParent(parent, name, pathList);
            // GetChildrenByName has already added parent when it found a match, so the check keeps
            // it from being listed twice.
            if (pathList != null && !pathList.Contains(parent))
                pathList.Add(parent);
            return parent;
        }

        /// <summary>
        /// Получить элемент по его имени
        /// </summary>
        /// <param name="root"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static DependencyObject GetElementByName(DependencyObject root, string name)
        {
            // Searches outward: each ancestor, then the children of that ancestor and their
            // descendants, other than the branch it came from. It throws once the top of the tree
            // is reached without a match.
            var parent = LogicalTreeHelper.GetParent(root);
            if (parent == null)
                throw new Exception("Не найден элемент с именем " + name);

            if (CompareNames(parent as FrameworkElement, name))
                return parent;
            foreach (var item in LogicalTreeHelper.GetChildren(parent))
            {
                // The branch just searched is skipped. Each sibling is compared directly, then its
                // descendants through GetChildrenByName, and the first match in child order is
                // returned.
                if (item != root)
                {
                    if (CompareNames(item as FrameworkElement, name))
                        return item as DependencyObject;
                    var found = GetChildrenByName(item as DependencyObject, name);
                    if (found.Count > 0)
                        return found[0];
                }
            }
            // No match at this level: repeat one level up, with the current parent as the branch
            // to skip.
            return GetElementByName(parent, name);
        }

        /// <summary>
        /// Проверка имен
        /// </summary>
        /// <param name="element"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool CompareNames(FrameworkElement element, string name)
        {
            if (ControlHelper.GetShortName(element) == name)
                return true;
            return false;
        }

        /// <summary>
        /// Получить потомков по имени
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <param name="exclude"></param>
        /// <param name="pathList"></param>
        /// <returns></returns>
        internal static List<DependencyObject> GetChildrenByName(DependencyObject parent, string name, DependencyObject exclude = null, List<DependencyObject> pathList = null)
        {
            // Collects every match but does not search inside a matched element, so a same-named
            // element nested in a match is not returned. The exclude subtree is skipped entirely.
            List<DependencyObject> objList = new List<DependencyObject>();
            var logicalTree = LogicalTreeHelper.GetChildren(parent).OfType<FrameworkElement>();
            foreach (var child in logicalTree)
            {
                if (child != exclude)
                {
                    string shortName = null;
                    shortName = ControlHelper.GetShortName(child);
                    if (name == shortName)
                        objList.Add(child);
                    else
                    {
                        var temp = GetChildrenByName(child, name, exclude, pathList);
                        objList.AddRange(temp);
                    }
                }
            }
            // Each level with a match somewhere below adds itself, so pathList fills from the
            // innermost parent outward.
            if (objList.Count != 0 && pathList != null)
                pathList.Add(parent);
            return objList;
        }

        /// <summary>
        /// Получить потомков по имени объекта
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<DependencyObject> GetObjectChildrenByName(DependencyObject parent, string name)
        {
            List<DependencyObject> objList = new List<DependencyObject>();
            var logicalTree = LogicalTreeHelper.GetChildren(parent).OfType<FrameworkElement>().ToList();
            // Under an ExDynamicGrid, collapsed children and everything inside them are skipped;
            // other containers include hidden children.
            if (parent is ExDynamicGrid)
                logicalTree = logicalTree.Where(e => e.Visibility != Visibility.Collapsed).ToList();
            foreach (var child in logicalTree)
            {
                if (ControlHelper.GetShortName(child) == name)
                    objList.Add(child);
                else
                {
                    var temp = GetObjectChildrenByName(child, name);
                    objList.AddRange(temp);
                }
            }
            return objList;
        }

        /// <summary>
        /// Инициализировать калькулятор на форме
        /// </summary>
        /// <param name="form"></param>
        /// <param name="viewMode"></param>
        public static void InitFormFunction(DependencyObject form, bool viewMode)
        {
            // Only IEvaluate elements found by AllVisibleForFuncDescedanceIs that already carry a
            // Function are set up, and ViewMode is set before InitFunction runs.
            var evaluators = form.AllVisibleForFuncDescedanceIs<IEvaluate>().OfType<IEvaluate>().Where(a => a.Function != null).ToList();
            foreach (var evaluate in evaluators)
            {
                evaluate.Function.ViewMode = viewMode;
                evaluate.InitFunction();
            }
        }

        /// <summary>
        /// Отключить калькуляторы
        /// </summary>
        /// <param name="form"></param>
        public static void DisableFunction(DependencyObject form)
        {
            // RecalcFunctionIn skips disabled functions, because it only calls Evaluate on
            // functions whose IsEnabled is true.
            var evaluates = form.AllDescedanceIs<IEvaluate>().ToList().Where(e => e.Function != null);
            foreach (var evaluate in evaluates)
                evaluate.Function.IsEnabled = false;
        }

        /// <summary>
        /// Пересчитать калькуляторы
        /// </summary>
        /// <param name="formElement"></param>
        public static void RecalcFunctionIn(DependencyObject formElement)
        {
            var evaluates = formElement.AllDescedanceIs<IEvaluate>().ToList().Where(e => e.Function != null && e.Function.IsEnabled);
            foreach (var evaluate in evaluates)
                evaluate.Function.Evaluate();
        }

        /// <summary>
        /// Инициализировать хедеры таблиц динамических списков
        /// </summary>
        /// <param name="form"></param>
        public static void InitTemplates(DependencyObject form)
        {
            // LoadTemplates is called from the last section in the returned order back to the
            // first.
            var sections = form.AllDescedanceIs<ExSection>().ToList();
            for (int i = sections.Count - 1; i >= 0; i--)
                sections[i].LoadTemplates();
        }

        /// <summary>
        /// Извлечь значение из объекта
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object ExtractValue(object value)
        {
            if (value is IEvaluate)
                return (value as IEvaluate).Function.Value;
            return value;
        }

        /// <summary>
        /// Округлить значение
        /// </summary>
        /// <param name="value"></param>
        /// <param name="fractionCount"></param>
        /// <returns></returns>
        public static string RoundFunctionValue(object value, int fractionCount)
        {
            // A decimal is used directly, and anything else goes through
            // EvaluatorHelper.ObjectToDouble. A null result from that makes the method return
            // null.
            decimal? resF = (value is decimal)
                          ? new decimal?((decimal)value)
                          : (decimal?)EvaluatorHelper.ObjectToDouble(value);
            if (!resF.HasValue)
                return null;
            var res = resF.Value;
            // Midpoints round away from zero, so 2.345 with two places becomes 2.35.
            res = Math.Round(res, fractionCount, MidpointRounding.AwayFromZero);
           
            string result;
            // With fractionCount 0 the rounded number is written invariantly, with no separator.
            if (fractionCount > 0)
            {
                // Rounding does not add trailing zeros, so they are padded here. Example: 2.5 with
                // fractionCount 2 gives "2.5", which splits into "2" and "5" and is padded with
                // one zero to "2.50". A whole 3 gives "3.00" through the else branch.
                string res2 = XmlConvert.ToString(res);
                if (res2.Contains(FloatSeparator))
                {
                    var splits = res2.Split(FloatSeparator);
                    var part = splits.First();
                    var endpart = splits.Last();
                    var count = fractionCount - endpart.Length;
                    result = string.Format("{0}.{1}{2}", part, endpart, new string('0', count));
                }
                else
                    result = string.Format("{0}.{1}", res.ToString(), new string('0', fractionCount));
            }
            else
                result = XmlConvert.ToString(res);

            return result;
        }

        /// <summary>
        /// Округлить значение ссответствующая шаблону
        /// </summary>
        /// <param name="value"></param>
        /// <param name="count"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static object RoundFunctionValue(object value, int count, int[] pattern)
        {
            int fraction;
            // Rounds to count places first, then picks how many fraction digits to show from
            // pattern. A digit count found in pattern is kept as is. Otherwise the next larger
            // entry is used, or the largest entry if none is larger. Example: 1.2 with count 3
            // gives "1.200". Pattern {3} keeps it, {0, 4} gives "1.2000" and {0, 2} gives "1.20".
            var round = RoundFunctionValue(value, count);
            if (round == null)
                return null;
            var splits = round.Split('.');
            if (splits.Count() == 1)
                fraction = 0;
            else
                fraction = splits.Last().Length;
            if (pattern.Contains(fraction))
                return round;
            pattern = pattern.OrderBy(e => e).ToArray();
            int c = 0;
            if (pattern.Any(e => fraction < e))
            {
                var takedPattern = pattern.SkipWhile(e => e < fraction);
                if (takedPattern.Count() == 0)
                    return round;
                else
                    c = takedPattern.First();
            }
            else
                c = pattern.Max();
            // ToString("F" + c) follows the current culture, so GetValueFormat turns a comma
            // separator back into '.'.
            return GetValueFormat(XmlConvert.ToDecimal(round).ToString("F" + c));
        }
    }
}
