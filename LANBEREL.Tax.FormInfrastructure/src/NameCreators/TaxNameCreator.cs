using System;
using System.Globalization;
using System.Linq;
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
            // The form controller hands the names of FormNameParamsFactory (TaxType, TaxSubtype,
            // GUID); the other callers hand Prefix, SubPrefix and Guid, or the KppFrom set.
            var isIndividual = Convert.ToBoolean(Get(paramsCatalog, FormNameCreateParams.IsIndividual, FormNameCreateParams.IsInfoPerson));
            var date = Convert.ToDateTime(Get(paramsCatalog, FormNameCreateParams.Date, FormNameCreateParams.CreationDate));
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}_{3}_{4}{5}_{6:yyyyMMdd}_{7}",
                Get(paramsCatalog, FormNameCreateParams.Prefix, FormNameCreateParams.TaxType, FormNameCreateParams.OperatorCode),
                Get(paramsCatalog, FormNameCreateParams.SubPrefix, FormNameCreateParams.TaxSubtype, FormNameCreateParams.AdditionalInfo),
                Get(paramsCatalog, FormNameCreateParams.RelayTaxCode, FormNameCreateParams.KppThrough),
                Get(paramsCatalog, FormNameCreateParams.TargetTaxCode, FormNameCreateParams.KppTo),
                paramsCatalog.GetParameter(FormNameCreateParams.Inn),
                isIndividual ? string.Empty : Get(paramsCatalog, FormNameCreateParams.Kpp, FormNameCreateParams.KppFrom),
                date,
                Get(paramsCatalog, FormNameCreateParams.Guid, FormNameCreateParams.GUID));
        }

        private static object Get(IParamsCatalog<FormNameCreateParams> paramsCatalog, params FormNameCreateParams[] names)
        {
            return names.Select(name => paramsCatalog.GetParameter(name)).FirstOrDefault(value => value != null);
        }
    }
}
