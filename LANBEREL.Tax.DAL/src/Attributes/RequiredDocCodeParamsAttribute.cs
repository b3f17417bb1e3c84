/*
 * Marks an enum field with the attachment parameters required for one inventory document code,
 * optionally limited by a ForKnd string. It reads them back through the base attribute's generic
 * lookup, narrowed to this attribute type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL.Attributes
{
    /// <summary>
    /// Several of these may sit on one field, one per document code, because AllowMultiple is true.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = true)]
    public class RequiredDocCodeParamsAttribute : DocCodeParamsAttribute
    {
        public RequiredDocCodeParamsAttribute(InventoryDocumentCodes docCode, params AttachmentParam[] attParams) : base()
        {
            // An explicit null array leaves ParamsSet untouched; an empty params list still stores
            // the code with an empty list.
            if (attParams != null)
                ParamsSet = new KeyValuePair<InventoryDocumentCodes, List<AttachmentParam>>(docCode, attParams.ToList());
        }

        public RequiredDocCodeParamsAttribute(InventoryDocumentCodes docCode, string forKnd, params AttachmentParam[] attParams) : base()
        {
            if (attParams != null)
                ParamsSet = new KeyValuePair<InventoryDocumentCodes, List<AttachmentParam>>(docCode, attParams.ToList());
            // Set regardless of whether attParams was null.
            ForKnd = forKnd;
        }

        /// <summary>
        /// Same lookup as the optional variant, but typed to this attribute, so only required
        /// entries come back.
        /// </summary>
        public static (KeyValuePair<InventoryDocumentCodes, List<AttachmentParam>>?, string)[] GetAttachParamsFor<T>(T value)
            => GetAttachParamsFor<T, RequiredDocCodeParamsAttribute>(value);
    }
}
