/*
 * Rebuilds parsed tax file names so that the INN and KPP are the representative's, taken from a
 * procuration. When there is no representative, the parsed name is returned unchanged. Every
 * public method parses the name first, so a malformed name fails before any procuration is looked
 * up.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.Repository.Misc;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility
{
  public class FileNameTransformsFactory : IFileNameTransformsFactory
  {
    private readonly IProcurationService _procurationService;

    public FileNameTransformsFactory(IProcurationService procurationService)
    {
      this._procurationService = procurationService;
    }

    /// <summary>
    /// The representative comes from the procuration service for this connection and route. A CEO
    /// connection never gets one.
    /// </summary>
    public XmlTaxFileName GetTransformXmlFileName(
      string xmlFileName,
      IConnection connection,
      ITaxRoute targetRoute)
    {
      XmlTaxFileName xmlTaxFileName = XmlTaxFileName.Parse(xmlFileName);
      Representative representativeInfo = this.GetRepresentativeInfo(connection, targetRoute);
      if (representativeInfo != null)
        xmlTaxFileName = new XmlTaxFileName(xmlTaxFileName.TaxType, xmlTaxFileName.TaxSubtype, representativeInfo.Inn, this.GetKppForFileName(xmlTaxFileName.Kpp, connection, targetRoute, representativeInfo), xmlTaxFileName.RelayTaxCode, xmlTaxFileName.TargetTaxCode, xmlTaxFileName.Date, xmlTaxFileName.Guid, representativeInfo.IsIndividual);
      return xmlTaxFileName;
    }

    /// <summary>
    /// Unlike the overload above, this one takes the representative from the supplied procuration
    /// bytes and does not check whether the connection is the CEO.
    /// </summary>
    public XmlTaxFileName GetTransformXmlFileName(
      string xmlFileName,
      IConnection connection,
      ITaxRoute targetRoute,
      byte[] procurationContent)
    {
      XmlTaxFileName xmlTaxFileName = XmlTaxFileName.Parse(xmlFileName);
      Representative representative = Representative.GetRepresentative(procurationContent);
      if (representative != null)
        xmlTaxFileName = new XmlTaxFileName(xmlTaxFileName.TaxType, xmlTaxFileName.TaxSubtype, representative.Inn, this.GetKppForFileName(xmlTaxFileName.Kpp, connection, targetRoute, representative), xmlTaxFileName.RelayTaxCode, xmlTaxFileName.TargetTaxCode, xmlTaxFileName.Date, xmlTaxFileName.Guid, representative.IsIndividual);
      return xmlTaxFileName;
    }

    /// <summary>
    /// Same as the XML tax name transform, but applied to query file names. The prefix, subprefix,
    /// tax codes, date and GUID are kept from the parsed name.
    /// </summary>
    public XmlQueryFileName GetTransformXmlQueryName(
      string xmlFileName,
      IConnection connection,
      ITaxRoute targetRoute)
    {
      XmlQueryFileName xmlQueryFileName = XmlQueryFileName.Parse(xmlFileName);
      Representative representative = this.GetRepresentativeInfo(connection, targetRoute);
      if (representative != null)
        xmlQueryFileName = new XmlQueryFileName(xmlQueryFileName.Prefix, xmlQueryFileName.SubPrefix, representative.Inn, this.GetKppForFileName(xmlQueryFileName.Kpp, connection, targetRoute, representative), xmlQueryFileName.TargetTaxCode, xmlQueryFileName.RelayTaxCode, xmlQueryFileName.Date, xmlQueryFileName.Guid);
      return xmlQueryFileName;
    }

    public TextTaxFileName GetTransformTextFileName(
      string xmlFileName,
      IConnection connection,
      ITaxRoute targetRoute)
    {
      TextTaxFileName textTaxFileName = TextTaxFileName.Parse(xmlFileName);
      Representative representativeInfo = this.GetRepresentativeInfo(connection, targetRoute);
      if (representativeInfo != null)
        textTaxFileName = new TextTaxFileName(representativeInfo.Inn, this.GetKppForFileName(textTaxFileName.Kpp, connection, targetRoute, representativeInfo), textTaxFileName.RelayTaxCode, textTaxFileName.TargetTaxCode, textTaxFileName.Year, textTaxFileName.Counter, representativeInfo.Inn.Length == 12);
      return textTaxFileName;
    }

    /// <summary>
    /// Returns null for a CEO connection. Otherwise the procuration content for the route is turned
    /// into a representative.
    /// </summary>
    private Representative GetRepresentativeInfo(IConnection connection, ITaxRoute route)
    {
      if (connection.IsCeo)
        return null;
      return Representative.GetRepresentative(this._procurationService.GetProcurationContent(connection, route));
    }

    /// <summary>
    /// The rules are checked in order and the first match wins. No representative keeps the current
    /// KPP. Changing the representative to match the route uses the route's KPP. Changing the
    /// procuration to match the route keeps the current KPP, but only when the representative's INN
    /// equals the represented entity's INN. Otherwise the procuration's KPP is used.
    /// </summary>
    private string GetKppForFileName(
      string currentKpp,
      IConnection connection,
      ITaxRoute targetRoute,
      Representative representativeInfo)
    {
      if (representativeInfo == null)
        return currentKpp;
      if (connection.ChangeProcurationRepresentativeAcordingRoute)
        return targetRoute.KppString;
      if (connection.ChangeProcurationAcordingRoute && representativeInfo.RepresentedEntityInn == representativeInfo.Inn)
        return currentKpp;
      // A blank KPP is rejected only for a representative that is not an individual. For an
      // individual, the blank value is returned as it is.
      if (!representativeInfo.IsIndividual && representativeInfo.Kpp.IsNullEmptyOrWhiteSpace())
        throw new System.Exception("В доверенности не указан КПП. Импорт невозможен.");
      return representativeInfo.Kpp;
    }
  }
}
