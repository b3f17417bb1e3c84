/*
 * Holds string constants in two classes: name prefixes in EdoNameConstants and function codes in
 * InvoiceFunctionConstants. Several prefixes begin with another one: UpdSellerPrefix starts with
 * UpdPrefix, and each MARK or Tabacoo value starts with the value before it. So a StartsWith match
 * against these must try the longer prefix first, or it will report the shorter one.
 */
namespace LANBEREL.Edo.Repository.Const {
  public class EdoNameConstants {
    public const string LetterFileNamePrefix = "LETTER";
    /// <summary>
    /// UPD768 and Upd768 are separate members with different values, because C# names are
    /// case-sensitive.
    /// </summary>
    public const string UPD768 = "ON_NKORSCHFDOPPOK";
    public const string UPD768TabacooPrefix = "ON_NKORSCHFDOPPOKMARK";
    public const string Upd768 = "ON_NKORSCHFDOPPR";
    public const string UpdPrefix = "ON_SCHFDOP";
    public const string UpdSellerPrefix = "ON_SCHFDOPPR";
    public const string UpdSeller1115131Prefix = "ON_NSCHFDOPPR";
    public const string UpdSeller1115131TabacooPrefix = "ON_NSCHFDOPPRMARK";
    public const string UpdCustomerPrefix = "ON_SCHFDOPPOK";
    public const string UpdCustomer1115132Prefix = "ON_NSCHFDOPPOK";
    public const string UpdCustomer1115132TabacooPrefix = "ON_NSCHFDOPPOKMARK";
    public const string CorrUpdPrefix = "ON_KORSCHFDOP";
    public const string CorrUpdSellerPrefix = "ON_KORSCHFDOPPR";
    public const string CorrUpdCustomerPrefix = "ON_KORSCHFDOPPOK";
    public const string InvoiceSellerPrefix = "DP_TOVTORGPR";
    public const string InvoiceCustomerPrefix = "DP_TOVTORGPOK";
    public const string JobFlowExecutorPrefix = "DP_REZRUISP";
    public const string JobFlowPrefix = "DP_REZRUZAK";
    public const string KND1175014 = "DP_PRIRASXPRIN";
    public const string KND1175014MARK = "DP_PRIRASXPRINMARK";
    public const string KND1175015 = "DP_PRIRASXDOP";
    public const string KND1175015MARK = "DP_PRIRASXDOPMARK";
  }
  
  /// <summary>
  /// Each value equals its member's identifier. Some contain others: СЧФДОП holds both СЧФ and ДОП,
  /// and КСЧФДИС starts with КСЧФ.
  /// </summary>
  public class InvoiceFunctionConstants {
    public const string СЧФ = "СЧФ";
    public const string СЧФДОП = "СЧФДОП";
    public const string ДОП = "ДОП";
    public const string КСЧФ = "КСЧФ";
    public const string КСЧФДИС = "КСЧФДИС";
    public const string ДИС = "ДИС";
    public const string СвИСЗК = "СвИСЗК";
    public const string СвИСРК = "СвИСРК";
    public const string СвРК = "СвРК";
    public const string СвЗК = "СвЗК"; 
  }
}
