using System.IO;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает информацию полей файла отчетности.
    /// </summary>
    public interface ITaxDeclarationInfoAdapter
    {
        /// <summary>
        /// Возвращает информацию предоставленной отчетности.
        /// </summary>
        string DeclarationInfo { get; }

        /// <summary>
        /// Возвращает дату создания документа.
        /// </summary>
        string DateDoc { get; }

        /// <summary>
        /// Возвращает версию формы.
        /// </summary>
        string VersForm { get; }

        /// <summary>
        /// Возвращает код формы документа.
        /// </summary>
        string KND { get; }

        /// <summary>
        /// Возвращает имя отправителя документа.
        /// </summary>
        string SenderName { get; }

        /// <summary>
        /// Возвращает инн отправителя.
        /// </summary>
        string INN { get; }

        /// <summary>
        /// Возвращает кпп отправителя.
        /// </summary>
        string KPP { get; }

        /// <summary>
        /// Возвращает уникальный идентификатор файла.
        /// </summary>
        string FileId { get; }

        /// <summary>
        /// Возвращает значение, являтеся ли отправитель юрлицом.
        /// </summary>
        bool IsJuridical { get; }

        /// <summary>
        /// Обновляет поля документа
        /// </summary>
        /// <param name="refreshedContent">Поток с документом</param>
        void Refresh(Stream refreshedContent);
    }
}
