using System;
using System.IO;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Адаптер вложений для обмена
    /// </summary>
    internal class ExchangeAttachmentAdapter : IDisposable
    {
        private readonly Func<Stream> _getContentFunc;
        private Stream _content;
        private readonly string _fileName;
        private readonly Guid _identifier;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="fileName">Наименование файла</param>
        /// <param name="identifier">Уникальный идентификатор</param>
        /// <param name="getContentFunc">Функция для получения данных по требованию</param>
        public ExchangeAttachmentAdapter(
            string fileName,
            Guid identifier,
            Func<Stream> getContentFunc)
        {
            _fileName = fileName;
            _identifier = identifier;
            _getContentFunc = getContentFunc;
        }

        /// <summary>
        /// Наименование файла
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
        }

        /// <summary>
        /// Содержимое файла
        /// </summary>
        public Stream Content
        {
            get
            {
                // The content is fetched once on first access and cached. If the factory returns
                // null, it is called again on the next access.
                if (_content == null)
                {
                    _content = _getContentFunc();
                }

                return _content;
            }
        }

        /// <summary>
        /// Уникальный идентификатор
        /// </summary>
        public Guid Identifier
        {
            get { return _identifier; }
        }

        /// <summary>
        /// <see cref="IDisposable"/> 
        /// </summary>
        public void Dispose()
        {
            // Only a stream that was actually fetched is disposed; the adapter never calls the
            // factory on dispose.
            if (_content != null)
            {
                _content.Dispose();
            }
        }
    }
}
