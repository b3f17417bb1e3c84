using System;
using System.Collections;

namespace LANBEREL.FormInfrastructure.Xml.Checking
{
    /// <summary>
    /// Picks the XML class of a section of a form's document by the section's identifier; each
    /// form fills the table in InitMapping.
    /// </summary>
    public abstract class SectionsFactory
    {
        private Hashtable _reglamentSectionClass;

        public abstract void InitMapping(Hashtable reglamentSectionClass);

        /// <summary>
        /// The XML class of the section; null for an identifier the form does not map.
        /// </summary>
        public Type GetSectionClass(Guid sectionId)
        {
            if (_reglamentSectionClass == null)
            {
                var table = new Hashtable();
                InitMapping(table);
                _reglamentSectionClass = table;
            }
            return (Type)_reglamentSectionClass[sectionId];
        }
    }
}
