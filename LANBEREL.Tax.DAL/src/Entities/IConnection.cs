/*
 * Describes a connection entity: its company, signer certificates and thumbprints, mail settings,
 * a procuration stream and a set of tax routes. Validation attributes from Enterprise Library and
 * project validators sit on the properties, so a validator run over an IConnection checks them.
 * Routes is read-only as a collection; it changes only through AddRoute, RemoveRoute and
 * ClearRoutes.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Tax.DAL.Enums;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Tax.DAL.Validators;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Сущность "Соединение"
    /// </summary>
    public interface IConnection : IConnectionWithSync
    {
        bool IsIndividual { get; }

        /// <summary>
        /// Validation fails with the message shown when Company is null.
        /// </summary>
        [NotNullValidator(MessageTemplate = "Компания не указана")]
        ICompany Company { get; set; }

        /// <summary>
        /// Bounds 1 and 46 go to the project's length validator, and the tag names the field in its
        /// messages.
        /// </summary>
        [StringLengthNullableValidator(1, 46, Tag = "Идентификатор")]
        string Order693Guid { get; set; }

        string OperatorId { get; }

        X509Certificate2 CeoCertificate { get; }

        string CeoCertificateThumbprint { get; }

        X509Certificate2 AccountantCertificate { get; set; }

        string AccountantCertificateThumbprint { get; set; }

        X509Certificate2 SysDocsSignerCertificate { get; }

        SignerRole SysDocsSignBy { get; }

        [EmailValidator(true, Tag = "Электронная почта")]
        string Email { get; set; }

        string LegalName { get; }

        [DependentTaxCodeValidator]
        string OneWindowTaxCode { get; set; }

        [RoutesValidator]
        IEnumerable<ITaxRoute> Routes { get; }

        void AddRoute(ITaxRoute route);

        /// <summary>
        /// This overload builds the route from a KPP string and a tax code and returns it. The void
        /// overload instead takes a ready route.
        /// </summary>
        ITaxRoute AddRoute(string kpp, string taxCode);

        void RemoveRoute(ITaxRoute route);

        void ClearRoutes();

        bool IsCeo { get; set; }

        [ProcurationValidator]
        Stream ProcurationContent { get; }

        void ClearProcuration();

        bool IsProcurationChanged { get; }

        bool ChangeProcurationAcordingRoute { get; set; }

        bool ChangeProcurationRepresentativeAcordingRoute { get; set; }
        bool UseProcurationForAllRoutes { get; set; }

        bool CanExchangeMail { get; set; }

        long LastSyncTransactionNumber { get; set; }

        IConnection RepresentedBy { get; set; }

        bool CanCustomSign { get; set; }
        bool ConnectionRegistered { get; set; }
        string AdditionalRegistrationMessage { get; set; }
    }
}
