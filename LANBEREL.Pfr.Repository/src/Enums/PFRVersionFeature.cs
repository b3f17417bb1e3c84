/*
 * Bit-flag set of version features, where values combine with bitwise OR and each bit is tested on
 * its own.
 */
using System;
using LANBEREL.Utility.Reflection.Attributes;

namespace LANBEREL.Pfr.Repository.Enums
{
    [Flags]
    public enum PFRVersionFeature
    {
        None = 0,

        /// <summary>
        /// Подтверждение прохождения документа через сервер 
        /// </summary>
        [FeatureEnabledFrom("3.0.537.0", "3.0.389.0")]
        ConfirmFromServer = 1,

        RsvAdvCombinationChecked = 1 << 1,

        /// <summary>
        /// Both defined bits set, so the value is 3.
        /// </summary>
        Combined = RsvAdvCombinationChecked | ConfirmFromServer,
    }
}
