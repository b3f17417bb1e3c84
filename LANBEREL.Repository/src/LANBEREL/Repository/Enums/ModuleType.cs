/*
 * Modules of the application; FriendlyName points the type at Resources. The first twelve members
 * each carry an EnumDescription code, a StringValue display abbreviation and a SortOrderPriority
 * that equals their zero-based position, from Tax at 0 to Infrastructure at 11.
 */
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.Reflection.Attributes;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Тип модуля
  /// </summary>
  [FriendlyName(typeof (Resources))]
  public enum ModuleType
  {
    [EnumDescription("TAX")]
    [StringValue("ФНС")]
    [SortOrderPriority(0)]
    Tax,
    [EnumDescription("PFR")]
    [StringValue("ПФР")]
    [SortOrderPriority(1)]
    Pfr,
    [EnumDescription("PRIBEVIO")]
    [StringValue("ФСС")]
    [SortOrderPriority(2)]
    Pribevio,
    [EnumDescription("FSGS")]
    [StringValue("ФСГС")]
    [SortOrderPriority(3)]
    Fsgs,
    [EnumDescription("EDO")]
    [StringValue("ЭДО")]
    [SortOrderPriority(4)]
    Edo,
    [EnumDescription("Аналитика")]
    [StringValue("Аналитика")]
    [SortOrderPriority(5)]
    Analisys,
    [EnumDescription("ContractorsCheck")]
    [StringValue("Проверка контрагентов")]
    [SortOrderPriority(6)]
    ContractorsCheck,
    [EnumDescription("OrgStructure")]
    [StringValue("Структура организации")]
    [SortOrderPriority(7)]
    OrgStructure,
    [EnumDescription("FSRAR")]
    [StringValue("ФСРАР")]
    [SortOrderPriority(8)]
    Fsrar,
    [EnumDescription("CALVINIA")]
    [StringValue("РосТруд")]
    [SortOrderPriority(9)]
    CalviNia,
    [EnumDescription("TALREFEN")]
    [StringValue("РПН")]
    [SortOrderPriority(10)]
    Talrefen,
    [EnumDescription("INFRASTRUCTURE")]
    [StringValue("Инфраструктура")]
    [SortOrderPriority(11)]
    Infrastructure,

    /// <summary>
    /// PribevioAndPfr and every member after it have no attributes, so they have no code, display
    /// text or sort priority. All values are implicit, so inserting a member above any point shifts
    /// every later number.
    /// </summary>
    PribevioAndPfr,

    /// <summary>
    /// None equals 13, not zero, so default(ModuleType) is Tax, not None.
    /// </summary>
    None,
    Doc,
    Ref,
    FRMO,
    Reports,
    RSBU,
    OtherEco,
    HiddenMessagesArchive,
    LkPprb,
    PFR_DECLARATION,
    PfrExchange,
    PfrReportManagement,
    SelfRegisterEdit,
    UchetKonvert
  }
}
