using System;

namespace LANBEREL.Utility.Reflection.Attributes
{
    /// <summary>
    /// Display and processing order of an enum member (or of a view class).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
    public class SortOrderPriorityAttribute : Attribute
    {
        public SortOrderPriorityAttribute(int priority)
        {
            Priority = priority;
        }

        public int Priority { get; private set; }

        /// <summary>
        /// Priority of the member; 0 when it has no SortOrderPriority.
        /// </summary>
        public static int GetPriorityFor<T>(T value) where T : struct
        {
            var member = value as Enum;
            if (member == null)
                return 0;
            var attribute = EnumAttributeReader.GetAttribute<SortOrderPriorityAttribute>(member);
            return attribute != null ? attribute.Priority : 0;
        }
    }
}
