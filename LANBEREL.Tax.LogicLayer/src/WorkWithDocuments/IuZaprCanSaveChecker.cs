/*
 * Checks, before saving, whether a document's XML can be recognised and analysed, and collects any
 * failure as an error message instead of throwing.
 */
using System.IO;

using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Utility.Temp;
using LANBEREL.Resources.Tax;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Проверка запроса
    /// </summary>
    public class IuZaprCanSaveChecker : ICanSaveChecker
    {
        private ISearchParamEngineService _searchService;
        
        public IuZaprCanSaveChecker(ISearchParamEngineService searchService)
        {
            _searchService = searchService;
        }

        #region ICanSaveChecker Members

        /// <summary>
        /// Проверка условий сохранения. 
        /// </summary>
        /// <param name="documentName">Имя документа</param>
        /// <param name="documentContent">Тело документа</param>
        /// <returns>Результат проверки</returns>
        public IDocumentCanSaveResult CanSaveCheck(string documentName, Stream documentContent)
        {
            long startDocPosition = documentContent.Position;
            // The two lambdas rewind the stream to 0 for the analysis and put back the caller's
            // starting position when the section ends, including when the result is returned from
            // inside it.
            using (new EnterLeaveSection(() => { documentContent.Position = 0; }, () => { documentContent.Position = startDocPosition; }))
            {
                DocumentCanSaveResult mainRes = new DocumentCanSaveResult();

                try
                {
                    // An unrecognised format, where Create returns null, adds a fixed error text.
                    // Any exception from creating or running the analyzer adds its message, so the
                    // check itself does not throw. An empty result means Analyze completed.
                    ICreateQuery5Analyzer analyzer = new CreateQuery5Analyzer();
                    var query5Analyzer = analyzer.Create(documentContent);
                    if (query5Analyzer != null)
                    {
                        query5Analyzer.Analyze();
                    }
                    else
                    {
                        mainRes.AddErrorDescription(Text.XmlQueryUnknownResponseFormat_Error);
                    }
                }
                catch (System.Exception exc)
                {
                    mainRes.AddErrorDescription(exc.Message);
                }

                return mainRes;
            }
        }

        #endregion
    }
}
