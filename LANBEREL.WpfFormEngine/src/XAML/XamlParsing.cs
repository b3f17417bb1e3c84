/*
 * Finds and filters the tagged elements of a XAML form tree with LINQ to XML, and reports or hides
 * the ones that cannot be bound. An element counts as a child of another tagged element when that
 * element is its nearest tagged ancestor. Most queries also skip keyed resources, dynamic
 * templates, popup content or collapsed branches. ContentControls are followed through their
 * Content link to the keyed resource they name, so tags inside that resource count as the
 * control's children. The remaining helpers change the tree: they hide elements, strip names,
 * clone resources and write attribute values such as the position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.VOC;
using System.Text.RegularExpressions;
using System.Windows;
using LANBEREL.WpfFormEngine.XML.Loader.AddValue;

namespace LANBEREL.WpfFormEngine.XAML
{
    /// <summary>
    /// Every member is static and the class has no fields, so each result depends only on the tree
    /// passed in and the XamlNamespace constants.
    /// </summary>
    internal static class XamlParsing
    {
        #region [ Parsing tags and attributes ]

        //Деревья 
        public static List<XElement> GetXamlRoots(this XDocument xamlDoc)
        {
            // Delegates to the element overload with the document's root.
            return GetXamlRoots(xamlDoc.Root);             
        }

        //деревья 
        public static List<XElement> GetXamlRoots(this XElement root)
        {
            List<XElement> targets = new List<XElement>();
            XName atrKey = XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_NAME_KEY;
            // Keeps elements that carry a Tag but no x:Key and have no ancestor with a Tag or
            // x:Key. For example, in Window > Grid Tag="A" > TextBox Tag="B", only Grid is
            // returned, and a tagged element inside a keyed resource is never a root. Ancestors
            // reach above the given root, so a root that is itself nested under a tagged element
            // yields an empty list.
            List<XElement> TagRoots = root.DescendantsAndSelf().Where(e => { return e.Attribute(XamlNamespace.XAML_ATR_TAG) != null && e.Attribute(atrKey) == null && e.Ancestors().Count(el => { return (el.Attribute(XamlNamespace.XAML_ATR_TAG) != null || el.Attribute(atrKey) != null); }) == 0; }).ToList();
            targets.AddRange(TagRoots);
            return targets; 
        }


        //разбор тэга и получение массива используемых полей
        public static string[] ParseTag(this XElement element)
        {
            XAttribute tag = element.Attribute(XamlNamespace.XAML_ATR_TAG);
            if (tag == null)
                return null;

            // Elements named as the ex-dictionary get the dictionary form of tag parsing. For
            // other elements the Tag value is split as it is.
            return ParseStringTag(tag.Value, element.Name == XamlNamespace.XAML_EX_DICTIONARY);
        }


        //разбор тэга и получение массива используемых полей
        public static string[] ParseStringTag(string valueTag, bool IsExDictionary)
        {
            // Only the first parameter returned by DictionaryHelper is kept as the field list for
            // a dictionary tag.
            if (IsExDictionary)
                valueTag = DictionaryHelper.GetTagParams(valueTag)[0];
            
            // Each piece is one field name. A value without the separator gives a one-item array.
            return valueTag.Split(XamlNamespace.XAML_SPLITER);
        }

        
        //удалить присоединеный Тэг. Показать ошибку
        public static void DisableElement(this XElement xamlElement)
        {
            string targetError = null;
            
            // The element must carry a Tag attribute, because the message below reads its value.
            targetError = XamlParsing.GetFullPath(xamlElement);               

            //Выводим сообщение об ошибки 
            MessageBox.Show(String.Format("Элемент XAML с Tag='{0}' не найден по пути {1}", xamlElement.Attribute(XamlNamespace.XAML_ATR_TAG).Value, targetError));

            //Невидимость
            XAttribute visibility = xamlElement.Attribute(XamlNamespace.XAML_ATR_VISIBILITY);          
            // The element stays in the tree with Visibility set to collapsed, so
            // GetNonCollapsedChildrenWithTag and GetLoadTags skip it and all its tagged
            // descendants.
            if (visibility != null)
                visibility.SetValue(XamlNamespace.XAML_VISIBILITY_COLLAPSED);               
            else
            {
                visibility = new XAttribute(XamlNamespace.XAML_ATR_VISIBILITY, XamlNamespace.XAML_VISIBILITY_COLLAPSED);
                xamlElement.Add(visibility);
            }
        }


        //получить путь(Тэг)
        public static string GetFullPath(XElement xamlElement)
        {
            string res = null;

            //получить ключ 
            XName atrKey = XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_NAME_KEY;
            XAttribute key = xamlElement.Attribute(atrKey);
            // A keyed resource has no tag path of its own, so the message gives the key name, the
            // key value and the element's Tag instead. In that case the element must also have a
            // Tag.
            if (key != null)
            {
                res += String.Format("Ошибка ресурса {0} : {1} /// {2}", 
                    XamlNamespace.XAML_NAME_KEY, 
                    key.Value, 
                    xamlElement.Attribute(XamlNamespace.XAML_ATR_TAG).Value);
            }
            else
            {
                //имена тегов на пути
                List<XElement> tags = xamlElement.AncestorsAndSelf().Where(e => { return e.Attribute(XamlNamespace.XAML_ATR_TAG) != null; }).ToList();

                //сформировать строку тегов
                for (int i = tags.Count(); i >= 1; i--)
                {
                    // AncestorsAndSelf lists the element first and the outermost ancestor last, so
                    // walking backwards builds the path from the outside in. For example, Tags A >
                    // B > C give "A/B/C". If no element on the chain is tagged, the result stays
                    // null.
                    res += tags[i - 1].Attribute(XamlNamespace.XAML_ATR_TAG).Value;
                    if (i != 1) res += "/";
                }
            }   
            
            //возвращаем строку
            return res;
        }

        #endregion [ parse xaml element's tag & attributes ]


        #region Groups

        // получить все дочерние элементы
        public static List<XElement> GetAllChildrenWithTag( this XElement xaml)
        {
            List<XElement> ret = new List<XElement>();
         
            // Tagged direct children come first, then the resources reached through child
            // ContentControls.
            List<XElement> elementsWithoutTagGrouped = XamlParsing.GetChildrenWithTag(xaml);
            List<XElement> contentChildren = XamlParsing.GetContentControlChildrenXaml(xaml);

            ret.AddRange(elementsWithoutTagGrouped);
            ret.AddRange(contentChildren);
            return ret;
        }

        public static List<IGrouping<XAttribute, XElement>> GroupElements( this List<XElement> elements)
        {
            // Untagged elements are used only to find their nearest choice container, because
            // Ancestors(name) yields the parent first. Elements that are not inside a choice are
            // dropped.
            List<XElement> elementsWithoutTag = ((from a in elements where a.Attribute(XamlNamespace.XAML_ATR_TAG) == null select a).Select(e => e.Ancestors(XamlNamespace.XAML_EX_CHOICE).FirstOrDefault()).Where(e => e != null)).ToList();
            // A null result, not an empty list, means there is nothing to group, so callers must
            // check it before passing it to FiltrateByGroup.
            if (elementsWithoutTag.Count == 0) return null;

            // GroupBy on the element itself leaves each choice container once, even when several
            // untagged elements share it.
            List<XElement> elementsWithoutTagGrouped = elementsWithoutTag.GroupBy(e => e).Select(e => e.Key).ToList();
            List<XElement> ret = new List<XElement>();

            foreach (XElement item in elementsWithoutTagGrouped)
            {
                // Only tagged descendants whose nearest choice container is this item are taken,
                // so tags in a nested choice belong to that inner choice alone.
                IEnumerable<XElement> el = from e in item.Descendants()
                                           where
                                               e.Attribute(XamlNamespace.XAML_ATR_TAG) != null
                                               && e.Ancestors(XamlNamespace.XAML_EX_CHOICE) != null
                                               && e.Ancestors(XamlNamespace.XAML_EX_CHOICE).FirstOrDefault() == item
                                           select e;
                ret.AddRange(el);
            }

             // Each collected element must have an ex-group ancestor, or First throws. The key is
             // the GroupName attribute object of the nearest group, so two group elements with the
             // same name still form separate groups.
             return ret.GroupBy(e => (e.Ancestors(XamlNamespace.XAML_EX_GROUP).First()).Attribute(XamlNamespace.XAML_EX_ATR_GROUPNAME)).ToList();
        }

        public static void FiltrateByGroup(this List<XElement> elements, List<IGrouping<XAttribute, XElement>> groups)
        {
            // The groups must not be null. List.Remove removes only the first reference to each
            // grouped element, so an element listed twice keeps one copy.
            foreach (IGrouping<XAttribute, XElement> group in groups)
            {
                foreach (XElement item in group)
                {
                    elements.Remove(item);
                }
            }
        }

        public static List<XElement> GetFirstDescedantsWithTag(this XElement xaml)
        {
            XName nameAtrKey = XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_NAME_KEY;
            // Takes keyless tagged descendants whose nearest tagged ancestor is not itself below
            // xaml. That ancestor can be xaml, something above it, or none at all, so only the top
            // tagged layer under xaml remains. Descendants is enumerated again for each candidate.
            return (from e in xaml.Descendants()
                    where
                        e.Attribute(XamlNamespace.XAML_ATR_TAG) != null
                        && e.Attribute(nameAtrKey) == null
                    select e).Where(d => !xaml.Descendants().Contains(d.Ancestors().FirstOrDefault(el => el.Attribute(XamlNamespace.XAML_ATR_TAG) != null))).ToList();
        }

        public static List<XElement> GetChildrenWithTag(XElement xaml)
        {
            XName nameAtrKey = XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_NAME_KEY;
            // The nearest tagged ancestor must be xaml itself, so the result is empty unless xaml
            // carries a Tag. If neither xaml nor anything above it is tagged, First throws for the
            // first keyless tagged descendant. Name.ToString includes the namespace, but EndsWith
            // still matches on the local name of dynamic template containers.
            return (from e in xaml.Descendants()
                    where
                        e.Attribute(XamlNamespace.XAML_ATR_TAG) != null
                        && e.Attribute(nameAtrKey) == null                        
                        && e.Ancestors().First(el => el.Attribute(XamlNamespace.XAML_ATR_TAG) != null) == xaml
                        && e.Ancestors().FirstOrDefault(t => t.Name.ToString().EndsWith(XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS)) == null
                        select e).ToList();
        }

        public static List<XElement> GetNonCollapsedChildrenWithTag(XElement xaml)
        {
            List<XElement> ret = new List<XElement>();
            // Requires a non-empty Tag, xaml as the nearest tagged ancestor, and no resource,
            // array, row template or popup content ancestor. The collapsed check covers the
            // element, xaml and everything above it, so a collapsed xaml or a collapsed ancestor
            // of it returns nothing.
            List<XElement> trueElements = (from e in xaml.Descendants()
                    where
                        e.Attribute(XamlNamespace.XAML_ATR_TAG) != null
                        && e.Attribute(XamlNamespace.XAML_ATR_TAG).Value != ""
                        && (e.Attribute(XamlNamespace.XAML_ATR_VISIBILITY) == null || e.Attribute(XamlNamespace.XAML_ATR_VISIBILITY).Value != XamlNamespace.XAML_VISIBILITY_COLLAPSED)
                        && e.Ancestors().FirstOrDefault(r => r.Name.LocalName.EndsWith(XamlNamespace.XAML_RES_INDICATOR) || r.Name == XamlNamespace.XAML_ARRAY || r.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_DYNAMICGRID_ROWTEMPLATE) || r.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_POPUPPANEL_CONTENT)) == null
                        && e.Ancestors().First(el => el.Attribute(XamlNamespace.XAML_ATR_TAG) != null) == xaml
                        && e.AncestorsAndSelf().Count(v => v.Attribute(XamlNamespace.XAML_ATR_VISIBILITY) != null && v.Attribute(XamlNamespace.XAML_ATR_VISIBILITY).Value == XamlNamespace.XAML_VISIBILITY_COLLAPSED) == 0

                        select e).ToList();
                        
            ret.AddRange(trueElements);
            return ret;
        }

        // получить доступные тэги
        public static List<XElement> GetLoadTags(XElement xaml)
        {
            // Unlike GetChildrenWithTag, keyed and empty-Tag elements are kept. The row template
            // must match the full name built from the dynamic grid constant, while popup content
            // is matched by the end of its local name. Collapsed elements anywhere up the chain
            // are excluded here as well.
            return (from e in xaml.Descendants()
                    where
                        e.Attribute(XamlNamespace.XAML_ATR_TAG) != null
                        && e.Ancestors().First(el => el.Attribute(XamlNamespace.XAML_ATR_TAG) != null) == xaml
                        && e.Ancestors().Count(t => t.Name == (XamlNamespace.XAML_EX_DYNAMICGRID + XamlNamespace.XAML_EX_DYNAMICGRID_ROWTEMPLATE)) == 0
                        && e.Ancestors().Count(t => t.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_POPUPPANEL_CONTENT)) == 0
                        && e.AncestorsAndSelf().Count(v => v.Attribute(XamlNamespace.XAML_ATR_VISIBILITY) != null && v.Attribute(XamlNamespace.XAML_ATR_VISIBILITY).Value == XamlNamespace.XAML_VISIBILITY_COLLAPSED) == 0
                    select e).ToList();            
        }
        #endregion

        #region [ Content Support ]

        //------------------------------- Get CCs & Content ----------------------------//


        public static List<XElement> GetContentControlChildrenXaml( XElement xaml)
        {
            List<XElement> ccc = new List<XElement>();

            //обработка content для контентконтролов детей тэговых элементов
            List<XElement> targets = XamlParsing.GetChildContentControls(xaml);
            // Each ContentControl whose nearest tagged ancestor is xaml is resolved to the
            // resource it links to. Only resources that contain a Tag somewhere are added.
            foreach (XElement item in targets)
            {
                // Получить xaml нужного ресурса
                XElement resource = XamlParsing.GetResourceByContentLink(item);
                // Если ресурс не пустой 
                if (resource != null)
                {
                    // Если внутри xaml ресурса, есть тэговые элементы
                    if (resource.DescendantsAndSelf().Any(e => { return e.Attribute(XamlNamespace.XAML_ATR_TAG) != null; }))
                    {
                        // Добавляем
                        ccc.Add(resource);
                    }
                }
            }

            return ccc;
        }


        // Получить все Контентконтролы
        public static List<XElement> GetChildContentControls(this XElement xaml)
        {
            // Matches ContentControl by local name in any namespace, and only those whose nearest
            // tagged ancestor is xaml.
            return (from e in xaml.Descendants()
                    where e.Name.LocalName == XamlNamespace.XAML_NAME_CONTENTCONTROL
                    && e.Attribute(XamlNamespace.XAML_ATR_CONTENT) != null
                    && e.Ancestors().First(el => el.Attribute(XamlNamespace.XAML_ATR_TAG) != null) == xaml
                    select e).ToList();
        }


        //get all not groupbox children content control
        public static List<XElement> GetAllChildContetControls(XElement xaml)
        {
            // Unlike its neighbours, this compares the full namespaced name and includes xaml
            // itself. It ignores tag nesting, so controls at any depth are returned.
            return (from e in xaml.DescendantsAndSelf()
                    where 
                    e.Name == XamlNamespace.XAML_CONTENTCONTROL
                    && e.Attribute(XamlNamespace.XAML_ATR_CONTENT) != null
                    select e).ToList();
        }
        

        //get all used content controls in the xaml
        public static List<XElement> GetContentControls(XElement xaml)
        {
            // Matches by local name at every depth below xaml, regardless of which tagged element
            // owns the control.
            return (from e in xaml.Descendants()
                    where e.Name.LocalName == XamlNamespace.XAML_NAME_CONTENTCONTROL
                    && e.Attribute(XamlNamespace.XAML_ATR_CONTENT) != null
                    select e).ToList();
        }



        //удалить имена 
        public static XElement CleanNames(XElement xaml)
        {
            // The copy constructor makes a deep copy, so the names are removed only from the
            // returned tree and the input is left as it was.
            XElement newxaml = new XElement(xaml);

            List<XElement> elements = (from e in newxaml.DescendantsAndSelf()
                                      where e.Attribute(XamlNamespace.XAML_ATR_NAME) != null ||
                                      e.Attribute(XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_ATR_NAME) != null 
                                      select e).ToList();


            // When an element has both attributes, only the namespaced one is removed in this pass
            // and the plain one stays.
            foreach (XElement item in elements)
            {
                XAttribute name = item.Attribute(XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_ATR_NAME);
                if (name != null)
                {
                    name.Remove();
                }
                else
                {
                    XAttribute x_name = item.Attribute(XamlNamespace.XAML_ATR_NAME);
                    if (x_name != null)
                    {
                        x_name.Remove();
                    }   
                }
            }
            return newxaml;
        }



        public static XElement GetResourceContentClone(this XElement xaml)
        {
            XElement res = null;
            XElement orig = GetResourceByContentLink(xaml);
            if (orig != null)
            {
                // The copy loses its x:Key, so it can be placed in the tree outside the resource
                // section without repeating the key. The original resource keeps its key.
                res = new XElement(orig);
                res.Attribute(XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_NAME_KEY).Remove();
            }
            return res;
        }
        

        //получить ресурс ContentControl по ресурсу
        public static XElement GetResourceByContentLink(this XElement xaml)
        {
            XElement res = null;
            XAttribute contentLink = xaml.Attribute(XamlNamespace.XAML_ATR_CONTENT);
            // Returns null when there is no Content attribute or no resource matches.
            if (contentLink != null)
            {
                res = GetResourceByKey(contentLink, xaml);                
            }
            return res;
        }


        //получить ресурс по ключу
        public static XElement GetResourceByKey(XAttribute key)
        {
            XElement res = null;
            // A detached attribute has no document, so the lookup returns null.
            XDocument xDoc = key.Document;
            if (xDoc != null)
            {
                // The key name is taken from the named group of the resource regex. A value the
                // regex does not match gives null.
                Match result = GetSuccessSubstring(XamlNamespace.XAML_RES_REGEX_KEY, key.Value);
                if (result.Success)
                {                    
                    string value = result.Groups[XamlNamespace.XAML_RES_KEY_GROUP].Value;
                    XName nameKey = (XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_NAME_KEY);

                    // Searches the whole document in document order and takes the first element
                    // with the key that sits anywhere inside a resource section, whatever its
                    // scope.
                    res = xDoc.Root.DescendantsAndSelf().FirstOrDefault(e => 
                       { 
                           return 
                                e.Attribute(nameKey) != null 
                                && e.Attribute(nameKey).Value == value 
                                && e.Ancestors().Count(el=> el.Name.LocalName.EndsWith(XamlNamespace.XAML_RES_INDICATOR)) > 0; 
                       } );
                }
            }
            return res;
        }

        //получить ресурс по ключу
        public static XElement GetResourceByKey(XAttribute key, XElement xaml)
        {
            XElement result = null;            
            // Unlike the document-wide overload, this needs no attached document and searches only
            // the scopes that enclose xaml.
            Match r = GetSuccessSubstring(XamlNamespace.XAML_RES_REGEX_KEY, key.Value);
            
            if (r.Success)
            {                   
                string value = r.Groups[XamlNamespace.XAML_RES_KEY_GROUP].Value;                    
                XName nameKey = (XamlNamespace.XAML_NAMESPACE + XamlNamespace.XAML_NAME_KEY);

                // Ancestors are visited from the nearest one outward, and the search stops at the
                // first one that has a matching resource. For example, if a Grid's resources and
                // the Window's resources both define the key, the Grid's element is returned. The
                // element's own resources are not searched, because Ancestors starts at the
                // parent.
                xaml.Ancestors().FirstOrDefault(e =>
                {
                    if (e.Elements().FirstOrDefault(a =>
                    {
                        if (a.Name.LocalName.EndsWith(XamlNamespace.XAML_RES_INDICATOR))
                        {
                            // Only direct children of a direct resource-section child are checked.
                            // LastOrDefault runs the predicate on every child, so if a key is
                            // repeated in one section, the last one is kept.
                            if (a.Elements().LastOrDefault(b =>
                            {
                                if (b.Attribute(nameKey) != null && b.Attribute(nameKey).Value == value)
                                {
                                    // The match is returned through this captured variable, and
                                    // the value of the outer FirstOrDefault is not used.
                                    result = b;                               
                                    return true;
                                }
                                return false;
                            }) != null) return true;
                        }
                        return false;
                    }) != null) return true;
                    return false;
                });               
            }


            return result;
        }

        
        #endregion


        #region [ Methodes for Regular Expressions ]
        
        public static Match GetSuccessSubstring(Regex regular, string serch)
        {
            // A failed match comes back with Success false, which the callers check before reading
            // groups.
            return regular.Match(serch);    
        }

        #endregion

        //Присоединяем дополнительные значения (вариант 1)
        //Используем Class
        public static void SetStaticValue(ref XElement element, string value)
        {
            // The work is done by the AddValue method of a new AddValueToXaml instance. The
            // element reference passed by ref is not reassigned here.
            AddValueToXaml add = new AddValueToXaml();
            add.AddValue(element, value);            
        }

         /* Возможный вариант 2 для присоединения значения */
        //Присоединяем дополнительные значения (вариант 2)
        //Используем name
        public static void AddValueToAttributeWithName(this XElement xaml, string value, string name)
        {
            // The name is a plain string, so the attribute is created without a namespace. An
            // existing value is overwritten.
            XAttribute attr  = xaml.Attribute(name);
            if (attr == null) 
            {
                attr = new XAttribute(name, value);
                xaml.Add(attr);
            }
            else
            {
                attr.Value = value;
            }
        }
       
        //Добавление POS
        public static void AddPosition(this XElement element, string position)
        {
             // Each listed element type gets the same position attribute. Any other element is
             // left unchanged. Names are compared in full, including their namespace.
             if (element.Name == XamlNamespace.XAML_EX_TAB)
             {                          
                 AddValueToAttributeWithName(element, position, XamlNamespace.XAML_ATTRIBUTE_POS);
                 return;
             }

             if ((element.Name == XamlNamespace.XAML_EX_SECTION) ||
                 (element.Name == XamlNamespace.XAML_SELECTINGEXSECTION) ||
                 (element.Name == XamlNamespace.XAML_NAME_SELECTINGWORKERSECTION))
             {                                  
                 AddValueToAttributeWithName(element, position, XamlNamespace.XAML_ATTRIBUTE_POS);
                 return;
             }

             if (element.Name == XamlNamespace.XAML_EX_GRID)
             {                    
                 AddValueToAttributeWithName(element, position, XamlNamespace.XAML_ATTRIBUTE_POS);
                 return;
             }

             if (element.Name == XamlNamespace.XAML_EX_XMLGROUP)
             {                    
                 AddValueToAttributeWithName(element, position, XamlNamespace.XAML_ATTRIBUTE_POS);
                 return;
             }
        }
     }
}
