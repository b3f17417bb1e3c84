/*
 * Marks an enum field with attachment parameters required for every inventory document code and
 * reads them back via the base generic lookup. Unlike the optional counterpart it has no ForKnd
 * constructor, so ForKnd stays at the base default.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL.Attributes
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class RequiredForAllDocCodesParamsAttribute : ForAllDocCodesParamsAttribute
    {
        public RequiredForAllDocCodesParamsAttribute(params AttachmentParam[] attParams) : base()
        {
            // A null array skips the assignment; an empty one sets an empty list.
            if (attParams != null)
                ForallParams = attParams.ToList();
        }

        public static (List<AttachmentParam>, string)[] GetForAllAttachParams<T>(T value)
        {
            return GetForAllAttachParams<T, RequiredForAllDocCodesParamsAttribute>(value);
        }
    }
}
