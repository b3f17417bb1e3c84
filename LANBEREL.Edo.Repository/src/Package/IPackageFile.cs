using System;
using System.IO;

namespace LANBEREL.Edo.Repository.Package {
    /// <summary>
    /// Описывает низкоуровневый объект пакета обмена, имеющего файлоподобную структуру
    /// </summary>
    public interface IPackageFile : IDisposable {
        /// <summary>
        /// Получает или задает имя файла
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Получает или задает содержимое файла
        /// </summary>
        Stream ContentAsStream { get; set; }
        /// <summary>
        /// Array view of the same content as ContentAsStream.
        /// </summary>
        byte[] ContentAsArray { get; set; }

        /// <summary>
        /// Lets callers check for content before reading either view.
        /// </summary>
        bool HasContent { get; }

        /// <summary>
        /// Clears the file content while keeping the file object.
        /// </summary>
        void Reset();

        IPackageFile Clone();
    }
}
