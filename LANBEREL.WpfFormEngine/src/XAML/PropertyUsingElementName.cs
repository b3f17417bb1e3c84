/*
 * Tracks one XAML attribute that refers to another element by name, either as a binding's
 * ElementName or as a bare name value, and rewrites it when that element is renamed. The static
 * constructor runs once. It scans the loaded assemblies for public concrete types that own, or
 * derive from the owner of, one of three name-holding dependency properties. For each such
 * assembly it then records namespace mappings: one entry per CLR namespace of those types, plus
 * the assembly's own XmlnsDefinition attributes. Find uses that table to decide whether a class
 * and property written under a given xmlns is one of those name properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;
using System.Windows.Interactivity;
using System.Text.RegularExpressions;
using System.Windows.Markup;
using System.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.XAML
{
    internal class PropertyUsingElementName
    {
        private static readonly IEnumerable<DependencyProperty> NameSupportDPs;
        private static readonly IEnumerable<Type> OwnerDPTypes;
        private static readonly Dictionary<Assembly, IEnumerable<XmlnsDefinitionAttribute>> XmlnsDefinitionResolves;
        private static readonly Regex XmlnsDefenitionRegex;
        
        private XAttribute _property;
        private bool _isBinding;

        static PropertyUsingElementName()
        {
            // Matches "clr-namespace:Foo.Bar;assembly=Foo" as ClrNamespace "Foo.Bar" and
            // AssemblyName "Foo"; the assembly part is optional, and parts with characters outside
            // \w do not match.
            XmlnsDefenitionRegex = new Regex(@"^clr\-namespace\:(?<ClrNamespace>\w+(?:\.\w+)*)(?:\;assembly\=(?<AssemblyName>\w+(?:\.\w+)*))?$",
                RegexOptions.Compiled | RegexOptions.Singleline);
            
            NameSupportDPs = new DependencyProperty[] 
            {
                TargetedTriggerAction.TargetNameProperty, 
                EventTriggerBase.SourceNameProperty,
                ValueSetter.TargetNameProperty
            };

            // Subclasses are included so derived triggers and actions count too; ToList makes the
            // assembly scan happen only here.
            OwnerDPTypes = AppDomain.CurrentDomain.GetAssemblies().
                SelectMany(asm => asm.GetLoadableTypes().Where(t => !t.IsInterface && !t.IsAbstract && t.IsPublic)).
                Where(t => NameSupportDPs.Any(dp => t == dp.OwnerType || t.IsSubclassOf(dp.OwnerType))).ToList();

            XmlnsDefinitionResolves = new Dictionary<Assembly, IEnumerable<XmlnsDefinitionAttribute>>();
            foreach (var assemblyInfo in OwnerDPTypes.GroupBy(t => t.Assembly).Select(g => new { Assembly = g.Key, Types = g.AsEnumerable() }))
            {
                    List<XmlnsDefinitionAttribute> originalAttrs = assemblyInfo.Assembly.GetCustomAttributes(typeof(XmlnsDefinitionAttribute), false).Cast<XmlnsDefinitionAttribute>().ToList();

                    // The added entries have an empty XmlNamespace and exist only so a
                    // clr-namespace reference can be resolved by its ClrNamespace.
                    XmlnsDefinitionResolves[assemblyInfo.Assembly] = assemblyInfo.Types.Select(x => x.Namespace).Distinct().Select(x => new XmlnsDefinitionAttribute(string.Empty, x) { AssemblyName = assemblyInfo.Assembly.GetName().Name }).Concat(originalAttrs).ToList();
            }
        }

        public PropertyUsingElementName(XAttribute property, string elementName,bool isBinding)
        {
            _property = property;
            _isBinding = isBinding;
            this.ElementName = elementName;
        }

        /// <summary>
        /// Set at construction and not updated by ChangeElementName.
        /// </summary>
        public string ElementName
        {
            get;
            private set;
        }

        public string Value
        {
            get { return _property.Value; }
        }

        public void ChangeElementName(string newName)
        {
            if (_isBinding)
            {
                // With ElementName "box1" and newName "box2", "{Binding Text, ElementName=box1}"
                // becomes "{Binding Text, ElementName=box2}".
                _property.Value = _property.Value.Replace("ElementName=" + this.ElementName, "ElementName=" + newName);
            }
            else
            {
                // A non-binding attribute holds only the name, so its whole value is replaced.
                _property.Value = newName;
            }
        }

        public static bool Find(string className, string propertyName, string xmlnsDefinition)
        {
            // Types are compared by simple name, so the xmlns checks below decide which same-named
            // type was meant.
            var dpType = OwnerDPTypes.FirstOrDefault(t => t.Name == className && NameSupportDPs.Any(dp => dp.Name == propertyName && (t == dp.OwnerType || t.IsSubclassOf(dp.OwnerType))));
            if (dpType == null)
            {
                return false;
            }

            Assembly asmType = null;
            var match = XmlnsDefenitionRegex.Match(xmlnsDefinition);
            if (match.Success)
            {
                string clrNamespace = match.Groups["ClrNamespace"].Value;
                string assemblyName = null;
                if (match.Groups["AssemblyName"].Success)
                {
                    assemblyName = match.Groups["AssemblyName"].Value;
                }

                if (assemblyName != null)
                {
                    // With an explicit assembly, only the assembly name is compared and the CLR
                    // namespace is not checked.
                    asmType = XmlnsDefinitionResolves.FirstOrDefault(a => a.Key.GetName().Name == assemblyName).Key;
                }
                else
                {
                    // Without an assembly, the first assembly that has a type in that CLR
                    // namespace is taken.
                    asmType = XmlnsDefinitionResolves.FirstOrDefault(a => a.Value.Any(x => x.ClrNamespace == clrNamespace)).Key;
                }
            }
            else
            {
                // A non-clr xmlns, such as a URI, is matched against the XmlNamespace of the
                // assemblies' declared attributes.
                asmType = XmlnsDefinitionResolves.FirstOrDefault(a => a.Value.Any(x => x.XmlNamespace == xmlnsDefinition)).Key;
            }

            if (asmType == null)
            {
                return false;
            }

            // True only when the xmlns resolves to the assembly that defines the matched type.
            return dpType.Assembly == asmType;
        }
    }
}
