/*
 * Groups the document adapters of one exchange and shows header fields taken from the first
 * document: company title, route KPP, region name and department code. Deselecting the group also
 * deselects each of its documents, while selecting it leaves them unchanged. Highlighting cannot
 * be switched off while the group is selected. Region names come from a caller-supplied function
 * keyed by the route's tax-code prefix.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.WPF.Common;

using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Tax.Module.Views
{
    public class ExchangeAdapter: PropertyChangedObject, IExchangeAdapter
    {
        private bool _isSelected;
        private List<IDocumentAdapter> _documents;
        private string _companyName;
        private bool _isDetailsShown;
        private bool _isHighlighted;
        private readonly Func<string, string> _getRegionNameFunc;

        /// <summary>
        /// The list must be non-empty, because First() throws on an empty list. CompanyName is read
        /// once here and is not updated if Documents is replaced later.
        /// </summary>
        public ExchangeAdapter(Func<string, string> getRegionNameFunc, List<IDocumentAdapter> documents)
        {
            _getRegionNameFunc = getRegionNameFunc;
            Documents = documents;
            CompanyName = documents.First().GetAdaptedItem().RelatedMessage?.RelatedConnection?.Company.Title;
        }

        public List<IDocumentAdapter> Documents
        {
            get { return _documents; }
            set
            {
                _documents = value;
                RaisePropertyChanged(() => Documents);
            }
        }

        public string CompanyName
        {
            get
            {
                return _companyName;
            }
            set
            {
                _companyName = value;
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
                if (!_isSelected)
                {
                    foreach (var document in Documents)
                    {
                        document.IsSelected = value;
                    }
                }
            }
        }

        public bool IsHighLighted
        {
            get { return _isHighlighted; }
            set
            {
                // While the group is selected, only true is stored, so the highlight stays on. The
                // notification is raised in every case.
                if (!IsSelected || value)
                    _isHighlighted = value;
                RaisePropertyChanged(() => IsHighLighted);
            }
        }

        public string RouteKpp
        {
            get
            {
                return _documents.First().GetAdaptedItem().RelatedRoute.KppString;
            }
        }

        public string RegionName
        {
            get
            {
                // Uses the first two characters of the tax code as the region key: for example,
                // "7701" gives "77". A code shorter than two characters makes Substring throw.
                var region = _documents.First().GetAdaptedItem().RelatedRoute.TaxCode.Substring(0, 2);
                return _getRegionNameFunc(region);
            }
        }

        public string DepartmentCode
        {
            get
            {
                var document = _documents.First().GetAdaptedItem();
                // Example: a code of 12 with relay 0 gives "0012". Relay 5 with code 12 gives
                // "0005/0012". A code of 0 gives an empty string whatever the relay is.
                if (document.TaxDepartmentCode == 0)
                    return string.Empty;
                if (document.RelayTaxDepartmentCode == 0)
                    return document.TaxDepartmentCode.ToString("0000");
                return string.Format("{0}/{1}", document.RelayTaxDepartmentCode.ToString("0000"), document.TaxDepartmentCode.ToString("0000"));
            }
        }

        public bool DetailsShown
        {
            get { return _isDetailsShown; }
            set
            {
                _isDetailsShown = value;
                RaisePropertyChanged(() => DetailsShown);
            }
        }
    }
}
