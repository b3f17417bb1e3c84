/*
 * Wraps a license entity for editing. Each property setter writes through to the entity, then
 * clears that property's validation message and raises a change notification. The license type is
 * stored on the entity as a code string, but is exposed as a key/value item fetched through a
 * lookup function supplied by the creator. Setting the type stores only the item's key. Validation
 * messages are kept in a private errors-info object that the indexers, Clear and Error forward to.
 */
using System;
using LANBEREL.Fsrar.DAL.Entities;
using System.Linq.Expressions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.Repository.UI;
using System.Windows;
using LANBEREL.Fsrar.DAL.Enums;

namespace LANBEREL.Fsrar.Module.Views
{
    class FsrarLicenseAdapter : PropertyChangedObject, IFsrarLicenseAdapter
    {
        #region Поля
        protected readonly ILicense _license;
        protected readonly IViewModelErrorsInfo _errorInfo;
        protected readonly Guid _relatedConnectionIdentifier;
        /// <summary>
        /// Maps a type code to its display item; it is called on every read of Type, not cached.
        /// </summary>
        protected readonly Func<string, DictionaryAdapter> _getDictionaryItemFunc;
        #endregion // Поля

        #region Конструктор
        public FsrarLicenseAdapter(ILicense license, Guid relatedConnectionIdentifier, Func<string, DictionaryAdapter> getDictionaryItemFunc)
        {
            _license = license;
            _relatedConnectionIdentifier = relatedConnectionIdentifier;
            _getDictionaryItemFunc = getDictionaryItemFunc;
            _errorInfo = new ViewModelErrorsInfo();
        }
        #endregion // Конструктор

        #region IFsrarLicenseAdapter Members
        public ILicense AdaptedItem { get { return _license; } }

        public string Series { get { return _license.Series; } set { _license.Series = value; ClearDataFor(() => Series); } }
        public string SerialNumber { get { return _license.SerialNumber; } set { _license.SerialNumber = value; ClearDataFor(() => SerialNumber); } }
        public DateTime? IssueDate { get { return _license.IssueDate; } set { _license.IssueDate = value; ClearDataFor(() => IssueDate); } }
        public DateTime? ExpireDate { get { return _license.ExpireDate; } set { _license.ExpireDate = value; ClearDataFor(() => ExpireDate); } }
        public DictionaryAdapter Type
        {
            get
            {
                // A null or empty code returns null without calling the lookup.
                if (string.IsNullOrEmpty(_license.TypeCode))
                    return null;
                return _getDictionaryItemFunc.Invoke(_license.TypeCode);
            }
            set
            {
                // A null item clears the code. Choosing an item with Key "A" stores "A", and the
                // next read calls the lookup with "A" to rebuild the item.
                _license.TypeCode = value != null ? value.Key : null;
                ClearDataFor(() => Type);
            }
        }
        public string IssuingDepartment { get { return _license.IssuingDepartment; } set { _license.IssuingDepartment = value; ClearDataFor(() => IssuingDepartment); } }

        public Guid RelatedConnectionIdentifier { get { return _relatedConnectionIdentifier; } }
        #endregion // IFsrarLicenseAdapter Members

        #region IViewModelErrorsInfo Members

        public void ClearDataFor(Expression<Func<object>> propertyExpression)
        {
            _errorInfo.ClearDataFor(propertyExpression);
            RaisePropertyChanged(propertyExpression);
        }

        /// <summary>
        /// Setting a message raises PropertyChanged for that property so its bound error display
        /// updates.
        /// </summary>
        public string this[Expression<Func<object>> propertyExpression]
        {
            get { return _errorInfo[propertyExpression]; }
            set { _errorInfo[propertyExpression] = value; RaisePropertyChanged(propertyExpression); }
        }

        public string this[string columnName]
        {
            get { return _errorInfo[columnName]; }
            set { _errorInfo[columnName] = value; RaisePropertyChanged(columnName); }
        }

        /// <summary>
        /// Drops every stored message and notifies each editable property plus Error, so no field
        /// keeps showing an old message.
        /// </summary>
        public void Clear()
        {
            _errorInfo.Clear();
            RaisePropertyChanged(() => ExpireDate);
            RaisePropertyChanged(() => Error);
            RaisePropertyChanged(() => IssueDate);
            RaisePropertyChanged(() => IssuingDepartment);
            RaisePropertyChanged(() => SerialNumber);
            RaisePropertyChanged(() => Series);
            RaisePropertyChanged(() => Type);
        }

        public string Error { get { return _errorInfo.Error; } }

        #endregion // IViewModelErrorsInfo Members
    }
}
