/*
 * Converts WPF objects to and from XAML text, streams and LINQ to XML trees, and rewrites the Name
 * and x:Name attributes inside XAML so that copies of form fragments get unique names. The public
 * RenameElementsControls(DependencyObject, parent, position) overload and ReplaceContentControls
 * start the renaming. The work then passes through RenameSection, BeforeLoad, AfterLoaded,
 * RenameIncludedElements, RenameElement and RenameDynamicGrid, and each of these builds a new name
 * with FormName from the old value, a parent and a position. Every rename is recorded as a
 * RenameInfo in a dictionary keyed by a namescope ID, which is the XPath of a namescope root. A
 * second dictionary with the same keys collects the attributes that refer to element names.
 * ReplaceContentControls matches the two dictionaries to rewrite those references.
 * GetStreamFromObject clears ViewModelHost content templates for the duration of XamlWriter.Save
 * and puts them back afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Fabrics;
using LANBEREL.WpfFormEngine.Services.Rename;
using FormName = LANBEREL.WpfFormEngine.Services.Rename.FormName;

namespace LANBEREL.WpfFormEngine.XAML
{
	/// <summary>
	/// The only static state is the compiled binding regex, so every method works only on its
	/// arguments and on the dictionaries passed between the renaming helpers.
	/// </summary>
	public static class XamlHelper
	{
		/// <summary>
		/// Serializes the object as it stands; unlike GetStreamFromObject, ViewModelHost templates
		/// are not stripped first.
		/// </summary>
		public static string GetStringFromObject(object item)
		{
			return XamlWriter.Save(item);
		}

		//Стрим теряет свойство позиции, нужно записать 0
		public static Stream GetStreamFromObject(object item)
		{
			// The caller owns the returned temporary stream and must dispose it, as
			// GetDependencyFromObject does with its using block.
			Stream result = StreamLocator.GetTempStream();

			// Maps each ViewModelHost whose ContentTemplate was cleared to its original template,
			// so the live objects can be restored once serialization is done.
			Dictionary<ViewModelHost, DataTemplate> storedElements = new Dictionary<ViewModelHost, DataTemplate>();

			// An item that is not a DependencyObject arrives as null, and the walk returns at once
			// without clearing anything.
			DependencyObjectClean(item as DependencyObject, storedElements);

			// Saving runs while the templates are null, so the XAML written to the stream has no
			// ContentTemplate for those hosts.
			XamlWriter.Save(item, result);
			// Restoration runs only after Save returns; if Save throws, this loop is not reached
			// and the hosts keep null templates.
			foreach (var kvp in storedElements)
			{
				kvp.Key.ContentTemplate = kvp.Value;
			}

			result.Position = 0;
			return result;
		}

		/// <summary>
		/// Recursive depth-first walk over the logical tree only, so children that exist only in
		/// the visual tree are not visited.
		/// </summary>
		private static void DependencyObjectClean(DependencyObject obj, Dictionary<ViewModelHost, DataTemplate> storedElements)
		{
			if (obj == null) return;

			var deletingElem = obj as ViewModelHost;
			if (deletingElem != null)
			{
				// The template is stored before it is cleared; in the reverse order the dictionary
				// would hold null and the host could not be restored.
				storedElements[deletingElem] = deletingElem.ContentTemplate;
				deletingElem.ContentTemplate = null;
			}

			// Logical children can be plain objects such as strings, and the cast below filters
			// these out of the recursion.
			foreach (var child in LogicalTreeHelper.GetChildren(obj))
			{
				var childDO = child as DependencyObject;
				if (childDO != null)
				{
					DependencyObjectClean(childDO, storedElements);
				}
			}
		}



		public static XElement GetElementFromString(string str)
		{
			return XElement.Load(GetReaderFromString(str));
		}

		public static XDocument GetDocFromString(string str)
		{
			return XDocument.Load(GetReaderFromString(str));
		}

		public static XmlReader GetReaderFromString(string str)
		{
			return XmlReader.Create(new StringReader(str));
		}
		
		/// <summary>
		/// Deep copy by round trip: the object is serialized with its ViewModelHost templates
		/// stripped, then parsed into a new object tree, so the result is a separate instance from
		/// the input.
		/// </summary>
		public static DependencyObject GetDependencyFromObject(object value)
		{
			DependencyObject dependency = default(DependencyObject);
			using (Stream stream = XamlHelper.GetStreamFromObject(value))
			{
				dependency = (DependencyObject)XamlReader.Load(stream);				
			}
			return dependency;
		}

		public static DependencyObject GetDependencyFromString(string value)
		{						
			// The cast throws InvalidCastException when the parsed root is not a DependencyObject.
			return (DependencyObject)XamlReader.Load(XmlReader.Create(new StringReader(value)));
		}
		
		/// <summary>
		/// Simple suffix renaming: every Name and x:Name in a copy of the element gets concat
		/// appended, so Name="Field" with concat "_2" becomes "Field_2". A null concat leaves the
		/// values unchanged, because appending null to a string adds nothing.
		/// </summary>
		private static XElement RenameElementsControls(XElement element, string concat = null)
		{
			// The element is deep-copied, so the caller's tree is not modified.
			XElement result = new XElement(element);

			// ToList materializes the matches before any value is changed; an element that carries
			// both attributes gets the suffix on each.
			foreach (var child in result.DescendantsAndSelf().Where(e => e.Attribute(XamlNamespace.XAML_ATR_NAME) != null).ToList())
			{
                child.Attribute(XamlNamespace.XAML_ATR_NAME).Value += concat;
			}
			//Другие x:name, для которых не выполнилось первое условие
            XName atrXName = XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_ATR_NAME;
            foreach (var child in result.DescendantsAndSelf().Where(e => e.Attribute(atrXName) != null).ToList())
            {
                child.Attribute(atrXName).Value += concat;
            }

			return result;
		}

        /// <summary>
        /// Renames one fragment for a given parent and position. Sections, tabs and selecting
        /// sections are handed to RenameSection, which also renames their nested content. For any
        /// other element, each named element in the descendants-or-self of the copy is renamed, and
        /// each attribute that refers to an element name is collected under namescopeID.
        /// </summary>
        private static XElement RenameElementsControls(XElement element, string parent, string position, Dictionary<string, List<RenameInfo>> chachedChangedNames, Dictionary<string, List<PropertyUsingElementName>> requireChangesProperties, string namescopeID)
		{
			// Resource cleaning runs on the original element before it is copied, so the caller's
			// element also loses its unused resources.
			CleanResource(element);

			XElement result = new XElement(element);
			if (element.Name == XamlNamespace.XAML_EX_SECTION || element.Name == XamlNamespace.XAML_EX_TAB || element.Name == XamlNamespace.XAML_SELECTINGEXSECTION || element.Name == XamlNamespace.XAML_SELECTINGWORKERSECTION)
			{
				RenameSection(result, parent, position, chachedChangedNames, requireChangesProperties, namescopeID);
				return result;
			}
            foreach (var child in result.DescendantsAndSelf())
			{
				// Only the first name attribute in attribute order is renamed, whether it is Name
				// or x:Name.
				XAttribute lastXAttribute = child.Attributes().FirstOrDefault(IsXamlNameAttribute);
				if (lastXAttribute != null)
				{
					FormName formName = new FormName();
					formName.Fill(lastXAttribute.Value);
					formName.Parent = parent;
					formName.Position = position;                  

                    if (!chachedChangedNames.ContainsKey(namescopeID))
                    {
                        chachedChangedNames[namescopeID] = new List<RenameInfo>();
                    }
                    // The old-to-new pair is recorded before the attribute is overwritten, because
                    // the old value is what later reference lookups match against.
                    chachedChangedNames[namescopeID].Add(new RenameInfo(lastXAttribute.Value, formName.GenerateName));
					lastXAttribute.Value = formName.GenerateName;
				}

                // References are collected from the copy, so a later ChangeElementName edits
                // attributes in the returned tree and not in the input.
                foreach (PropertyUsingElementName property in GetPropertiesUsingName(child))
                {
                    if (!requireChangesProperties.ContainsKey(namescopeID))
                    {
                        requireChangesProperties[namescopeID] = new List<PropertyUsingElementName>();
                    }
                    requireChangesProperties[namescopeID].Add(property);
                }
			}

			return result;
		}

		/// <summary>
		/// Prunes the resources property element of a control, which is the child named after the
		/// control plus XAML_RES_INDICATOR. Style and Trigger entries are kept in every case. When
		/// no content control is present, every other entry is removed. Otherwise only the entries
		/// that some content control links to are kept.
		/// </summary>
		private static void CleanResource(XElement elemnt)
		{
			// Adding a string to the XName concatenates its expanded form, so the resources child
			// is looked up in the control's own namespace.
			XElement controlResource = elemnt.Element(elemnt.Name + XamlNamespace.XAML_RES_INDICATOR);
			if (controlResource == null) return;
			XName atrKeyName = XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_NAME_KEY;
			List<XAttribute> keyNameAttrs = controlResource.Elements().
				Where(e => e.Attribute(atrKeyName) != null).
				Select(a => a.Attribute(atrKeyName)).ToList();
			// A resources block without any x:Key entry is left untouched.
			if (keyNameAttrs.Count == 0) return;

			List<XElement> contentControls = XamlParsing.GetContentControls(elemnt);
			if (contentControls.Count == 0)
			{
				foreach (XElement resourceItem in controlResource.Elements().ToList())
				{
					if (resourceItem.Name == XamlNamespace.XAML_STYLE || resourceItem.Name == XamlNamespace.XAML_TRIGGER) continue;
					resourceItem.Remove();
				} 
				return;
			}

			List<XElement> resourcesUsed = new List<XElement>();
			foreach (XElement contentControl in contentControls)
			{
				XElement foundedResource = XamlParsing.GetResourceByContentLink(contentControl);
				resourcesUsed.Add(foundedResource);
			}
			// ToList takes a snapshot of the entries, so removing entries during the loop does not
			// disturb the enumeration.
			foreach (XElement resourceItem in controlResource.Elements().ToList())
			{
				if (!resourcesUsed.Contains(resourceItem) && resourceItem.Name != XamlNamespace.XAML_STYLE && resourceItem.Name != XamlNamespace.XAML_TRIGGER) resourceItem.Remove();
			}
		}

		/// <summary>
		/// Extension for an element that sits directly inside a resources property element: it
		/// cleans the resources of the owning control, which is the grandparent. The suffix is
		/// matched with EndsWith on the local name, not by exact XName.
		/// </summary>
		public static void CleanThisResource(this XElement element)
		{
			if (element.Parent != null && element.Parent.Name.LocalName.EndsWith(XamlNamespace.XAML_RES_INDICATOR))
			{
				XElement resource = element.Parent;
				if (resource.Parent != null)
				{
					CleanResource(resource.Parent);
				}
			}
		}

		/// <summary>
		/// Renames a section-like element and then its contents. A tab's descendants are renamed
		/// with the tab's new name as parent and no position. For a section, the XAML_ISLOADEDDATA
		/// attribute selects the path: when it is absent, BeforeLoad expands the templates; when it
		/// is present, references are collected from every descendant and AfterLoaded renames the
		/// named descendants level by level.
		/// </summary>
		private static void RenameSection(XElement element, string parent, string position, Dictionary<string, List<RenameInfo>> chachedChangedNames, Dictionary<string, List<PropertyUsingElementName>> requireChangesProperties, string namescopeID)
		{
			foreach (PropertyUsingElementName property in GetPropertiesUsingName(element))
			{
				if (!requireChangesProperties.ContainsKey(namescopeID))
				{
					requireChangesProperties[namescopeID] = new List<PropertyUsingElementName>();
				}
				requireChangesProperties[namescopeID].Add(property);
			}
			XAttribute lastXAttribute = element.Attributes().FirstOrDefault(IsXamlNameAttribute);
			// A section without a name still contributes its references, but neither it nor its
			// nested content is renamed.
			if (lastXAttribute == null) return;

			FormName formName = new FormName();
			formName.Fill(lastXAttribute.Value);
			formName.Parent = parent;
			formName.Position = position;

			if (!chachedChangedNames.ContainsKey(namescopeID))
			{
				chachedChangedNames[namescopeID] = new List<RenameInfo>();
			}
			chachedChangedNames[namescopeID].Add(new RenameInfo(lastXAttribute.Value, formName.GenerateName));
			lastXAttribute.Value = formName.GenerateName; //convert to unique name
			if (element.Name == XamlNamespace.XAML_EX_TAB)
			{
				RenameIncludedElements(element, formName.GenerateName, null, chachedChangedNames, requireChangesProperties, namescopeID);
			}	
			if (element.Name == XamlNamespace.XAML_EX_SECTION || element.Name == XamlNamespace.XAML_SELECTINGEXSECTION || element.Name == XamlNamespace.XAML_NAME_SELECTINGWORKERSECTION)
			{
				if (element.Attribute(XamlNamespace.XAML_ISLOADEDDATA) == null)
				{
					BeforeLoad(element, formName.GenerateName, chachedChangedNames, requireChangesProperties, namescopeID );
				}
				else
				{
					foreach (XElement descendant in element.Descendants())
					{
						foreach (PropertyUsingElementName property in GetPropertiesUsingName(descendant))
						{
							if (!requireChangesProperties.ContainsKey(namescopeID))
							{
								requireChangesProperties[namescopeID] = new List<PropertyUsingElementName>();
							}
							requireChangesProperties[namescopeID].Add(property);
						}
					}
					AfterLoaded(element, formName, chachedChangedNames, requireChangesProperties, namescopeID);
				}
			}
		}

		/// <summary>
		/// Renames a dynamic grid's row template and cells. The namescope switches to the XPath of
		/// the row template, so names inside the template and the cells form their own scope. Cells
		/// get the positions "1", "2" and so on, in document order.
		/// </summary>
		private static void RenameDynamicGrid(XElement element, string parent, string position, Dictionary<string, List<RenameInfo>> chachedChangedNames, Dictionary<string, List<PropertyUsingElementName>> requireChangesProperties, string namescopeID)
		{
			// RenameElement has already overwritten this attribute before it calls here, so the
			// parent passed on below is the grid's new name.
			string lastXAttribute = element.Attributes().FirstOrDefault(IsXamlNameAttribute).With(a => a.Value);

			// The row template is the grid child whose local name is the grid's local name plus
			// the ROWTEMPLATE suffix, in the extension namespace.
			XElement rowTemplateElement = element.Element(XName.Get(XamlNamespace.XAML_EX_DYNAMICGRID.LocalName + XamlNamespace.XAML_EX_DYNAMICGRID_ROWTEMPLATE, XamlNamespace.XAML_EX_NAMESPACE.ToString()));

            namescopeID = GetXPath(rowTemplateElement);
			RenameIncludedElements(rowTemplateElement, lastXAttribute, null, chachedChangedNames, requireChangesProperties, namescopeID);
			// Pre-increment makes the first cell position "1"; the template's contents get a null
			// position instead.
			int i = 0;
			foreach (XElement cell in element.Elements().Where(e => e != rowTemplateElement))
			{
                RenameIncludedElements(cell, lastXAttribute, (++i).ToString(), chachedChangedNames, requireChangesProperties, namescopeID);
			}
		}

		/// <summary>
		/// Renames the named descendants of an already loaded section whose nearest named ancestor
		/// is this element, so each level is handled once. Each child gets the parent's generated
		/// name as Parent. The method then recurses with the child's FormName into nested sections,
		/// tabs, grids and selecting sections, so grandchildren are parented to the child's new
		/// name.
		/// </summary>
		private static void AfterLoaded(XElement element, FormName fn, Dictionary<string, List<RenameInfo>> chachedChangedNames, Dictionary<string, List<PropertyUsingElementName>> requireChangesProperties, string namescopeID)
		{
			foreach (XElement child in element.Descendants().Where(e => GetNameAttribute(e) != null && e.Ancestors().
																	FirstOrDefault(a => GetNameAttribute(a) != null) == element).ToList())
			{
				FormName fnChild = new FormName();

				XAttribute xNameAtr = GetNameAttribute(child);

				fnChild.Fill(xNameAtr.Value);
				fnChild.Parent = fn.GenerateName;
                // Position rules: inside a template-elements container the position is "res" when
                // a row template is also an ancestor, and null otherwise. Outside both, the
                // position is "temp" under a tab control or section tab control, and otherwise it
                // keeps whatever Fill set. Under a row template alone, the position from Fill is
                // kept, falling back to "0".
                if (child.Ancestors().Any(e => e.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS)))
                {
                    if (child.Ancestors().Any(e => e.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_DYNAMICGRID_ROWTEMPLATE)))
                    {
                        fnChild.Position = "res";
                    }
                    else
                    {
                        fnChild.Position = null;
                    }
                }
                else if (!child.Ancestors().Any(e => e.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_DYNAMICGRID_ROWTEMPLATE)))
                {
                    if (child.Ancestors().Any(e => e.Name == XamlNamespace.XAML_EX_TABCONTROL || e.Name == XamlNamespace.XAML_SECTIONTABCONTROL))
                    {
                        fnChild.Position = "temp";
                    }
                }
                else
                {
                    fnChild.Position = fnChild.Position ?? ((child.Ancestors().Any(e => e.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_DYNAMICGRID_ROWTEMPLATE))) ? 0.ToString() : 1.ToString());
                }
				if (!chachedChangedNames.ContainsKey(namescopeID))
				{
					chachedChangedNames[namescopeID] = new List<RenameInfo>();
				}
				chachedChangedNames[namescopeID].Add(new RenameInfo(xNameAtr.Value, fnChild.GenerateName));
				xNameAtr.Value = fnChild.GenerateName;

				// This recursion runs for named children that are themselves sections, tabs,
				// grids or worker sections.
				if (child.Name == XamlNamespace.XAML_EX_SECTION || child.Name == XamlNamespace.XAML_EX_TAB || 
                    child.Name == XamlNamespace.XAML_EX_DYNAMICGRID || child.Name == XamlNamespace.XAML_SELECTINGEXSECTION ||
                    child.Name == XamlNamespace.XAML_SELECTINGWORKERSECTION)
				{
					AfterLoaded(child, fnChild, chachedChangedNames, requireChangesProperties, namescopeID);
				}
			}
		}
		
		/// <summary>
		/// Chooses which descendants to rename. For an element that is a direct child of a dynamic
		/// grid, these are the descendants whose nearest grid ancestor is that same grid. For any
		/// other element, they are the descendants with no grid ancestor at all. Either way, the
		/// contents of nested grids are skipped here and reached later through RenameElement and
		/// RenameDynamicGrid.
		/// </summary>
		private static void RenameIncludedElements(XElement element, string parent, string position, Dictionary<string, List<RenameInfo>> chachedChangedNames, Dictionary<string, List<PropertyUsingElementName>> requireChangesProperties, string namescopeID)
		{
			//первое - заменить x:name если его нет на newname_position, вложенные - parent = x:name
			//Меняется и $content, но для boundTabViewModel это не требуется, мы и так знаем insert key и разворотов в таком
			//варианте не происходит
			IEnumerable<XElement> children = Enumerable.Empty<XElement>();
			if (element.Parent != null && element.Parent.Name == XamlNamespace.XAML_EX_DYNAMICGRID)
			{
				children = element.Descendants().Where(e => e.Ancestors().FirstOrDefault(a => a.Name == XamlNamespace.XAML_EX_DYNAMICGRID) == element.Parent); ;
			}
			else
			{
                children = element.Descendants().Where(e => e.Ancestors().FirstOrDefault(a => a.Name == XamlNamespace.XAML_EX_DYNAMICGRID) == null);
			}   
			foreach (XElement child in children)
			{
				RenameElement(child, parent, position, chachedChangedNames, requireChangesProperties, namescopeID);
			}
		}

		/// <summary>
		/// Collects references, renames the element if it is named, and for a dynamic grid descends
		/// into its template and cells with the same parent and position this call received.
		/// </summary>
		private static void RenameElement(XElement element, string parent, string position, Dictionary<string, List<RenameInfo>> chachedChangedNames, Dictionary<string, List<PropertyUsingElementName>> requireChangesProperties, string namescopeID)
		{
			foreach (PropertyUsingElementName property in GetPropertiesUsingName(element))
			{
				if (!requireChangesProperties.ContainsKey(namescopeID))
				{
					requireChangesProperties[namescopeID] = new List<PropertyUsingElementName>();
				}
				requireChangesProperties[namescopeID].Add(property);
			}
			XAttribute lastXAttribute = element.Attributes().FirstOrDefault(IsXamlNameAttribute);
			if (lastXAttribute == null) return;

			FormName formName = new FormName();
			formName.Fill(lastXAttribute.Value);
			formName.Parent = parent;
			formName.Position = position;

			if (!chachedChangedNames.ContainsKey(namescopeID))
			{
				chachedChangedNames[namescopeID] = new List<RenameInfo>();
			}
			chachedChangedNames[namescopeID].Add(new RenameInfo(lastXAttribute.Value, formName.GenerateName));
			lastXAttribute.Value = formName.GenerateName; //convert to unique name
			if (element.Name == XamlNamespace.XAML_EX_DYNAMICGRID)
			{
				RenameDynamicGrid(element, parent, position, chachedChangedNames, requireChangesProperties, namescopeID);
			}		
		}

		/// <summary>
		/// Public entry point: the item is serialized directly with XamlWriter, so ViewModelHost
		/// templates are kept. Fresh dictionaries are created, and the namescope is the XPath of
		/// the root, which is just its qualified name. The renamed tree is then parsed back into a
		/// new object.
		/// </summary>
		public static DependencyObject RenameElementsControls(DependencyObject item, string parent, string position)
		{
			XElement element = GetElementFromString(XamlWriter.Save(item));
            Dictionary<string, List<RenameInfo>> chachedChangedNames = new Dictionary<string, List<RenameInfo>>();
            Dictionary<string, List<PropertyUsingElementName>> requireChangesProperties = new Dictionary<string, List<PropertyUsingElementName>>();

            string namescopeID = GetXPath(element);
			return GetDependencyFromString(RenameElementsControls(element, parent, position, chachedChangedNames, requireChangesProperties, namescopeID).ToString(SaveOptions.DisableFormatting));
		}
		
		/// <summary>
		/// Public entry point for suffix renaming: serialize, append concat to every name, then
		/// parse the result back into a new object.
		/// </summary>
		public static DependencyObject RenameElementsControls(DependencyObject item, string concat = null)
		{
			return GetDependencyFromString(RenameElementsControls(GetElementFromString(XamlWriter.Save(item)), concat).ToString(SaveOptions.DisableFormatting));
		}

		/// <summary>
		/// Expands a section that has not been loaded. It finds or creates a child container whose
		/// name ends with XAML_EX_DYNAMIC_TEMPLATEELEMENTS and, if the container already exists,
		/// renames its items with parentName and no position. Each child section or tab is then
		/// renamed in place, and repeatable non-static children also add a template copy to the
		/// container. At the end, a new, non-empty container is attached to the section.
		/// </summary>
		private static void BeforeLoad(XElement xaml, string parentName, Dictionary<string, List<RenameInfo>> chachedChangedNames, Dictionary<string, List<PropertyUsingElementName>> requireChangesProperties, string namescopeID)
		{
			//Отрендеренные элементы нужно добавить перед TabControl-ом
			XElement commonTemplateElements = null;

			if (xaml.Name == XamlNamespace.XAML_EX_SECTION || xaml.Name == XamlNamespace.XAML_EX_TABCONTROL || xaml.Name == XamlNamespace.XAML_SECTIONTABCONTROL || 
                xaml.Name == XamlNamespace.XAML_SELECTINGEXSECTION || xaml.Name == XamlNamespace.XAML_NAME_SELECTINGWORKERSECTION)
			{
				commonTemplateElements = xaml.Elements().FirstOrDefault(e => e.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS));
				if (commonTemplateElements == null)
				{
					commonTemplateElements = new XElement(
						XName.Get(
							xaml.Name.LocalName + 
							XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS,
							xaml.Name.Namespace.NamespaceName));
				}
				else
				{
					XElement childOfChildElements = commonTemplateElements.Elements().FirstOrDefault();
					// Items wrapped in an x:Array are moved up to be direct children of the
					// container, so the renaming loop below sees them one by one.
					if (childOfChildElements.Name == XamlNamespace.XAML_ARRAY)
					{
						childOfChildElements.Remove();
						foreach (XElement el in childOfChildElements.Elements().ToArray())
						{
							el.Remove();
							commonTemplateElements.Add(el);
						}
					}
					foreach (XElement el in commonTemplateElements.Elements().ToArray())
					{
						// Переименовываемые имена элементов требуют перезаписи в группах
						XElement renamed = RenameElementsControls(el, parentName, null, chachedChangedNames, requireChangesProperties, namescopeID);
						el.AddBeforeSelf(renamed);
						el.Remove();
					}
				}
			}

			foreach (XElement child in xaml.Elements().
				Where(e => e.Name == XamlNamespace.XAML_EX_SECTION || 
					e.Name == XamlNamespace.XAML_EX_TAB || 
                    e.Name == XamlNamespace.XAML_SELECTINGEXSECTION ||
                    e.Name == XamlNamespace.XAML_NAME_SELECTINGWORKERSECTION).ToList())
			{
				IGetXsdInfo xsdInfo = ControlHelper.infoFabric.GetXsdInfo(child);
				// A child with no XSD information is treated as a single instance and gets
				// position "1".
				if (!xsdInfo.IsNull)
				{
                    var mode = child.Attribute("Mode");
					// The child is a single instance, renamed with position "1", when min and max
					// occurs are both exactly 1, when neither limit is set, or when Mode is
					// Static. For example, MinOccurs 0 with MaxOccurs "5" and no Mode fails both
					// tests and takes the template path below.
					if (xsdInfo.GetMinOccurs == 1 && xsdInfo.GetMaxOccurs == "1" ||
						!((xsdInfo.GetMinOccurs != null || xsdInfo.GetMaxOccurs != null) && (mode == null || mode.Value != SectionMode.Static.ToString())))
					{
						child.AddBeforeSelf(RenameElementsControls(child, parentName, "1", chachedChangedNames, requireChangesProperties, namescopeID));
						child.Remove();
						continue;
					}
					if (commonTemplateElements != null)
					{
                        // The template copy is renamed with a null position before the visible
                        // instance gets "0". Both records share the same old name, so
                        // ReplaceContentControls, which takes the first match, resolves references
                        // to the template's name.
                        XElement renamedChild = RenameElementsControls(child, parentName, null, chachedChangedNames, requireChangesProperties, namescopeID);
						FormName renameInfo = new FormName();
						XAttribute nameAttributeRenamedChild = GetNameAttribute(renamedChild);
						bool wasReplaced = false;
						if (nameAttributeRenamedChild != null)
						{
							renameInfo.Fill(nameAttributeRenamedChild.Value);
							foreach (XElement el in commonTemplateElements.Elements().ToArray())
							{
								// Переименовываемые имена элементов требуют перезаписи в группах
								FormName commonelRenameInfo = new FormName();
								XAttribute nameAttributeEl = GetNameAttribute(el);
								if (nameAttributeEl != null) commonelRenameInfo.Fill(nameAttributeEl.Value);
								// An existing container item with the same FormName.Name is
								// replaced, so repeated expansion does not add duplicate
								// templates.
								if (renameInfo.Name == commonelRenameInfo.Name)
								{
									wasReplaced = true;
									el.AddBeforeSelf(renamedChild);
									el.Remove();
									break;
								}
							}
						}
						if (!wasReplaced) commonTemplateElements.Add(renamedChild);
					}
                    child.AddBeforeSelf(RenameElementsControls(child, parentName, "0", chachedChangedNames, requireChangesProperties, namescopeID));
					child.Remove();
				}
				else
				{
                    child.AddBeforeSelf(RenameElementsControls(child, parentName, "1", chachedChangedNames, requireChangesProperties, namescopeID));
					child.Remove();
				}
			}

			if (commonTemplateElements != null && commonTemplateElements.Elements().Count() != 0)
			{
				// A newly created container is inserted after a leading resources element, or else
				// as the first child; a container that already existed stays where it is.
				if (commonTemplateElements.Parent == null)
				{
					XElement firstElement = xaml.Elements().FirstOrDefault();
					if (firstElement!=null && firstElement.Name.LocalName.EndsWith(XamlNamespace.XAML_RES_INDICATOR))
					{
						firstElement.AddAfterSelf(commonTemplateElements);	
					}
					else xaml.AddFirst(commonTemplateElements);
				}
			}
		}

		/// <summary>
		/// Returns the value of Name, or of x:Name when there is no Name, and null when neither is
		/// present.
		/// </summary>
		public static string GetAttributeNameValue(this XElement xaml)
		{
            string name = null;
			XAttribute xNameAtr = GetNameAttribute(xaml);
			if (xNameAtr != null) 
			{
				name = xNameAtr.Value;
			}
			return name;
		}

		public static XAttribute GetNameAttribute(this XElement xaml)
		{
			XAttribute xNameAtr = null;
			XAttribute xsAtr = xaml.Attribute(XamlNamespace.XAML_ATR_NAME);
            XName atrXName = XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_ATR_NAME;
			XAttribute xName = xaml.Attribute(atrXName);
			// When both attributes are present, the unqualified Name wins.
			xNameAtr = xsAtr == null ? xName : xsAtr;
			return xNameAtr;
		}

        /// <summary>
        /// Builds a processing instruction from text. Group 1 is a word right after "?", one
        /// separator character is skipped, and group 2 takes key=value up to the last "?". For
        /// example, "&lt;?target key=value?&gt;" gives target "target" and data "key=value". With
        /// several matches, the target comes from the first match and the data from the last. With
        /// no match, First throws InvalidOperationException.
        /// </summary>
        public static XProcessingInstruction GetInstructionFromString(string ins)
		{
			string pattern = @"\?(\w+).(\w+=.+)\?";
			var regex = System.Text.RegularExpressions.Regex.Matches(ins, pattern);
            List<string> xs = new List<string>();
			foreach (System.Text.RegularExpressions.Match item in regex)
			{
				var grs = item.Groups;
				xs.Add(grs[1].ToString());
				xs.Add(grs[2].ToString());
			}

            return new XProcessingInstruction(xs.First(), xs.Last());
		}

		/// <summary>
		/// Replaces each content control under the element with a renamed copy of the resource it
		/// links to. The parent for the names is the closest Name or x:Name among the control and
		/// its ancestors. The position is an empty string for a control inside a resources block
		/// and "0" otherwise.
		/// </summary>
		public static void ReplaceContentControls(this XElement xElement)
		{
            List<XElement> contentControls = XamlParsing.GetAllChildContetControls(xElement);
            List<XElement> foundedResources = new List<XElement>();
			foreach (XElement contentControl in contentControls)
			{
				string controlName = contentControl.AncestorsAndSelf().
					Where(e => XamlHelper.GetNameAttribute(e) != null).
					Select(a => XamlHelper.GetAttributeNameValue(a)).FirstOrDefault();
				XElement foundedResource = XamlParsing.GetResourceByContentLink(contentControl);
				if (foundedResource != null)
				{
					string tabPosition = contentControl.Ancestors().Any(e => e.Name.LocalName.EndsWith(XamlNamespace.XAML_RES_INDICATOR)) ? string.Empty : "0";
					Dictionary<string, List<RenameInfo>> chachedChangedNames = new Dictionary<string, List<RenameInfo>>();
                    Dictionary<string, List<PropertyUsingElementName>> requireChangesProperties = new Dictionary<string, List<PropertyUsingElementName>>();
                    string namescopeID = GetXPath(contentControl);
                    XElement renamedTemplate = RenameElementsControls(foundedResource, controlName, tabPosition, chachedChangedNames, requireChangesProperties, namescopeID);
					// The linked resource must carry the key attribute; its x:Key is dropped
					// because the copy now sits inline in the tree.
					renamedTemplate.Attribute(XamlNamespace.XAML_ATR_KEY).Remove();
					contentControl.AddBeforeSelf(renamedTemplate);
					contentControl.Remove();
                    foundedResources.Add(foundedResource);

                    // Each collected reference is rewritten only when a rename in the same
                    // namescope has its old name; references to names that were not renamed keep
                    // their value.
                    foreach (KeyValuePair<string, List<PropertyUsingElementName>> namescop in requireChangesProperties)
                    {
                        if (chachedChangedNames.ContainsKey(namescop.Key))
                        {
                            foreach (PropertyUsingElementName property in namescop.Value)
                            {
                                RenameInfo changedName = chachedChangedNames[namescop.Key].FirstOrDefault(n => n.OldName == property.ElementName);
                                if (changedName != null)
                                {
                                    property.ChangeElementName(changedName.NewName);
                                }
                            }
                        }
                    }
				}
			}
			// Resources are removed only after the loop, so they stay in the tree while the other
			// content controls are resolved; the Parent check skips any resource that is already
			// detached.
			foreach (XElement res in foundedResources)
			{
				if (res.Parent != null) res.Remove();	
			}

		}

		public static bool IsXamlNameAttribute(XAttribute attribute)
		{
			// Matches the unqualified Name attribute or the Name attribute in the XAML namespace.
			return attribute.Name == XamlNamespace.XAML_ATR_NAME || attribute.Name == XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_ATR_NAME;
		}

		/// <summary>
		/// Builds a path from the root down, with positional predicates only where siblings share a
		/// name. For example, a TextBox inside the second of two StackPanels under a root Grid
		/// gives "Grid/StackPanel[2]/TextBox". The renaming code uses this path as the namescope
		/// key.
		/// </summary>
		public static string GetXPath(this XElement xe)
		{
			IEnumerable<XElement> ancestors  = xe.AncestorsAndSelf().Reverse();
			return ancestors.Skip(1).Aggregate(new StringBuilder(NameWithPredicate(ancestors.First())),
				(acc, x) => { acc.Append("/"); acc.Append(NameWithPredicate(x)); return acc; }).ToString();
		}

		private static string NameWithPredicate(XElement el)
		{
			// The predicate is 1-based, and it is added only when the parent has more than one
			// child element with this name.
			if (el.Parent != null && el.Parent.Elements(el.Name).Count() != 1)
			{
				return string.Format("{0}[{1}]", GetQName(el), el.ElementsBeforeSelf(el.Name).Count() + 1);
			}
			return GetQName(el);
		}

		private static string GetQName(XAttribute xa)
		{
			// When no prefix is declared, XName.ToString returns the local name for an attribute
			// without a namespace, and the "{namespace}local" form otherwise.
			string prefix = xa.Parent.GetPrefixOfNamespace(xa.Name.Namespace);
			if (prefix == null)
			{
				return xa.Name.ToString();
			}
			return string.Format("{0}:{1}", prefix, xa.Name.LocalName);
		}

		private static string GetQName(XElement xe)
		{
			// An element in the default namespace has no prefix and appears by its local name
			// only.
			string prefix = xe.GetPrefixOfNamespace(xe.Name.Namespace);
			if (prefix == null)
			{
				return xe.Name.LocalName.ToString();
			}
			return string.Format("{0}:{1}", prefix, xe.Name.LocalName);
		}


        /// <summary>
        /// Matches a whole attribute value such as "{Binding Text, ElementName=nameBox}", capturing
        /// an optional markup prefix and element_name "nameBox". At least one character must come
        /// between Binding and ElementName, and Singleline lets that text span line breaks.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex BindingWithElementNameRegex = new System.Text.RegularExpressions.Regex(
            @"^\{(?:(?<preffix>\w+)\:)?Binding.+ElementName=(?<element_name>\w*)(?:\s*,\s*.+|\s*\})$",
            System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.Singleline);

        /// <summary>
        /// Lazy iterator that yields every attribute of this element referring to an element name,
        /// skipping namespace declarations and name attributes. An ElementName binding yields the
        /// captured name with true. An attribute that PropertyUsingElementName.Find recognizes by
        /// element, attribute and namespace yields its whole value with false. One attribute can
        /// produce both results.
        /// </summary>
        internal static IEnumerable<PropertyUsingElementName> GetPropertiesUsingName(this XElement element)
        {
            XElement documentElement = element;
            if (element.Document != null)
            {
                documentElement = element.Document.Root;
            }
            else
            {
                while (documentElement.Parent != null)
                {
                    documentElement = documentElement.Parent;
                }
            }

            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && !IsXamlNameAttribute(a)))
            {
                string value = attribute.Value;

                System.Text.RegularExpressions.Match match;
                if (!string.IsNullOrEmpty(value) && (match = BindingWithElementNameRegex.Match(value)).Success)
                {
                    string preffix = string.Empty;
                    if (!string.IsNullOrEmpty(match.Groups["preffix"].Value))
                    {
                        preffix = match.Groups["preffix"].Value;
                    }
                    // A prefixed binding counts only if the prefix is in scope at the root,
                    // because the lookup starts from the root; declarations on inner elements are
                    // not seen.
                    if (string.IsNullOrEmpty(preffix) || documentElement.GetNamespaceOfPrefix(preffix) != null)
                    {
                        yield return new PropertyUsingElementName(attribute, match.Groups["element_name"].Value, true);
                    }
                }

                if (PropertyUsingElementName.Find(element.Name.LocalName, attribute.Name.LocalName, element.Name.Namespace.ToString()))
                {
                    yield return new PropertyUsingElementName(attribute, value, false);
                }
            }
        }
	}
}
