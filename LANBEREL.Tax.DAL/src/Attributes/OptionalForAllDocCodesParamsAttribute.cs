/*
 * Marks an enum field with attachment parameters that may accompany every inventory document code,
 * with an optional ForKnd string. It reads them back through the base attribute's generic lookup,
 * narrowed to this attribute type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL.Attributes
{
    /// <summary>
    /// AllowMultiple is false, so a field holds at most one such list. The per-code variants allow
    /// many.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class OptionalForAllDocCodesParamsAttribute : ForAllDocCodesParamsAttribute
    {
        public OptionalForAllDocCodesParamsAttribute(params AttachmentParam[] attParams) : base()
        {
            // Only an explicit null keeps ForallParams at the base default; no extra arguments
            // yield an empty list.
            if (attParams != null)
                ForallParams = attParams.ToList();
        }

        public OptionalForAllDocCodesParamsAttribute(string forKnd, params AttachmentParam[] attParams) : base()
        {
            if (attParams != null)
                ForallParams = attParams.ToList();
            ForKnd = forKnd;
        }

        /// <summary>
        /// Each result pairs a parameter list with a string.
        /// </summary>
        public static (List<AttachmentParam>, string)[] GetForAllAttachParams<T>(T value)
        {
            return GetForAllAttachParams<T, OptionalForAllDocCodesParamsAttribute>(value);
        }
    }
}
