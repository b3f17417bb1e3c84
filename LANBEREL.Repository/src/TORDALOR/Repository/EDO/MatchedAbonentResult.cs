namespace TORDALOR.Repository.EDO
{
    /// <summary>
    /// Результат поиска абонентов ЭДО по ИНН и наименованию
    /// </summary>
    public class MatchedAbonentResult
    {
    }
}
