/*
 * Groups one main document and the adapters for its related documents into a single exchange row
 * for a WPF view. The constructor points each child adapter's Parent back at the exchange.
 * CreationDate, ContractingParty and CompanyName are recomputed from the main document on every
 * read. Selecting the exchange highlights it and pushes the same selection value down to every
 * child. A highlight cannot be cleared while the exchange stays selected.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Resources.Edo;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Edo.Module.Views
{
    public class ExchangeAdapter : PropertyChangedObject, IExchangeAdapter
    {
        private bool _isSelected, _isDetailsShown, _isHighlighted;
        /// <summary>
        /// Set once in the constructor and read only by ContractingParty here; it is protected so
        /// derived classes can see it.
        /// </summary>
        protected readonly MessageDirection _direction;
        public ExchangeAdapter(MessageDirection direction, IDocument mainDocument, List<IDocumentAdapter> documents)
        {
            _direction = direction;
            MainDocument = mainDocument;
            Documents = documents;
            // Only adapters in the list at construction get Parent set; any added later keep
            // whatever Parent they had.
            Documents.ForEach(d=>d.Parent = this);
        }

        public List<IDocumentAdapter> Documents { get; private set; }

        public DateTime CreationDate
        {
            get { return MainDocument.CreationDate.UtcToLocal(); }
        }

        public string ContractingParty
        {
            get
            {
                // The party type decides the display name; any type other than Individual or
                // Legal throws on every read of this property.
                ILegalInfo legalInfo = MainDocument.AssociateContractingParty.LegalInfo;
                string contractingParty = string.Empty;
                switch (legalInfo.PartyLawType)
                {
                    case LawType.Individual:{
                        // An individual with first, last and middle names all null or empty falls
                        // back to the organization name, so a record holding only an organization
                        // name still shows something.
                        if(string.IsNullOrEmpty(legalInfo.FirstName) &&
                           string.IsNullOrEmpty(legalInfo.LastName) &&
                           string.IsNullOrEmpty(legalInfo.MiddleName))
                        {
                            contractingParty = legalInfo.OrganizationName;
                        }else
                        {
                            // The three parts are passed in first, last, middle order;
                            // Text.LegalInfoIndividualNameFormat and the custom formatter decide
                            // how they appear.
                            contractingParty = string.Format(new StringOperationFormatter(),
                                                         Text.LegalInfoIndividualNameFormat,
                                                         legalInfo.FirstName,
                                                         legalInfo.LastName,
                                                         legalInfo.MiddleName);    
                        }
                        
                        break;
                    }
                    case LawType.Legal:{
                        contractingParty = legalInfo.OrganizationName;
                        break;
                    }
                    default:
                        throw new Exception(string.Format("Некорректный тип контрагента {0}", legalInfo.PartyLawType));
                }
                // The label depends only on the direction given at construction: Outcoming gets
                // "Кому: ", every other direction gets "От: ".
                return (_direction == MessageDirection.Out ? "Кому: " : "От: ") + contractingParty;
            }
        }

        public string CompanyName
        {
            get
            {
                // Every link in this chain is dereferenced on each read, so a missing connection
                // or company throws here.
                return MainDocument.Connection.Company.TitleWithComment;
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
                // IsSelected is already true at this point, so the IsHighLighted guard accepts the
                // value.
                if (value)
                    IsHighLighted = true;
                // Both true and false cascade. Deselecting clears every child's selection but
                // leaves the exchange highlighted until IsHighLighted is set to false.
                foreach(var document in Documents)
                    document.IsSelected = value;
            }
        }

        public bool IsHighLighted
        {
            get { return _isHighlighted; }
            set
            {
                // While selected, only true is stored. For example, with IsSelected true, setting
                // false leaves _isHighlighted true. A notification is raised either way.
                if(!IsSelected || value)
                    _isHighlighted = value;
                RaisePropertyChanged(() => IsHighLighted);
            }
        }

        public bool IsDetailsVisible
        {
            get { return _isDetailsShown; }
            set
            {
                _isDetailsShown = value;
                RaisePropertyChanged(() => IsDetailsVisible);
            }
        }

        public IDocument MainDocument { get; private set; }
    }
}
