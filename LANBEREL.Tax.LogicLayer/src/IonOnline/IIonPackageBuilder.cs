using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace LANBEREL.Tax.LogicLayer.IonOnline
{
    /// <summary>
    /// Формирователь пакетов системы ИОН ОН.
    /// </summary>
    public interface IIonPackageBuilder
    {
        /// <summary>
        /// Получить тело контейнера пакета.
        /// </summary>
        /// <returns>Упакованный пакет.</returns>
        byte[] GetPackage();

        /// <summary>
        /// Очистить от старых данных.
        /// </summary>
        /// <returns>Построитель.</returns>
        IIonPackageBuilder Clear();

        /// <summary>
        /// Установить кодировку.
        /// </summary>
        /// <param name="encoding">Кодировка.</param>
        /// <returns>Построитель.</returns>
        IIonPackageBuilder SetEncoding(Encoding encoding);

        /// <summary>
        /// Добавить строчку в заголовок.
        /// </summary>
        /// <param name="headerKey">Имя заголовка.</param>
        /// <param name="headerValue">Значение заголовка.</param>
        /// <returns>Построитель.</returns>
        IIonPackageBuilder AddHeader(string headerKey, string headerValue);

        /// <summary>
        /// Добавления в пакет содержимого.
        /// </summary>
        /// <param name="content">Содердимое.</param>
        /// <returns>Построитель.</returns>
        IIonPackageBuilder AddContent(string content);

        /// <summary>
        /// Добавить подписанного в пакет содержимого.
        /// </summary>
        /// <param name="content">Содержимое.</param>
        /// <param name="signCert">Сертификат подписи.</param>
        /// <returns>Построитель.</returns>
        IIonPackageBuilder AddSignedContent(string content, X509Certificate2 signCert);
    }
}
