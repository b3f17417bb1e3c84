/*
 * Form-wide settings: a Sign flag, a report validation mode of always, prompt or skip, and a
 * NotEmpty flag.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public interface IMetaFormSettings
    {
        bool Sign { get; }
        ReportValidationMode Validation { get; }
        bool NotEmpty { get; }
    }
}
