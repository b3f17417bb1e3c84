using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Reflection;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Attributes
{
    /// <summary>
    /// Base for attributes on enum fields that carry an attachment parameter set for a form code.
    /// </summary>
    public abstract class DocCodeParamsAttribute : Attribute
    {
        /// <summary>
        /// Empty means no specific form code.
        /// </summary>
        public string ForKnd { get; protected set; } = String.Empty;

        public KeyValuePair<InventoryDocumentCodes, List<AttachmentParam>>? ParamsSet { get; protected set; }
        
        protected DocCodeParamsAttribute() { }

        /// <summary>
        /// Reads all P attributes on the enum fields of value's number, so an alias name that
        /// value.ToString() may give does not hide them; a value without a field gives none.
        /// </summary>
        protected static (KeyValuePair<InventoryDocumentCodes, List<AttachmentParam>>? ParamsSet, string ForKnd)[] GetAttachParamsFor<T, P>(T value) where P : DocCodeParamsAttribute
        {
            return EnumAttributeReader.GetMembers(value.GetType()).Where(f => f.GetValue(null).Equals(value))
                .SelectMany(f => (P[])f.GetCustomAttributes(typeof(P), false))
                .Select(a=> (a.ParamsSet, a.ForKnd)).ToArray();
        }
    }
}
