using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы запроса корректировки организации перед сохранением
    /// </summary>
    public class CorrectCompanyBeforeSaveInfoEventArg
    {
        /// <summary>
        /// Сохраняемая организация
        /// </summary>
        public ICompany Company { get; set; }

        /// <summary>
        /// Признак отмены сохранения (выставляет подписчик)
        /// </summary>
        public bool IsHalt { get; set; }
    }
}
