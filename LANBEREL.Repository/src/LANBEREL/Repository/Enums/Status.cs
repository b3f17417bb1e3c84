/*
 * Statuses of an employee or subject, each with an EnumDescription caption. Values 1 to 6 are tax
 * residency codes, 7 to 10 are employment statuses, and Unknown is 0 and the default. All values
 * are explicit, so the numbers do not depend on member order.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Статус сотрудника/субьекта
  /// </summary>
  public enum Status
  {
    [EnumDescription("Не задано")]
    Unknown = 0,
    /// <summary>
    /// Each residency caption begins with its own numeric value, e.g. Resident = 1 reads "1 - ...".
    /// </summary>
    [EnumDescription("1 - налогоплательщик является налоговым резидентом РФ")]
    Resident = 1,
    [EnumDescription("2 - налогоплательщик не является налоговым резидентом РФ")]
    NotResident = 2,
    [EnumDescription("3 - налогоплательщик - высококвалифицированный специалист не является налоговым резидентом РФ")]
    NotResidentHighlyQualifiedSpecialist = 3,
    [EnumDescription("4 - налогоплательщик - участник Государственной программы по оказанию содействия добровольному переселению в РФ соотечественников, проживающих за рубежом (член экипажа судна, плавающего под Государственным флагом РФ), не является налоговым резидентом РФ")]
    NotResidentOther = 4,
    [EnumDescription("5 - налогоплательщик - иностранный гражданин( лицо без гражданства) признан беженцем или получил временное убежище на территории РФ, не является налоговым резидентом РФ")]
    ForeignCitizenRefugee = 5,
    [EnumDescription("6 - налогоплательщик - иностранный гражданин осуществляет трудовую деятельность по найму в РФ на основании патента")]
    ForeignCitizenWorker = 6,
    /// <summary>
    /// Employment statuses of a worker, used by the registry forms: main job, free-lance, part-time
    /// job, dismissed.
    /// </summary>
    [EnumDescription("Основное место работы")]
    Master = 7,
    /// <summary>
    /// Free is 8, following Master = 7, and continues the employment statuses.
    /// </summary>
    [EnumDescription("Внештатный")]
    Free = 8,
    [EnumDescription("Совместитель")]
    PartTimer = 9,
    /// <summary>
    /// IsDismissed, 10, is the highest value defined.
    /// </summary>
    [EnumDescription("Уволен")]
    IsDismissed = 10
  }
}
