using System;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Pfr.Repository.Helpers;

namespace LANBEREL.Pfr.LogicLayer.Utility
{
    /// <summary>
    /// Базовый класс фабрики для по работе с файлами для конкретной версии формата ПФР файлов
    /// </summary>
    internal abstract class VersionFactory : IVersionFactory
    {
        #region IVersionFactoryService Members

        public abstract PackageVersion Version
        {
            get;
        }

        /// <summary>
        /// The content type is filled only when absent, so a value set earlier survives. Type must
        /// have a value by this point, because .Value is read.
        /// </summary>
        public virtual void UpdatePFRFile(IDocumentInfo pfrFile)
        {
            if (!pfrFile.ContentType.HasValue)
                pfrFile.ContentType = DocumentTypeClass.GetDocumentTypeContent(pfrFile.Type.Value, pfrFile.OriginalFileName);
        }

        #endregion
    }

    /// <summary>
    /// Фабрика для версии ПФР файлов 1.0
    /// </summary>
    internal class VersionFactory_1_0 : VersionFactory
    {
        public override PackageVersion Version 
        {
            get { return PackageVersion.Ver_1_0; }
        }

        /// <summary>
        /// Type and Signatures are set before the base call, because the base call reads
        /// Type.Value.
        /// </summary>
        public override void UpdatePFRFile(IDocumentInfo pfrFile)
        {
            //HACK: На этом моменте для ответов заполняются две подписи в соответствии с форматом ПФР-файлов версии 1.0
            if (pfrFile.PFRDocumentType.IsAbonentInformationFile())
            {
                var resultDocumentType = pfrFile.PFRDocumentType.ConvertToDocumentType();
                // The AbonentInformationXML type needs two signers, accountant and manager; other
                // abonent information types need only the manager.
                var signers = resultDocumentType == DocumentType.PackageIS
                    ? new[] { SignerRole.Accountant, SignerRole.CEO }
                            : new[] { SignerRole.CEO };
                pfrFile.Type = resultDocumentType;
                pfrFile.Signatures = signers;

            }
            if (pfrFile.PFRDocumentType.IsLetterFile())
            {
                // A letter with no signers gets a one-element array holding the default SignerRole
                // value.
                if (pfrFile.Signatures.Length == 0)
                {
                    pfrFile.Signatures = new SignerRole[1];
                }
                pfrFile.Type = pfrFile.PFRDocumentType.ConvertToDocumentType();
            }
            base.UpdatePFRFile(pfrFile);
        }
    }

    /// <summary>
    /// Фабрика для версии ПФР файлов 1.2
    /// </summary>
    internal class VersionFactory_1_2 : VersionFactory
    {
        public override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_2; }
        }

        public override void UpdatePFRFile(IDocumentInfo pfrFile)
        {
            // Version 1.2 always overwrites the signatures with the manager alone, whatever they
            // were before.
            pfrFile.Type = pfrFile.PFRDocumentType.ConvertToDocumentType();
            pfrFile.Signatures = new[] { SignerRole.CEO };
            base.UpdatePFRFile(pfrFile);
        }
    }

    /// <summary>
    /// Репозиторий для работы с файлами для соответствующих версий формата ПФР файлов
    /// </summary>
    internal static class VersionRepository
    {
        public static IVersionFactory GetVersionFactory(PackageVersion version)
        {
            switch (version)
            {
                case PackageVersion.Ver_1_0:
                    return new VersionFactory_1_0();
                case PackageVersion.Ver_1_2:
                    return new VersionFactory_1_2();
                default:
                    // Only versions 1.0 and 1.2 are supported; any other value throws.
                    throw new ArgumentException("version");
            }
        }

        /// <summary>
        /// Обновление документа с учетом его версии по логике версии документа
        /// </summary>
        /// <param name="pfrFile">Документ</param>
        /// <param name="version">Версия для которой осуществляется обновление</param>
        public static void UpdatePFRFile(IDocumentInfo pfrFile, PackageVersion version)
        {
            var factory = GetVersionFactory(version);
            factory.UpdatePFRFile(pfrFile);
        }
    }
}
