/*
 * Marks an enum field with the attachment parameters that may accompany one inventory document
 * code, optionally limited by a ForKnd string. It reads them back through the base attribute's
 * generic lookup, narrowed to this attribute type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL.Attributes
{
    /// <summary>
    /// AllowMultiple is true, so one field can carry several of these attributes, each with its own
    /// document code.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = true)]
    public class OptionalDocCodeParamsAttribute : DocCodeParamsAttribute
    {
        public OptionalDocCodeParamsAttribute(InventoryDocumentCodes docCode, params AttachmentParam[] attParams) : base()
        {
            // ParamsSet keeps its base default only when null is passed explicitly. Calling with
            // no extra arguments gives an empty array, and so a pair with an empty list.
            if (attParams != null)
                ParamsSet = new KeyValuePair<InventoryDocumentCodes, List<AttachmentParam>>(docCode, attParams.ToList());
        }

        public OptionalDocCodeParamsAttribute(InventoryDocumentCodes docCode, string forKnd, params AttachmentParam[] attParams) : base()
        {
            if (attParams != null)
                ParamsSet = new KeyValuePair<InventoryDocumentCodes, List<AttachmentParam>>(docCode, attParams.ToList());
            // ForKnd is assigned even when the null check skipped ParamsSet.
            ForKnd = forKnd;
        }

        /// <summary>
        /// Passes this attribute type as the second type argument. Each tuple pairs a nullable
        /// code-to-parameters entry with a string.
        /// </summary>
        public static (KeyValuePair<InventoryDocumentCodes, List<AttachmentParam>>?, string)[] GetAttachParamsFor<T>(T value)
            => GetAttachParamsFor<T, OptionalDocCodeParamsAttribute>(value);
    }
}
