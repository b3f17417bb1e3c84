/*
 * Wraps the deserialized control array in MetaFormControl objects and offers lookup by Id and
 * enumeration. The list is built on the first access to MetaFormControlCollection, which both the
 * indexer and the enumerator go through. It is cached after that, so replacing the XML array later
 * goes unseen.
 */
using System.Linq;
using System.Collections.Generic;


namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public class MetaFormControls : IMetaFormControls, IEnumerable<IMetaFormControl>
    {
        private MetaFormControlsXML _metaFormControlsXML;

        public MetaFormControls(MetaFormControlsXML metaFormControlsXML)
        {
            _metaFormControlsXML = metaFormControlsXML;
        }

        private List<IMetaFormControl> _metaFormControlCollection;

        public List<IMetaFormControl> MetaFormControlCollection
        {
            get
            {
                if (_metaFormControlCollection == null)
                {
                    // When no control element is present, the deserialized array is null; an empty
                    // list is used instead so lookup and enumeration still work.
                    if (_metaFormControlsXML.Control != null)
                    {
                        _metaFormControlCollection = _metaFormControlsXML.Control
                            .Select(c => new MetaFormControl(c))
                            .Cast<IMetaFormControl>().ToList();
                    }
                    else
                    {
                        _metaFormControlCollection = new List<IMetaFormControl>();
                    }
                }
                return _metaFormControlCollection;
            }
        }

        public IMetaFormControl this[uint id]
        {
            get
            {
                // Linear search that returns the first control with a matching Id, or null when
                // none matches; with duplicate Ids, the earliest one wins.
                return MetaFormControlCollection
                    .FirstOrDefault(c => c.Id == id);
            }
        }

        #region Implementation of IEnumerable

        public IEnumerator<IMetaFormControl> GetEnumerator()
        {
            // Enumerates the cached list, so adding or removing items during a foreach throws.
            return MetaFormControlCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion Implementation of IEnumerable
    }
}
