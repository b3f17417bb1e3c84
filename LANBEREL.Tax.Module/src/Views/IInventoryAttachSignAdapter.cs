using System;
using System.IO;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Signature file of an attachment. Identifier links the signature to its attachment, and
    /// Dispose releases the Content stream.
    /// </summary>
    public interface IInventoryAttachSignAdapter : IDisposable
    {
        /// <summary>
        /// Получить имя подписи
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Получить содержимое файла подписи (потока)
        /// </summary>
        Stream Content { get; }

        /// <summary>
        /// Получить идентификатор вложения
        /// </summary>
        Guid Identifier { get; }
    }
}
