/*
 * Describes one arithmetic-logic control of a form: an unsigned id, a name, condition, rule and
 * period clause strings, a precision byte, a decimal Fault, and an Optional or Required type.
 */
using System;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormControl
    {
        uint Id { get; }
        string Name { get; }
        string Condition { get; }
        string Rule { get; }
        string PeriodClause { get; }
        byte Precision { get; }
        Decimal Fault { get; }
        ArithLogicControlType Type { get; }
    }
}
