/*
 * Holds XSD facts for one form element, parsed from an XML snippet: whether it is an element, its
 * position, minOccurs, maxOccurs, use and restriction. The snippet comes from a named attribute on
 * a XAML element or from a string. Parsing happens once in the constructor, and the properties
 * only return the stored results.
 */
namespace LANBEREL.WpfFormEngine.Fabrics
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using LANBEREL.WpfFormEngine.Fabrics.Utils;
    using LANBEREL.WpfFormEngine.XAML;
    using LANBEREL.WpfFormEngine.XSD;
    
    public class GetDefaultInfoXsd : IGetXsdInfo
    {
        private XElement _info;
        private bool _isElement;
        private int? _position;
        private int? _minOccurs;
        private string _maxOccurs;
        private string _use;
        private XElement _restriction;
        /// <summary>
        /// True when the XAML element has no usable info attribute.
        /// </summary>
        private bool _isNull;

        public GetDefaultInfoXsd(XElement xaml, string path)
        {
            RegXaml(xaml, path);
        }

        public GetDefaultInfoXsd(string textInfo)
        {
            RegString(textInfo);
        }

        private void Init()
        {
            // _info stays null when the text failed to parse, leaving every value at its default.
            if(_info != null)
            {
                _isElement = XsdParsing.IsElement(_info);
                _position = GetInfoValues.GetPosition(_info);
                _minOccurs = GetInfoValues.GetMinOccurs(_info);
                _maxOccurs = GetInfoValues.GetMaxOccurs(_info);
                // A use value taken earlier from the exchange-info attribute takes precedence over
                // the snippet's own use.
                if (string.IsNullOrEmpty(_use))
                {
                    _use = GetInfoValues.GetUse(_info);
                }
                _restriction = GetInfoValues.GetRestriction(_info);
            }
        }

        public bool IsElement
        {
            get { return _isElement; }
        }

        public int? GetPosition
        {
            get { return _position; }
        }

        public int? GetMinOccurs
        {
            get { return _minOccurs; }
        }

        public string GetMaxOccurs
        {
            get { return _maxOccurs; }
        }

        public string GetUse
        {
            get { return _use; }
        }

        public XElement GetRestriction
        {
            get { return _restriction; }
        }

        public bool IsNull
        {
            get { return _isNull; }
        }

        private void RegXaml(XElement xaml, string path)
        {
            // The exchange-info attribute is matched by local name only, so its namespace does not
            // matter.
            var info = xaml.Attributes().FirstOrDefault(e => e.Name.LocalName == XamlNamespace.XAML_NAME_EX_XSDEXCHANGEINFO);
            if(info != null) 
            {
                _use = info.Value;                
            }
            
            var temp = xaml.Attribute(path);
            // A missing attribute, an empty one or one equal to the null marker counts as no info
            // and sets IsNull; text that is present but fails to parse does not set IsNull.
            if (temp != null && temp.Value != string.Empty && temp.Value != XamlNamespace.XAML_VALUE_NULL)
            {
                RegString(temp.Value);
            }
            else
            {
                _isNull = true;
            }                      
        }

        private void RegString(string textInfo)
        {
            // Malformed XML is caught and Init is skipped, so the object reports no info instead
            // of throwing.
            try
            {
                _info = XElement.Parse(textInfo);
            }
            catch (Exception)
            {
                return;
            }
            Init();
        }
    }
}
