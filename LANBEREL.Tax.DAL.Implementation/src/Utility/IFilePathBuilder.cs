using System;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Implementation.Utility
{
    /// <summary>
    /// Filerendszerben elhelyezendő file elérési út elkészítését végző osztály.
    /// </summary>
    internal interface IFilePathBuilder
    {
        #region IFilePathBuilder Members

        /// <summary>
        /// Dokumentum elérési útjának elkészítése.
        /// </summary>
        /// <param name="companyName">Cég neve.</param>
        /// <param name="documentName">Dokumentum neve.</param>
        /// <param name="direction">Irány.</param>
        /// <param name="creationDate">Létrehozás dátuma.</param>
        /// <returns>Legenerált elérési út.</returns>
        string GetPathForDocument(string companyName, string documentName, Direction direction, DateTime creationDate);

        /// <summary>
        /// Dokumentum meghatalmazásának elérési útjának elkészítése.
        /// </summary>
        /// <param name="companyName">Cég neve.</param>
        /// <param name="documentName">Dokumentum neve.</param>
        /// <param name="direction">Irány.</param>
        /// <param name="creationDate">Létrehozás dátuma.</param>
        /// <returns>Legenerált elérési út.</returns>
        string GetPathForDocumentProcuration(string companyName, string documentName, Direction direction, DateTime creationDate);

        /// <summary>
        /// IonOnline lista elérési útjának elkészítése.
        /// </summary>
        /// <param name="companyName">Cég neve.</param>
        /// <param name="reportName">Riport neve.</param>
        /// <param name="type">AppService típusa (<see cref="IonOnlineServiceType"/>).</param>
        /// <param name="creationDate">Létrehozás dátuma.</param>
        /// <returns>Legenerált elérési út.</returns>
        string GetPathForIonOnlineReport(string companyName, string reportName, IonOnlineServiceType type, DateTime creationDate);

        /// <summary>
        /// Párosított Mime elérési útjának elkészítése.
        /// </summary>
        /// <param name="companyName">Cég neve.</param>
        /// <param name="messageIdentifier">Üzenet azonosítója.</param>
        /// <param name="direction">Irány.</param>
        /// <param name="creationDate">Létrehozás dátuma.</param>
        /// <returns>Legenerált elérési út.</returns>
        string GetPathForMime(string companyName, string messageIdentifier, Direction direction, DateTime creationDate);

        /// <summary>
        /// Aláírás elérési útjának elkészítése.
        /// </summary>
        /// <param name="companyName">Cég neve.</param>
        /// <param name="signatureName">Aláírás neve.</param>
        /// <param name="creationDate">Létrehozás dátuma.</param>
        /// <returns>Legenerált elérési út.</returns>
        string GetPathForSignature(string companyName, string signatureName, DateTime creationDate);

        /// <summary>
        /// Tömörített elérési útjának elkészítése.
        /// </summary>
        /// <param name="companyName">Cég neve.</param>
        /// <param name="messageIdentifier">Üzenet azonosítója.</param>
        /// <param name="direction">Irány.</param>
        /// <param name="creationDate">Létrehozás dátuma.</param>
        /// <returns>Legenerált elérési út.</returns>
        string GetPathForZip(string companyName, string messageIdentifier, Direction direction, DateTime creationDate);

        /// <summary>
        /// Útvonal elérési útjának elkészítése.
        /// </summary>
        /// <param name="companyName">Cég neve.</param>
        /// <param name="routeIdentifier">Útvonal azonosítója.</param>
        /// <returns>Legenerált elérési út.</returns>
        string GetPathForRoute(string companyName, string routeIdentifier);

        /// <summary>
        /// Nyomtatvány elérési útjának elkészítése.
        /// </summary>
        /// <param name="companyName">Cég neve.</param>
        /// <param name="routeIdentifier">Útvonal azonosítója.</param>
        /// <param name="knd">Nyomtatványkód.</param>
        /// <param name="version">Nyomtatvány verzió.</param>
        /// <returns>Legenerált elérési út.</returns>
        string GetPathForTemplate(string companyName, string routeIdentifier, string knd, decimal? version);

        /// <summary>
        /// Átvétel elérési útjának elkészítése.
        /// </summary>
        /// <param name="companyIdentifier">Cég azonosítója.</param>
        /// <param name="transferIdentifier">Átvétel azonosítója.</param>
        /// <returns>Legenerált elérési út.</returns>
        string GetPathForTransfer(string companyIdentifier, string transferIdentifier);

        #endregion IFilePathBuilder Members
    }
}
