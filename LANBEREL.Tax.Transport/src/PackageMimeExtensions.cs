using System.IO;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.Transport.Packages;

namespace LANBEREL.Tax.Transport
{
    public static class PackageMimeExtensions
    {
        /// <summary>
        /// Записывает пакет в содержимое сообщения: письмо строится по полям сообщения (IMessage.ToMime),
        /// zip-архив пакета становится его данными.
        /// </summary>
        /// <param name="package">Пакет</param>
        /// <param name="message">Сообщение, содержимое которого заменяется</param>
        /// <param name="distort">Признак отправки искаженных (тестовых) пакетов; искажение задаётся режимом
        /// пакета <see cref="IPackage.GetDistortMode"/>, который здесь не применяется</param>
        /// <param name="db">Фасад DAL: в нём сообщению создаётся исходящий трансфер, который забирает отправка почты</param>
        public static void SaveAsMimeToMessage(this IPackage package, IMessage message, bool distort, ITaxDalFacade db)
        {
            var mime = message.ToMime();
            using (var zip = new MemoryStream())
            {
                package.Write(zip);
                zip.Position = 0;
                mime.MainEntity.DataStream = zip;

                message.ClearContent();
                mime.ToStream(message.Content);
            }
            message.Content.Position = 0;
            db.Repositories.TransferRepository.Save(db.Repositories.TransferRepository.CreateOutgoingTransfer(message));
        }
    }
}
