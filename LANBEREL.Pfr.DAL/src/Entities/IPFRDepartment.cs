using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.DAL.Validators;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Resources;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.Pfr.DAL.Entities
{
  /// <summary>
  /// Подразделение ПФР
  /// </summary>
  public interface IPFRDepartment : IEntity
  {
    /// <summary>
    /// Package version used when exchanging with this department.
    /// </summary>
    PackageVersion PackageVersion { get; set; }
    /// <summary>
    /// Название подразделения
    /// </summary>
    [StringLengthNullableValidator(1, 50)]
    string Name { get; set; }

    /// <summary>
    /// Режим функционирования
    /// </summary>
    PFRMode PFRMode { get; set; }

    /// <summary>
    /// Идентификатор подразделения
    /// </summary>
    string PFRCode { get; }

    /// <summary>
    /// Часовой пояс
    /// </summary>
    short? TimeZone { get; set; }

    /// <summary>
    /// E-mail
    /// </summary>
    [EmailValidator(true)]
    string Email { get; set; }

    /// <summary>
    /// Регистрационный номер
    /// </summary>
    [DepCodeValidator]
    string RegistrationNumber { get; set; }

    /// <summary>
    /// Сертификаты, которые надо использовать для подписи и проверки
    /// </summary>
    IEnumerable<IPfrDepartmentCertificate> Certificates { get; }

    /// <summary>
    /// A single thumbprint, kept alongside the Certificates list.
    /// </summary>
    string CertThumbprint { get; }

    /// <summary>
    /// These three setters take one certificate, several certificates, or only thumbprints.
    /// </summary>
    void SetCertificate(X509Certificate2 certificate);

    void SetCertificates(IEnumerable<X509Certificate2> certificates);

    void SetCertificates(IEnumerable<string> thumbprints);
  }

  /// <summary>
  /// The thumbprint is read-only, while the certificate object itself can be assigned separately.
  /// </summary>
  public interface IPfrDepartmentCertificate
  {
    string CertificateThumbprint { get; }

    X509Certificate2 Certificate { get; set; }
  }
}
