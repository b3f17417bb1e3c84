/*
 * Presents one control definition from deserialized XML as a read-only IMetaFormControl. Each
 * property forwards to the wrapped MetaFormControlXML on every read, so values always match that
 * object's current state.
 */
using System;


namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public class MetaFormControl : IMetaFormControl
    {
        private MetaFormControlXML _metaFormControlXML;
        /// <summary>
        /// The argument must be non-null: it is stored as is, and every property getter
        /// dereferences it.
        /// </summary>
        public MetaFormControl(MetaFormControlXML metaFormControlXML)
        {
            _metaFormControlXML = metaFormControlXML;
        }

        public uint Id
        {
            get { return _metaFormControlXML.Id; }
        }

        public string Name
        {
            get { return _metaFormControlXML.Name; }
        }

        public string Condition
        {
            get { return _metaFormControlXML.Condition; }
        }

        public string Rule
        {
            get { return _metaFormControlXML.Rule; }
        }

        public string PeriodClause
        {
            get { return _metaFormControlXML.PeriodClause; }
        }

        public byte Precision
        {
            get { return _metaFormControlXML.Precision; }
        }

        public decimal Fault
        {
            get { return _metaFormControlXML.Fault; }
        }

        public Enums.ArithLogicControlType Type
        {
            get { return _metaFormControlXML.Type; }
        }
    }
}
