using System;
using System.IO;
using TORDALOR.Net.MIME.Container;
using TORDALOR.Net.MIME.Entities;

namespace TORDALOR.Net.MIME
{
    /// <summary>
    /// Письмо MIME: главная сущность с заголовком письма и его вложения.
    /// </summary>
    public class Mime
    {
        private readonly MimeEntity _mainEntity;

        /// <summary>
        /// Пустое письмо; <paramref name="generateMessageId"/> - сразу задать уникальный
        /// Message-ID.
        /// </summary>
        public Mime(bool generateMessageId)
        {
            _mainEntity = new MimeEntity();
            if (generateMessageId) _mainEntity.MessageID = "<" + Guid.NewGuid().ToString("N") + "@" + Environment.MachineName + ">";
        }

        private Mime(MimeEntity mainEntity)
        {
            _mainEntity = mainEntity;
        }

        public MimeEntity MainEntity
        {
            get { return _mainEntity; }
        }

        /// <summary>
        /// Вложения письма в порядке следования, включая главную сущность, если она сама -
        /// вложение. Набор строится заново при каждом обращении.
        /// </summary>
        public MimeEntityCollection Attachments
        {
            get
            {
                var attachments = new MimeEntityCollection();
                _mainEntity.CollectAttachments(attachments);
                return attachments;
            }
        }

        /// <summary>
        /// Разбирает письмо из потока, начиная с его текущей позиции.
        /// </summary>
        public static Mime Parse(Stream stream)
        {
            byte[] buffer;
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                buffer = copy.ToArray();
            }
            return new Mime(MimeEntity.Parse(buffer, 0, buffer.Length));
        }

        /// <summary>
        /// Разбирает письмо и пишет данные первого вложения в <paramref name="dataStream"/> с
        /// его текущей позиции; поток обрезается по концу данных и возвращается на эту позицию.
        /// </summary>
        public static Mime Parse(Stream stream, Stream dataStream)
        {
            var mime = Parse(stream);
            var attachments = mime.Attachments;
            if (attachments.Count > 0)
            {
                long position = dataStream.Position;
                attachments[0].DataToStream(dataStream);
                dataStream.SetLength(dataStream.Position);
                dataStream.Position = position;
            }
            return mime;
        }

        /// <summary>
        /// То же, что <see cref="Parse(Stream, Stream)"/>, с начала обоих потоков.
        /// </summary>
        public static Mime ParseFromStart(Stream stream, Stream dataStream)
        {
            stream.Position = 0;
            dataStream.Position = 0;
            return Parse(stream, dataStream);
        }

        public void ToStream(Stream stream)
        {
            _mainEntity.ToStream(stream);
        }

        public void ToFile(string fileName)
        {
            using (var file = File.Create(fileName))
            {
                ToStream(file);
            }
        }
    }
}
