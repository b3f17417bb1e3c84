/*
 * Wraps an activity area entity for editing in the UI. The Name and Kpp setters write straight to
 * the entity and drop that property's validation message. The address is edited through an address
 * box view model. At construction, the entity's string address fields are parsed into numeric
 * address data for that box. Later, the box reports its changes back through ReceiveWeakEvent,
 * which copies them to the entity or removes the address. Validation messages live in a private
 * errors-info object that the indexers, Clear and Error forward to, raising change notifications
 * so bound views refresh.
 */
using System;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.WPF.Common;
using System.ComponentModel;
using System.Linq.Expressions;
using LANBEREL.Repository.UI;
using LANBEREL.Repository.DAL.Entities;
using System.Windows;

namespace LANBEREL.Fsrar.Module.Views
{
    class FsrarActivityAreaAdapter : PropertyChangedObject, IFsrarActivityAreaAdapter
    {
        #region Поля
        protected readonly IActivityArea _activityArea;
        protected readonly IViewModelErrorsInfo _errorInfo;
        /// <summary>
        /// Only exposed through RelatedConnectionIdentifier; nothing here uses it otherwise.
        /// </summary>
        protected readonly Guid _relatedConnectionIdentifier;
        #endregion // Поля

        #region Конструктор
        public FsrarActivityAreaAdapter(IActivityArea activityArea, Guid relatedConnectionIdentifier, Func<uint, IWeakEventListener, IAddressBoxViewModel> createAddressBoxFunc)
        {
            _activityArea = activityArea;
            _relatedConnectionIdentifier = relatedConnectionIdentifier;
            _errorInfo = new ViewModelErrorsInfo();
            // The adapter passes itself as the listener, so the box's selection changes arrive in
            // ReceiveWeakEvent; 643 is handed to the factory unchanged.
            Address = createAddressBoxFunc.Invoke(643, this);
            if (_activityArea.Address != null)
            {
                // An empty or unparsable code stays 0. Country passes 0 on as is, while postcode
                // and region turn 0 into null; for example, Postcode "abc" fails to parse and
                // gives PostIndex null.
                uint country = 0;
                if (!string.IsNullOrEmpty(_activityArea.Address.Country))
                    uint.TryParse(_activityArea.Address.Country, out country);
                uint postcode = 0;
                if (!string.IsNullOrEmpty(_activityArea.Address.Postcode))
                    uint.TryParse(_activityArea.Address.Postcode, out postcode);
                uint region = 0;
                if (!string.IsNullOrEmpty(_activityArea.Address.Region))
                    uint.TryParse(_activityArea.Address.Region, out region);
                // Data is set only when the entity already has an address; otherwise the box keeps
                // whatever the factory gave it.
                Address.Data = new AddressData
                    {
                        City = _activityArea.Address.City,
                        CountryCode = country,
                        District = _activityArea.Address.District,
                        House = _activityArea.Address.House,
                        Housing = _activityArea.Address.Housing,
                        Locality = _activityArea.Address.InhabitedLocality,
                        PostIndex = postcode == 0 ? null : (uint?)postcode,
                        RegionCode = region == 0 ? null : (uint?)region,
                        Street = _activityArea.Address.Street
                    };
            }
        }
        #endregion // Конструктор

        #region IFsrarActivityAreaAdapter Members
        #region Свойства
        public IActivityArea AdaptedItem { get { return _activityArea; } }

        /// <summary>
        /// Writing goes to the entity first, then ClearDataFor drops the stale message for this
        /// property and notifies bindings.
        /// </summary>
        public string Name { get { return _activityArea.Name; } set { _activityArea.Name = value; ClearDataFor(() => Name); } }
        public string Kpp { get { return _activityArea.Kpp; } set { _activityArea.Kpp = value; ClearDataFor(() => Kpp); } }

        public IAddressBoxViewModel Address { get; protected set; }

        public Guid RelatedConnectionIdentifier { get { return _relatedConnectionIdentifier; } }
        #endregion // Свойства

        #region Методы
        /// <summary>
        /// Removes only this property's stored message, then raises PropertyChanged for it so its
        /// error display re-reads.
        /// </summary>
        public void ClearDataFor(Expression<Func<object>> propertyExpression)
        {
            _errorInfo.ClearDataFor(propertyExpression);
            RaisePropertyChanged(propertyExpression);
        }

        /// <summary>
        /// Setting a message also raises PropertyChanged for that property, so a bound view shows
        /// the new text at once.
        /// </summary>
        public string this[Expression<Func<object>> propertyExpression]
        {
            get { return _errorInfo[propertyExpression]; }
            set { _errorInfo[propertyExpression] = value; RaisePropertyChanged(propertyExpression); }
        }

        /// <summary>
        /// The same message store keyed by property name; setting it notifies under that name.
        /// </summary>
        public string this[string columnName]
        {
            get { return _errorInfo[columnName]; }
            set { _errorInfo[columnName] = value; RaisePropertyChanged(columnName); }
        }

        /// <summary>
        /// Drops every stored message, then notifies each bound property and Error so none keeps
        /// showing an old message.
        /// </summary>
        public void Clear()
        {
            _errorInfo.Clear();
            RaisePropertyChanged(() => Address);
            RaisePropertyChanged(() => Error);
            RaisePropertyChanged(() => Kpp);
            RaisePropertyChanged(() => Name);
        }

        public string Error { get { return _errorInfo.Error; } }
        #endregion // Методы
        #endregion // IFsrarActivityAreaAdapter Members

        #region IWeakEventListener Members

        /// <summary>
        /// Only SelectionChangedEventArgs coming from the own address box are acted on; every other
        /// event is ignored, yet true is returned in all cases.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (sender == Address)
            {
                var address = e as SelectionChangedEventArgs<IAddressData>;
                if (address != null)
                {
                    var ad = address.NewValue;
                    // A null new value means the address was cleared, so the entity's address is
                    // removed instead of being copied.
                    if (ad != null)
                    {
                        // The entity's address must exist before its fields can be written.
                        if (_activityArea.Address == null)
                            _activityArea.CreateAddress();
                        _activityArea.Address.City = ad.City;
                        // The country code is always written as its decimal text, so 0 becomes
                        // "0". Postcode and region become null when absent, and PostIndex 123456
                        // becomes "123456".
                        _activityArea.Address.Country = ad.CountryCode.ToString();
                        _activityArea.Address.District = ad.District;
                        _activityArea.Address.House = ad.House;
                        _activityArea.Address.Housing = ad.Housing;
                        _activityArea.Address.InhabitedLocality = ad.Locality;
                        _activityArea.Address.Postcode = ad.PostIndex.HasValue ? ad.PostIndex.ToString() : null;
                        _activityArea.Address.Region = ad.RegionCode.HasValue ? ad.RegionCode.ToString() : null;
                        _activityArea.Address.Street = ad.Street;
                    }
                    else
                        _activityArea.RemoveAddress();
                }
            }
            return true;
        }

        #endregion // IWeakEventListener Members
    }
}
