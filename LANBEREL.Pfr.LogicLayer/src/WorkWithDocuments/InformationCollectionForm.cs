/*
 * Holds a fixed table that pairs each of three document types with a letter kind and a theme
 * string. The constructor is private, so the entries in Items are the only instances, and every
 * property is read-only.
 */
using System.Collections.Generic;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments
{
    public sealed class InformationCollectionForm
    {
        private InformationCollectionForm(PFRDocumentType documentType, PFRLetterKind letterKind, string theme)
        {
            DocumentType = documentType;
            LetterKind = letterKind;
            Theme = theme;
        }

        /// <summary>
        /// Тип документа как в нашем дизайнере
        /// </summary>
        public PFRDocumentType DocumentType { get; }

        /// <summary>
        /// Значение вида письма в нашем дизайнере и классе Репозитория
        /// </summary>
        public PFRLetterKind LetterKind { get; }

        /// <summary>
        /// Тема письма
        /// </summary>
        public string Theme { get; }

        /// <summary>
        /// Themes are not unique: the first and third entries share the same theme, so only
        /// DocumentType or LetterKind tells them apart.
        /// </summary>
        public static IEnumerable<InformationCollectionForm> Items = new[]
        {
            new InformationCollectionForm(PFRDocumentType.OperativeInformationCollectionOnWages, PFRLetterKind.EMInformationCollectionOnWages,"Информация о заработной плате"),
            new InformationCollectionForm(PFRDocumentType.OperativeInformationIncentivePayments, PFRLetterKind.EMInformationIncentivePayments,"Стимулирующие выплаты"),
            new InformationCollectionForm(PFRDocumentType.OperativeInformationAccruals, PFRLetterKind.EMInformationAccruals, "Информация о заработной плате")
        };
    }
}
