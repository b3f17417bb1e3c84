/*
 * Gives read-only IMetaForm access to a deserialized MetaFormXML. Scalar attributes are forwarded
 * directly from the XML object on every read, and IdP is cast to the IDP enum. The nested parts
 * (settings, title, sections, controls and dictionaries) are wrapped lazily: each wrapper is built
 * on first access and cached in its field, so repeated reads return the same instance. Settings is
 * the one exception, because it builds a wrapper only when the XML actually has a settings
 * element.
 */
using System;
using System.Xml.Serialization;

using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Xml;
using LANBEREL.Fsgs.Repository.Enums;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities
{
    public class MetaFormImplementation: IMetaForm
    {

        private MetaFormXML _metaFormXML;

        /// <summary>
        /// The wrapper fields are null until their property is first read, and from then on they
        /// hold the cached wrapper.
        /// </summary>
        private MetaForm.IMetaFormSettings _metaFormSettings;

        private MetaForm.IMetaFormTitle _metaFormTitle;

        private MetaForm.IMetaFormSections _metaFormSections;

        private MetaForm.IMetaFormControls _metaFormControls;

        private MetaForm.IMetaFormDics _metaFormDics;

        public MetaFormImplementation(MetaFormXML metaFormXML)
        {
            _metaFormXML = metaFormXML;
        }

        public ulong Code
        {
            get
            {
                return _metaFormXML.Code;
            }
        }

        public IDP IdP
        {
            get
            {
                // This is a plain numeric cast, so a stored number with no named IDP member still
                // passes through unchanged as that number.
                return (IDP)_metaFormXML.IdP;
            }
        }

        public uint IdF
        {
            get
            {
                return _metaFormXML.IdF;
            }
        }

        public string Shifr
        {
            get
            {
                return _metaFormXML.Shifr;
            }
        }

        public string Name
        {
            get
            {
                return _metaFormXML.Name;
            }
        }

        public string Obj
        {
            get
            {
                return _metaFormXML.Obj;
            }
        }

        public uint OKUD
        {
            get
            {
                return _metaFormXML.OKUD;
            }
        }

        public string Version
        {
            get
            {
                return _metaFormXML.Version;
            }
        }

        public string FormatVersion
        {
            get
            {
                return _metaFormXML.FormatVersion;
            }
        }

        public MetaForm.IMetaFormSettings Settings
        {
            get
            {
                // When the XML has no settings element, nothing is cached and null is returned, so
                // the check runs again on the next read.
                if (_metaFormSettings == null)
                {
                    if (_metaFormXML.Settings.IsNotNull())
                        _metaFormSettings = new MetaForm.MetaFormSettings(_metaFormXML.Settings);
                }
                return _metaFormSettings;
            }
        }

        public MetaForm.IMetaFormTitle Title
        {
            get
            {
                if (_metaFormTitle == null)
                {
                    // Unlike Settings, this builds a wrapper whether or not the XML title element
                    // was present; Sections, Controls and Dictionaries follow the same pattern.
                    _metaFormTitle = new MetaForm.MetaFormTitle(_metaFormXML.Title);
                }
                return _metaFormTitle;
            }
        }

        public MetaForm.IMetaFormSections Sections
        {
            get 
            {
                if (_metaFormSections == null)
                {
                    _metaFormSections = new MetaForm.MetaFormSections(_metaFormXML.Sections);
                }
                return _metaFormSections;
            }
        }

        public MetaForm.IMetaFormControls Controls
        {
            get
            {
                if (_metaFormControls == null)
                {
                    _metaFormControls = new MetaForm.MetaFormControls(_metaFormXML.Controls);
                }
                return _metaFormControls;
            }
        }

        public MetaForm.IMetaFormDics Dictionaries
        {
            get
            {
                if (_metaFormDics == null)
                {
                    _metaFormDics = new MetaForm.MetaFormDics(_metaFormXML.Dictionaries);
                }
                return _metaFormDics;
            }
        }
    }
}
