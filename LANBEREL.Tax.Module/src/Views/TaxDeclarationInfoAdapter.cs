/*
 * Reads summary values of a tax declaration out of a document stream and exposes them as read-only
 * properties. The constructor stores the form info, stream, search service and connection, then
 * runs one extraction pass. Refresh swaps in a new stream and reruns the same pass, so the
 * properties always reflect the last stream supplied. How the sender name is built depends on
 * whether the connection is for an individual.
 */
using System.IO;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Utility;

namespace LANBEREL.Tax.Module.Views
{
    public class TaxDeclarationInfoAdapter : ITaxDeclarationInfoAdapter
    {
        private readonly ISearchParamEngineService _searchService;
        private readonly IFormInfo _formInfo;
        private readonly IConnection _connection;
        public TaxDeclarationInfoAdapter(IFormInfo formInfo, Stream docContent, ISearchParamEngineService searchService, IConnection connection)
        {
            _searchService = searchService;
            _formInfo = formInfo;
            _docContent = docContent;
            _connection = connection;

            // This call reads _docContent and the injected services, so it must stay after all the
            // assignments above.
            FillParametr();
        }

        public string DeclarationInfo { get; private set; }
        public string FileId { get; private set; }
        public string DateDoc { get; private set; }
        public string VersForm { get; private set; }
        public string KND { get; private set; }
        public string SenderName { get; private set; }
        public string INN { get; private set; }
        public string KPP { get; private set; }

        public bool IsJuridical
        {
            get; private set;
        }

        private void FillParametr()
        {

            // The label comes from the form info, not from the stream, so it is the only value
            // unaffected by Refresh.
            DeclarationInfo = (_formInfo.Label);
            // Each lookup uses an as-cast, so a result that is not a string leaves the property
            // null instead of throwing.
            DateDoc = _searchService.GetParamValue(_docContent, TaxParamNames.DateDoc) as string;
            VersForm = _searchService.GetParamValue(_docContent, TaxParamNames.VersForm) as string;
            KND = _searchService.GetParamValue(_docContent, TaxParamNames.KND) as string;
            INN = _searchService.GetParamValue(_docContent, TaxParamNames.INN) as string;
            KPP = _searchService.GetParamValue(_docContent, TaxParamNames.KPP) as string;
            FileId = _searchService.GetParamValue(_docContent, TaxParamNames.FileId) as string;

            // This is re-evaluated on every pass, so a later Refresh picks up the connection's
            // current state.
            IsJuridical = !_connection.IsIndividual;
            if (IsJuridical)
            {
                SenderName =
                     _searchService.GetParamValue(_docContent, TaxParamNames.OrgName) as string;
            }
            else
            {
                // For individuals, three name parameters are concatenated with single spaces
                // between them.
                SenderName =
                     _searchService.GetParamValue(_docContent, TaxParamNames.IndivLastName) as string + " ";
                SenderName +=
                     _searchService.GetParamValue(_docContent, TaxParamNames.IndivFirstName) as string + " ";
                SenderName +=
                     _searchService.GetParamValue(_docContent, TaxParamNames.IndivSecondName) as string;
            }
        }

        /// <summary>
        /// All properties are overwritten, so values from the previous stream do not survive.
        /// </summary>
        public void Refresh(Stream refreshedContent)
        {

            _docContent = refreshedContent;            
            FillParametr();

        }
    
        /// <summary>
        /// Unlike the other fields this one is not readonly, because Refresh replaces it.
        /// </summary>
        private Stream _docContent;
    }
}
