/*
 * Static helpers the form engine uses to lay out, clone, name and initialise WPF form elements.
 * Grid children are stacked by appending one auto-height row per element, and objects are cloned
 * by saving them to XAML and parsing the result back. Element names are cut at the first
 * underscore to give short names. Section occurrence limits come from xsd info through the shared
 * infoFabric, and IsDynamic reads those limits to decide whether a section repeats.
 * InitFormElements walks a form's descendants, pushes the view and create flags to each one, calls
 * Init on those that support it, and then starts form functions.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using LANBEREL.WpfFormEngine.ExecutionForms.Utilities;
using LANBEREL.WpfFormEngine.Fabrics;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.WpfFormEngine.Extensions;
using LANBEREL.Resources;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public static class ControlHelper
    {

        /// <summary>
        /// Each read builds a new DependencyObjectVisibility, so callers never share one instance.
        /// </summary>
        public static IInitVisibilityObject VisibilityConfig
        {
            get
            {
                return new DependencyObjectVisibility();
            }
        }

        /// <summary>
        /// Fabric resolving xsd info by xsdEqual.
        /// </summary>
        public static IXsdInfoFabric infoFabric = new XsdInfoFabric();

        /// <summary>
        /// Children that are not UIElements are ignored. The row index is read before the row is
        /// added, so the first child gets row 0, Tag 0 and SharedSizeGroup "Row0", and the next
        /// child gets "Row1".
        /// </summary>
        public static void AddRowToGrid(Grid conteiner, object child)
        {
            if (!(child is UIElement))
                return;
            var uix = child as UIElement;
            uix.SetValue(Grid.RowProperty, conteiner.RowDefinitions.Count);
            var rowDef2 = new RowDefinition();
            var count2 = conteiner.RowDefinitions.Count;
            rowDef2.Height = GridLength.Auto;
            rowDef2.Tag = count2;
            // Grids in one shared size scope that use the same group name give rows with the same
            // index a common height.
            rowDef2.SharedSizeGroup = string.Format("Row{0}", count2);
            conteiner.RowDefinitions.Add(rowDef2);
            conteiner.Children.Add(uix);
        }

        /// <summary>
        /// Copies through XamlWriter.Save and XamlReader.Parse, so the copy holds only what
        /// XamlWriter writes; handlers attached in code are not carried over. A
        /// non-DependencyObject argument gives null.
        /// </summary>
        public static DependencyObject CloneDependencyObject(object parent)
        {
            if (parent is DependencyObject)
            {
                return XamlReader.Parse(XamlWriter.Save(parent)) as DependencyObject;
            }
            return null;
        }

        public static DependencyObject CloneWithRenameElements(DependencyObject item, string parent, string position)
        {
            return XamlHelper.RenameElementsControls(item, parent, position);
        }
        public static DependencyObject CloneWithRenameElements(DependencyObject item, string concat = null)
        {
            return XamlHelper.RenameElementsControls(item, concat);
        }

        /// <summary>
        /// Return IGetXsdInfo.
        /// </summary>
        public static IGetXsdInfo IGetXsdInfo(string info)
        {
            return infoFabric.GetXsdInfo(info);
        }

        /// <summary>
        ///  Extended parameters with info form xsdEqual.
        /// </summary>
        public static void FillSectionInfo(ISectionInfo info)
        {
            // A missing MinOccurs becomes 1. A MaxOccurs that does not parse as an int, such as
            // the XSD value "unbounded" or null, becomes int.MaxValue. IsLoadedData is set last,
            // once both limits are filled.
            var xsdInfo = ControlHelper.IGetXsdInfo(info.xsdEqual);
            if (!xsdInfo.GetMinOccurs.HasValue)
            {
                info.MinOccurs = 1;
            }
            else
            {
                info.MinOccurs = xsdInfo.GetMinOccurs.Value;
            }


            int numOccurs = 0;
            if (int.TryParse(xsdInfo.GetMaxOccurs, out numOccurs))
            {
                info.MaxOccurs = numOccurs;
            }
            else
            {
                info.MaxOccurs = int.MaxValue;
            }

            info.IsLoadedData = true;
        }

        /// <summary>
        ///  Return root parent of the element.
        /// </summary>
        public static DependencyObject FindRootParent(FrameworkElement element)
        {
            // Follows the logical Parent chain while the parent is a FrameworkElement. It returns
            // the last FrameworkElement reached, never a non-FrameworkElement parent.
            DependencyObject source = null;
            if (element.Parent is FrameworkElement)
            {
                source = FindRootParent(element.Parent as FrameworkElement);
            }
            else
            {
                source = element;
            }
            return source;
        }

        /// <summary>
        ///  Get Tag from item, for sorting ui controls.
        /// </summary>
        public static object GetTagFromObject(object item)
        {
            // Non-controls and controls with a null Tag both give an empty string, so sort keys
            // are never null.
            object tag = null;

            if (item is Control)
            {
                tag = (item as Control).Tag;
            }
            if (tag == null)
            {
                tag = String.Empty;
            }

            return tag;
        }

        /// <summary>
        /// A null or zero position leaves the element unchanged. HeaderedContentControl is tested
        /// before ContentControl because it derives from it, so the header gets the suffix rather
        /// than the content. Header "Address" with position 2 becomes "Address (2)", and a null
        /// header becomes " (2)".
        /// </summary>
        public static void ChangeHeaderWithPosition(DependencyObject dOb, int? position)
        {
            if (position == null || position == 0) return;
            if (dOb is HeaderedContentControl)
            {
                (dOb as HeaderedContentControl).Header = AddPositionToHeader(Convert.ToString((dOb as HeaderedContentControl).Header), position);
            }
            else

                if (dOb is HeaderedItemsControl)
                {
                    (dOb as HeaderedItemsControl).Header = AddPositionToHeader(Convert.ToString((dOb as HeaderedItemsControl).Header), position);
                }
                else

                    if (dOb is ContentControl)
                    {
                        (dOb as ContentControl).Content = AddPositionToHeader(Convert.ToString((dOb as ContentControl).Content), position);
                    }
        }

        private static string AddPositionToHeader(string header, int? position)
        {
            return header + " (" + position.ToString() + ")";
        }

        /// <summary>
        /// Parses the element's Name into a FormName, clears its Position, and returns the name
        /// that FormName generates without it.
        /// </summary>
        public static string GetGroupName(FrameworkElement item)
        {
            var name = item.Name;

            var bar = new Services.Rename.FormName();

            bar.Fill(name);
            bar.Position = null;

            return bar.GenerateName;
        }

        /// <summary>
        /// Get Name of Element that setted by developer.
        /// </summary>
        public static string GetStringName(FrameworkElement element)
        {
            // ReadLocalValue sees only a locally set Name. An unset value is
            // DependencyProperty.UnsetValue, which is not a string, so it returns null, as an
            // empty name does.
            var result = element.ReadLocalValue(FrameworkElement.NameProperty);
            if (result == null || !(result is string))
                return null;

            var res = result.ToString();
            if (res == string.Empty)
                return null;

            return res;
        }

        /// <summary>
        /// Get Short Name of Element that setted by developer.
        /// Getting the prefix before the symbol "_"
        /// </summary>
        public static string GetShortName(this FrameworkElement element)
        {
            var longName = GetStringName(element);
            if (longName == null) return null;         
            // ExTabControl names are kept whole. All other names are cut by GetOnlyName, so
            // "Address_1" becomes "Address".
            if (element is ExTabControl) return longName;

            return GetOnlyName(longName);
        }

        /// <summary>
        /// If Name contains symbol '_', return all that before the first '_'
        /// </summary>
        public static string GetOnlyName(this string fullName)
        {
            // Cuts at the first underscore, so "a_b_c" gives "a" and "_x" gives an empty string. A
            // null argument throws.
            var result = fullName;
            if (fullName.Contains('_'))
            {
                result = result.Substring(0, result.IndexOf('_'));
            }
            return result;
        }

        /// <summary>
        /// Check if dynamicSection
        /// </summary>
        public static bool IsDynamic(ISectionInfo info)
        {
            // A section is never dynamic when its Mode is None, or when its Tag is null and its
            // Mode is not Manual. Otherwise, min 0 and max 1 gives true, min 2 and max 2 gives
            // true, and min 1 and max 1 gives false.
            bool res = false;
            if (info.Mode == SectionMode.None || ((info.Tag == null) && (info.Mode != SectionMode.Manual)))
                return false;
            if (info.MaxOccurs > info.MinOccurs)
                return true;
            if (info.MaxOccurs == info.MinOccurs && info.MinOccurs > 1)
                return true;

            return res;
        }

        public static void InitFormElements(DependencyObject form, bool viewMode, bool createMode)
        {
            // The Where lambda is used for its side effect and always passes. Because ToList runs
            // the whole query before ForEach, every IFormViewMode descendant receives the flags
            // before any Init is called.
            ExtensionManager
                .AllInitFormDescedanceIs<IFormViewMode>(form)
                .Where(e =>
                {
                    e.ViewMode = viewMode;
                    e.CreateMode = createMode;
                    return true;
                })
                .OfType<IInitElementеForm>()
                .ToList()
                .ForEach(e =>
                {
                    e.Init();
                });

            // Form functions start only after every element has been initialised.
            FormFunctionHelper.InitFormFunction(form, viewMode);
        }

        /// <summary>
        /// Only View mode does anything here: it collapses every descendant whose
        /// IsVisibleModeProperty equals true. All other modes leave the form untouched.
        /// </summary>
        internal static void InitFormElements(DependencyObject form, LANBEREL.FormInfrastructure.ViewMode ViewMode)
        {
            switch (ViewMode)
            {
                case LANBEREL.FormInfrastructure.ViewMode.View:
                {
                    ExtensionManager
                        .AllInitFormDescedanceIs<DependencyObject>(form)
                        .Where(e => Object.Equals(e.GetValue(VisibilityManager.IsVisibleModeProperty), true))
                        .ToList()
                        .ForEach(e =>
                        {
                            e.SetValue(FrameworkElement.VisibilityProperty, Visibility.Collapsed);
                        });
                    break;
                }
                default:
                    break;
            }
        }

    }
}
