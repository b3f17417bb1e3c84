/*
 * Template for saving an edited PFR document. The public save writes the new bytes into the
 * document's content stream, optionally through a transform, and only then calls the derived
 * InternalSave with the includes and attachments, so the derived step always sees the new content.
 * The content overloads are virtual, and the transformed one delegates to the plain one, so
 * overriding the plain overload also changes the transformed path. CreateInfo parses the content
 * and turns the result into a document info.
 */
using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Parsing;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Базовая стратегия сохранения документа: обновляет содержимое документа и передает его
    /// вместе с включениями и вложениями производной стратегии.
    /// </summary>
    public abstract class BaseDocSaveStrategy : IPfrDocSaveStrategy
    {
        protected readonly IDocumentCheckService _documentCheckService;
        protected readonly IDocumentInfoFactory _docInfoFactory;
        protected readonly IDocumentParsingService _parsingService;

        protected BaseDocSaveStrategy(IDocumentCheckService documentCheckService, IDocumentInfoFactory docInfoFactory, IDocumentParsingService parsingService)
        {
            _documentCheckService = documentCheckService;
            _docInfoFactory = docInfoFactory;
            _parsingService = parsingService;
        }

        /// <summary>
        /// Записывает новое содержимое в документ (через преобразование, если оно задано) и сохраняет
        /// документ с включениями и вложениями.
        /// </summary>
        public void SaveDocumentWithIncludes(IDocument document, byte[] actualDocumentContent, ITransform<byte[]> transform,
                                             IEnumerable<IDocument> includeDocuemnts, IEnumerable<IDocument> attachments)
        {
            // A null transform stores the bytes as given; actualDocumentContent must not be null
            // on either path.
            if (transform == null)
            {
                UpdateDocumentContent(document, actualDocumentContent);
            }
            else
            {
                UpdateDocumentContent(document, actualDocumentContent, transform);
            }
            InternalSave(document, includeDocuemnts, attachments);
        }

        protected abstract void InternalSave(IDocument document, IEnumerable<IDocument> includeDocuemnts, IEnumerable<IDocument> attachments);

        protected virtual void UpdateDocumentContent(IDocument document, byte[] actualDocumentContent)
        {
            // Truncating first matters when the new content is shorter: for example, 10 old bytes
            // and 4 new ones would otherwise leave 6 stale bytes at the end.
            document.Content.SetLength(0);
            document.Content.Write(actualDocumentContent, 0, actualDocumentContent.Length);
            // The stream is rewound so the next reader starts at the first byte.
            document.Content.Position = 0;
        }

        protected virtual void UpdateDocumentContent(IDocument document, byte[] actualDocumentContent, ITransform<byte[]> transform)
        {
            UpdateDocumentContent(document, transform.Transform(actualDocumentContent));
        }

        /// <summary>
        /// Разбирает документ и создает по нему описание для обмена.
        /// </summary>
        protected IDocumentInfo CreateInfo(IDocument document)
        {
            // Rewound before parsing because a previous write leaves the position at the end, and
            // rewound again afterwards so later readers start from the beginning.
            document.Content.Position = 0;
            IPFRDocParsingData parsingData = _parsingService.Parse(document.Content, document.FileName);
            document.Content.Position = 0;
            return _docInfoFactory.CreateDocumentInfo(document, parsingData.Type, parsingData.RsvZeroCalculated, parsingData.Year,
                parsingData.RegNumber, parsingData.Correction, parsingData.CorrectionNumber, parsingData.PeriodCode);
        }
    }
}
