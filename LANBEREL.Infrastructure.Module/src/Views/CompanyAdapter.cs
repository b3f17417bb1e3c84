/*
 * Wraps a company entity for display in a WPF list, passing title, tax-number string, certificate
 * state, archive flag, group name, signer name and comment straight through from the entity. A
 * read-only flag is fixed at construction, and a selection flag is kept locally. Every
 * pass-through getter reads AdaptedCompany on each access, and only IsSelected raises a change
 * notification here.
 */
using System.Linq.Expressions;
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Адаптер для компании.
    /// </summary>
    public class CompanyAdapter : PropertyChangedObject
    {

        #region Private Properties

        /// <summary>
        /// Backing value for IsSelected; it lives only in the adapter and is never written to the
        /// entity.
        /// </summary>
        private bool _isSelected;
        private bool _isReadOnly;

        #endregion

        #region Constructors

        public CompanyAdapter(ICompany company, bool isReadOnly)
        {
            AdaptedCompany = company;
            _isReadOnly = isReadOnly;
        }

        #endregion

        #region Public Properties

        public ICompany AdaptedCompany { get; private set; }

        public string FullTitle
        {
            // FullTitle exposes the entity's Title unchanged, with no extra formatting.
            get { return AdaptedCompany.Title; }
        }

        public string InnString
        {
            get { return AdaptedCompany.InnString; }
        }

        public CertificateStatus CertificateState
        {
            get
            {
                return AdaptedCompany.CertificateState;
            }
        }

        public bool IsArchive
        {
            get { return AdaptedCompany.IsArchive; }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        public string GroupName
        {
            get
            {
                // Yields an empty string rather than null when the company has no group, so
                // grouping and bindings always get text.
                return AdaptedCompany.CompanyGroup?.GroupName ?? string.Empty;
            }
        }

        public string SignerFio
        {
            get
            {
                // Both AdaptedCompany and CeoCertificate are null-checked, so a company without a
                // CEO certificate passes a null subject to the helper.
                return Helper.GetFioFromNameComponent(AdaptedCompany?.CeoCertificate?.Subject);
            }
        }

        public bool IsRepresented
        {
            // True for exactly one mode, HaveMoChosenByMe; every other representative mode gives
            // false.
            get { return AdaptedCompany.RepresentativeMode == RepresentativeModeEnum.HaveMoChosenByMe; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Выбрана ли компания
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                // The notification is raised on every set, even when the value is unchanged, which
                // keeps a bound checkbox in step.
                RaisePropertyChanged(() => IsSelected);
            }
        }

        /// <summary>
        /// Комментарий.
        /// </summary>
        public string Comment
        {
            get { return AdaptedCompany.Comment; }
        }
        #endregion
    }
}
