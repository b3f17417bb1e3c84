/*
 * Keys for the values held in an exchange actions context: the current message, outgoing
 * documents, document type, connection, target exchange, certificate data, and a range of services
 * and factories. Each member's StringValue attribute equals its own name, so the string form and
 * the enum name match. The values run from 0 to 22 without gaps.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.LogicLayer.Enums
{
    /// <summary>
    /// To add a key, append the next number and a StringValue that matches its name, so the numbers
    /// stay consecutive.
    /// </summary>
    public enum ExchangeActionsContextParams
    {
        [StringValue("CurrentMessage")]
        CurrentMessage = 0,
        [StringValue("OutDocumentsList")]
        OutDocumentsList = 1,
        [StringValue("DocumentType")]
        DocumentType = 2,
        [StringValue("Connection")]
        Connection = 3,
        [StringValue("SerializationService")]
        SerializationService = 4,
        [StringValue("PackageFileFacadeService")]
        PackageFileFacadeService = 5,
        [StringValue("DocumentTransformFactory")]
        DocumentTransformFactory = 6,
        [StringValue("ExchangeFactory")]
        ExchangeFactory = 7,
        [StringValue("EDOSettingsService")]
        EDOSettingsService = 8,
        [StringValue("DalFacade")]
        DalFacade = 9,
        [StringValue("TargetExchange")]
        TargetExchange = 10,
        [StringValue("PostServerCertificateData")]
        PostServerCertificateData = 11,
        [StringValue("VarResources")]
        VarResources = 12,
        [StringValue("ReportingStatistic")]
        ReportingStatistic = 13,
        [StringValue("SearchParamService")]
        SearchParamService = 14,
        [StringValue("WcfFactory")]
        WcfFactory = 15,
        [StringValue("ContentParserFactory")]
        ContentParserFactory = 16,
        [StringValue("EventAggregator")]
        EventAggregator = 17,
        [StringValue("RoleDetector")]
        RoleDetector = 18,
        [StringValue("CryptoService")]
        CryptoService = 19,
        [StringValue("IdentityService")]
        IdentityService = 20,
        [StringValue("DocumentSummaryService")]
        DocumentSummaryService = 21,
        [StringValue("PackBuildService")]
        PackBuildService = 22,
    }
}
