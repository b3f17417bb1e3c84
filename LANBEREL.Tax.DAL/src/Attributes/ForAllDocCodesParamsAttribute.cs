/*
 * Declares an abstract field attribute that can be applied several times per field. Each instance
 * carries a list of attachment parameters and a KND string. The static reader collects every
 * attribute of subtype P from the enum fields whose value equals the given value. When none is
 * found, it still returns a single entry with an empty list and an empty KND, so callers always
 * receive at least one element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Reflection;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Attributes 
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = true)]
    public abstract class ForAllDocCodesParamsAttribute : Attribute
    {
        public string ForKnd { get; protected set; } = String.Empty;

        private List<AttachmentParam> _forallParams;
        public List<AttachmentParam> ForallParams
        {
            get => _forallParams;
            set => _forallParams = value;
        }

        public ForAllDocCodesParamsAttribute(params AttachmentParam[] attParams)
        {
            // When a null array is passed explicitly, ForallParams stays null rather than becoming
            // an empty list.
            if (attParams != null)
            {
                ForallParams = attParams.ToList();
            }
        }

        protected static (List<AttachmentParam> ForAllParams, string ForKnd)[] GetForAllAttachParams<T, P>(T value) where P : ForAllDocCodesParamsAttribute
        {
            var rawParams = EnumAttributeReader.GetMembers(value.GetType()).Where(f => f.GetValue(null).Equals(value))
                .SelectMany(f => (P[])f.GetCustomAttributes(typeof(P), false)).ToArray();

            if (rawParams == null || rawParams.Length == 0)
            {
                return new (List<AttachmentParam> ForAllParams, string ForKnd)[]{ (new List<AttachmentParam>(), string.Empty) };
            }

            // Each attribute found yields one tuple, so a field carrying two P attributes produces
            // two entries.
            return rawParams.Select(a => (a.ForallParams, a.ForKnd)).ToArray();
        }
    }
}
