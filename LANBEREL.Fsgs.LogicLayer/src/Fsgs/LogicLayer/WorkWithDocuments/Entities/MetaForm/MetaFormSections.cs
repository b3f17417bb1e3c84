/*
 * Wraps deserialized section XML for the section interfaces. MetaFormSections builds one
 * MetaFormSection per section element on first access and caches the list. Each section exposes
 * its code and name directly. It creates its column and row wrappers lazily, once each, from the
 * matching parts of its XML.
 */
using System.Xml.Schema;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public class MetaFormSection: IMetaFormSection
    {
        private MetaFormSectionXML _metaFormSectionXML;

        private IMetaFormColumns _metaFormColumns;

        private IMetaFormRows _metaFormRows;

        public MetaFormSection(MetaFormSectionXML metaFormSectionXML)
        {
            _metaFormSectionXML = metaFormSectionXML;
        }

        public UInt64 Code
        {
            get { return _metaFormSectionXML.Code; }
        }

        public string Name
        {
            get { return _metaFormSectionXML.Name; }
        }

        public IMetaFormColumns Columns
        {
            get
            {
                // Created on first read and reused, so all callers share one columns wrapper and
                // whatever it caches.
                if (_metaFormColumns == null)
                {
                    _metaFormColumns = new MetaFormColumns(_metaFormSectionXML.Columns);
                }
                return _metaFormColumns;
            }
        }

        public IMetaFormRows Rows
        {
            get
            {
                // Follows the same lazy rule as Columns, so row codes are parsed only when the
                // rows are asked for.
                if (_metaFormRows == null)
                {
                    _metaFormRows = new MetaFormRows(_metaFormSectionXML.Rows);
                }
                return _metaFormRows;
            }
        }
    }

    public class MetaFormSections : IMetaFormSections
    {
        private MetaFormSectionsXML _metaFormSectionsXML;

        private List<IMetaFormSection> _metaFormSectionCollection;
		
        public MetaFormSections(MetaFormSectionsXML metaFormSectionsXML)
		{
            _metaFormSectionsXML = metaFormSectionsXML;
		}
        
        public List<IMetaFormSection> MetaFormSectionCollection
        {
            get
            {
                if (_metaFormSectionCollection == null)
                {
                    // Keeps document order, which the indexer relies on when codes repeat.
                    _metaFormSectionCollection = _metaFormSectionsXML.Section.Select(s => new MetaFormSection(s)).Cast<IMetaFormSection>().ToList();
                }
                return _metaFormSectionCollection;
            }
        }


        public IMetaFormSection this[UInt64 code]
        {
            // Returns the first section with an equal code, or null when none matches.
            get { return MetaFormSectionCollection.FirstOrDefault(s => s.Code == code); }
        }

        public IEnumerator<IMetaFormSection> GetEnumerator()
        {
            return MetaFormSectionCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
