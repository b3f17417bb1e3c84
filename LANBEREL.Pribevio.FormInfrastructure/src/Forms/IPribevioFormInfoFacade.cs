using System;
using LANBEREL.Pribevio.Repository.Enums;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
    /// <summary>
    /// Выбор формы ФСС: действующей, по типу и версии, по отчетному периоду.
    /// </summary>
    public interface IPribevioFormInfoFacade
    {
        IPribevioFormInfo GetActualForm(FormType formType);
        IPribevioFormInfo GetFormByTypeAndVersion(FormType formType, string version);
        IPribevioFormInfo GetFormByYearAndQuart(DateTime date, FormType formType);
    }
}
