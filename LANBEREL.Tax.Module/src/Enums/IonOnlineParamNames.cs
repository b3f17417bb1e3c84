using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.Module.Enums
{
    /// <summary>
    /// Параметры заявлений электронных взаимодействий.
    /// </summary>
    public enum IonOnlineParamNames
    {
        /// <summary>
        /// None has no StringValue, so it has no parameter key. All other members map to the string
        /// key used in the wizard context.
        /// </summary>
        None,
        /// <summary>
        /// Подключение
        /// </summary>
        [StringValue("Connection")]
        Connection,

        /// <summary>
        /// Наименование компании
        /// </summary>
        [StringValue("CompanyName")]
        CompanyName,

        /// <summary>
        /// Юридический адрес компании
        /// </summary>
        [StringValue("CompanyAddress")]
        CompanyAddress,

        /// <summary>
        /// ИНН компании
        /// </summary>
        [StringValue("CompanyInn")]
        CompanyInn,

        /// <summary>
        /// КПП компании
        /// </summary>
        [StringValue("CompanyKpp")]
        CompanyKpp,

        /// <summary>
        /// Список кодов ИФНС
        /// </summary>
        [StringValue("TaxCollection")]
        TaxDepartmentsCodesCollection,

        /// <summary>
        /// Код ИФНС
        /// </summary>
        [StringValue("SelectedTaxDepartmentCode")]
        SelectedTaxDepartmentCode,

        /// <summary>
        /// Сертификат
        /// </summary>
        [StringValue("ConnectionCertThumbprint")]
        ConnectionCertThumbprint,

        /// <summary>
        /// Выбранная услуга
        /// </summary>
        [StringValue("SelectedServiceType")]
        SelectedServiceType,

        /// <summary>
        /// Дата начала периода
        /// </summary>
        [StringValue("ReportingFromDate")]
        ReportingFromDate,

        /// <summary>
        /// Дата конца периода
        /// </summary>
        [StringValue("ReportingToDate")]
        ReportingToDate,

        /// <summary>
        /// Список КБК
        /// </summary>
        [StringValue("KBKCollection")]
        KBKCollection,

        /// <summary>
        /// Список выбранных КБК
        /// </summary>
        [StringValue("SelectedKBKList")]
        SelectedKBKList,

        /// <summary>
        /// Использовать области платежа
        /// </summary>
        [StringValue("UsePaymentGrouping")]
        UsePaymentGrouping,

        /// <summary>
        /// Выбранный вид детализации
        /// </summary>
        [StringValue("SelectedDetalizationType")]
        SelectedDetalizationType,

        /// <summary>
        /// Печать отчета
        /// </summary>
        [StringValue("IsPrintableVersion")]
        IsPrintableVersion,

        /// <summary>
        /// Формат отчета 
        /// </summary>
        [StringValue("ReportFormat")]
        ReportFormat,

        /// <summary>
        /// Контент отчета 
        /// </summary>
        [StringValue("ReportContent")]
        ReportContent,

        /// <summary>
        /// Наименование отчета 
        /// </summary>
        [StringValue("ReportName")]
        ReportName,

        /// <summary>
        /// Выбранный год
        /// </summary>
        [StringValue("ReportYear")]
        ReportYear
    }
}
