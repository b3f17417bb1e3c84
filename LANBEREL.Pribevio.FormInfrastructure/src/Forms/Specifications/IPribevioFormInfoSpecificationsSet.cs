using System;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms.Specifications
{
    /// <summary>
    /// Спецификации для выбора форм ФСС.
    /// </summary>
    public interface IPribevioFormInfoSpecificationsSet
    {
        /// <summary>
        /// Формы, действующие на текущую дату
        /// </summary>
        ISpecification<IPribevioFormInfo> ActualForms { get; }

        /// <summary>
        /// Форма указанного типа и версии
        /// </summary>
        ISpecification<IPribevioFormInfo> ByTypeAndVersion(FormType formType, string version);

        /// <summary>
        /// Формы, действовавшие на указанную дату
        /// </summary>
        ISpecification<IPribevioFormInfo> ByYearAndQuart(DateTime date);
    }
}
