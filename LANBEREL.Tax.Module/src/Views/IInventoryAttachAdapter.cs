using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Attachment with its content and signatures. It owns the Content stream, so callers must not
    /// read Content after Dispose.
    /// </summary>
    public interface IInventoryAttachAdapter : IDisposable
    {
        /// <summary>
        /// Получить имя вложения
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Получить содержимое файла (потока)
        /// </summary>
        Stream Content { get; }

        /// <summary>
        /// Получить подписи
        /// </summary>
        ICollection<IInventoryAttachSignAdapter> Signs { get; }
    }
}
