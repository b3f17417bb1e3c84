/*
 * Base for builders of letter exchange packages: it reports Letter as the package type and keeps
 * the serialization service, so subclasses can parse the letter's XML content. It also checks
 * whether that content asks for the attachments to be signed in the reply.
 */
using System;
using System.Linq;
using Edo.Repository.Xml.Format.LETTER;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    /// <summary>
    /// Базовый генератор обменных пакетов для писем
    /// </summary>
    public abstract class BaseLetterDocExCreator : BaseDocExCreator
    {
        /// <summary>
        /// Shared with subclasses and used here to turn the letter's content into the Файл XML
        /// model.
        /// </summary>
        protected ISerializationService _serializationService;

        public BaseLetterDocExCreator(IEdoDalFacade dalFacade, ISerializationService serialService)
            : base(dalFacade)
        {
            _serializationService = serialService;
        }

        protected override DocumentExchangeType CreatedExchangeType
        {
            // Every builder derived from this class reports Letter as the type of exchange it
            // produces.
            get { return DocumentExchangeType.Letter; }
        }

        /// <summary>
        /// Были ли запрошены подписи к вложения в ответном письме
        /// </summary>
        /// <param name="letter">Запрашиваемое письмо</param>
        /// <returns></returns>
        protected bool ReqRespSignForAttach(IDocument letter)
        {
            // A missing letter, or one with no attachments, returns false before anything is
            // deserialized, so the content is parsed only when there is something to sign.
            if (letter.IsNull() || letter.Attachments.Count() == 0)
                return false;

            // Parses the whole content and follows Документ.СвПисьм.СвТребОтвПодп down to its
            // НаПодпись list; the answer is true only when that list exists and holds at least one
            // entry.
            var an = _serializationService.Deserialize<Файл>(letter.Content)
                                          .Документ.СвПисьм.СвТребОтвПодп
                                          .With(n => n.НаПодпись);
            return an.IsNotNull() && an.Count > 0;
        }
    }
}
