/*
 * Flags that choose which parts of a document body to refresh. All is 15, which is 1+2+4+8.
 * IndifierUpdate is 0, and HasFlag returns true for 0 on every value.
 */
using System;

namespace LANBEREL.Edo.LogicLayer.Enums
{
    [Flags]
    public enum UpdateDocBodyMode
    {
        All = 15,
        IndifierUpdate = 0,
        ConectionInfoUpdate = 1,
        SpecopInfoUpdate = 2,
        ContractingPartyInfoUpdate = 4,
        DocumentInfoUpdate = 8,
    }
}
