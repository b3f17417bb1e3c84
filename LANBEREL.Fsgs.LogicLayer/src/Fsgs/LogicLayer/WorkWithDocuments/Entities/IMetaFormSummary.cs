using System;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities
{
    /// <summary>
    /// Сводка по метаформе
    /// </summary>
    public interface IMetaFormSummary
    {
        /// <summary>
        /// Атрибуты из сводного рапорта
        /// </summary>
        ISummaryAttributesCollection Attributes { get; }

        /// <summary>
        /// Содержимое метафомы
        /// </summary>
        byte[] MetaFormContent { get; }

        /// <summary>
        /// Наименование метаформы
        /// </summary>
        string Name { get; }

        /// <summary>
        /// ОКУД метаформы
        /// </summary>
        string Okud { get; }

        /// <summary>
        /// Код метаформы
        /// </summary>
        ulong Code { get; }

        /// <summary>
        /// Размер метаформы
        /// </summary>
        long Size { get; }

        /// <summary>
        /// Имя файла метаформы
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Дата, с которой действует метаформа
        /// </summary>
        DateTime? DateStart { get; }

        /// <summary>
        /// ИДП метаформы
        /// </summary>
        ulong? Idp { get; }
    }
}
