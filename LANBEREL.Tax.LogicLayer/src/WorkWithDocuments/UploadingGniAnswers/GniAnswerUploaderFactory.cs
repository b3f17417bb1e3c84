/*
 * Chooses the concrete uploader for a batch of answer documents from two values that
 * ISearchParamEngineService reads out of the first document's Content: the package UID and the
 * format version. Only the first document is inspected, so the whole batch is handled as if every
 * document shared its UID and version. Each supported UID and version pair maps to one uploader
 * class. Any other pair ends in an exception whose message carries the UID, plus the version when
 * the UID is known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.UploadingGniAnswers
{
    public class GniAnswerUploaderFactory : IGniAnswerUploaderFactory
    {
        #region Fields

        private readonly ISearchParamEngineService _searchParamService;

        #endregion

        #region Constructors and Destructors

        public GniAnswerUploaderFactory(ISearchParamEngineService searchParamService)
        {
            _searchParamService = searchParamService;
        }

        #endregion

        #region IGniAnswerUploaderFactory Members

        public IGniAnswerUploader GetUploader(IEnumerable<IDocument> answersDocuments)
        {
            // First() throws InvalidOperationException when answersDocuments is empty, before any
            // uploader is chosen.
            string answerUID =
                (string)_searchParamService.GetParamValue(answersDocuments.First().Content, TaxParamNames.Пакет_UID);
            string answerVersion =
                (string)_searchParamService.GetParamValue(answersDocuments.First().Content, TaxParamNames.Версия);
            switch (answerUID)
            {
                case "1160080":
                    switch (answerVersion)
                    {
                        // Versions 5.05 and 5.06 get separate classes because each deserializes
                        // into a Файл type from its own XmlRepresentation namespace.
                        case "5.05":
                            return new GniAnswerUploader_1160080_505();
                        case "5.06":
                            return new GniAnswerUploader_1160080_506();
                        default:
                            throw new Exception(string.Format("Нельзя выгрузить данные по ответу {0} версии {1}",
                                                              answerUID, answerVersion));
                    }
                case "1166107":
                    switch (answerVersion)
                    {
                        case "5.03":
                            return new GniAnswerUploader_1166107_503();
                        default:
                            throw new Exception(string.Format("Нельзя выгрузить данные по ответу {0} версии {1}",
                                                              answerUID, answerVersion));
                    }
                default:
                    throw new Exception(string.Format("Нельзя выгрузить данные по ответу {0}",
                                                      answerUID));
            }
        }

        #endregion
    }
}
