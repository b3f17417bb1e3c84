using System;
using System.Globalization;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Tax.FormInfrastructure.NameCreators
{
    /// <summary>
    /// Имя (идентификатор) файла налогоплательщика вида R_T_A_K_O_GGGGMMDD_N: префикс и подпрефикс
    /// документа, код налогового органа, через который передается файл, код конечного получателя,
    /// ИНН и КПП (у физического лица только ИНН), дата и GUID.
    /// </summary>
    public class TaxNameCreator : IFormNameCreator
    {
        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog)
        {
            var isIndividual = Convert.ToBoolean(paramsCatalog.GetParameter(FormNameCreateParams.IsIndividual));
            var date = Convert.ToDateTime(paramsCatalog.GetParameter(FormNameCreateParams.Date));
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}_{3}_{4}{5}_{6:yyyyMMdd}_{7}",
                paramsCatalog.GetParameter(FormNameCreateParams.Prefix),
                paramsCatalog.GetParameter(FormNameCreateParams.SubPrefix),
                paramsCatalog.GetParameter(FormNameCreateParams.RelayTaxCode),
                paramsCatalog.GetParameter(FormNameCreateParams.TargetTaxCode),
                paramsCatalog.GetParameter(FormNameCreateParams.Inn),
                isIndividual ? string.Empty : paramsCatalog.GetParameter(FormNameCreateParams.Kpp),
                date,
                paramsCatalog.GetParameter(FormNameCreateParams.Guid));
        }
    }
}
