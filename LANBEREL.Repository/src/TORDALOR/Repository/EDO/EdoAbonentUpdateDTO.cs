namespace TORDALOR.Repository.EDO
{
    /// <summary>
    /// Ответ сервера на проверку контрагентов: коды абонентов, данные которых изменились
    /// </summary>
    public class EdoAbonentUpdateDTO
    {
        public string[] IdentifiersAbonentsToUpdate { get; set; }
    }
}
