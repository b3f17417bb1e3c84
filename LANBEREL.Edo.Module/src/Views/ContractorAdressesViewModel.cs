/*
 * Holds the contractor's contact-details dialog state: a juridical and a real address box, plus
 * the email and site, all read from and written straight into the contractor entity.
 * ConfigureViewModel must run first, since it supplies the contractor and the save callback that
 * every property and command uses. Address box selections come back through ReceiveWeakEvent,
 * which copies the chosen address data into the entity. The email and site are edited in child
 * dialogs: a configured view is placed into the region of a freshly raised host. Close runs the
 * save callback and then lets the dialog close.
 */
namespace LANBEREL.Edo.Module.Views
{
    using System.Linq.Expressions;
    using LANBEREL.Edo.DAL;
    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Repository.UI;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using System;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;
    using System.Windows;

    internal class ContractorAdressesViewModel :
        WithCommandsViewModel,
        IContractorAdressesViewModel
    {
        #region Поля

        /// <summary>
        /// Backs CanCloseDialog; it stays false until Closehandler has run the save callback.
        /// </summary>
        protected  bool                    _canCloseDialog;
        /// <summary>
        /// Set only by ConfigureViewModel; until then, reading Email or Site or running a command
        /// fails on a null reference.
        /// </summary>
        protected  IContractingParty       _contractor;
        protected  Action                  _saveAction;
        protected  IRegionManager          _regionManager;
        protected  IHostContentFactory     _hostFactory;
        protected  IContractorPartBuilder  _partBuilder;
        private    IContractorViewsPartFactory _viewPartsFactory;
        private readonly IAddressBoxViewModelFactory _addressBoxFactory;

        #endregion

        #region Конструктор
        public ContractorAdressesViewModel(
                IRegionManager regionManager,
                IHostContentFactory hostFactory,
                IContractorPartBuilder partBuilder,
                IContractorViewsPartFactory viewPartsFactory,
                IAddressBoxViewModelFactory addressBoxFactory
            )
        {

            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _partBuilder = partBuilder;
            _viewPartsFactory = viewPartsFactory;
            _addressBoxFactory = addressBoxFactory;
            // Created once per instance, so every Raise in the edit handlers goes through the same
            // request object.
            DialogRequest = new CanCloseUserDialogRequestt();

            ConfigureCommands();

        }
      
        #endregion

        #region Методы

        public bool KeepAlive
        {
          get { return false; }
        }         

        public bool CanCloseDialog
        {
          get { return _canCloseDialog; }
          protected set
          {
            _canCloseDialog = value;
            RaisePropertyChanged(() => CanCloseDialog);
          }
        }

        #region Свойства


        public IAddressBoxViewModel JuridicalAddress { get; private set; }

        public IAddressBoxViewModel RealAddress { get; private set; }

        public string Email
        {
          get { return _contractor.Email; }
          protected set
          {
            _contractor.Email = value;
            RaisePropertyChanged(() => Email);
          }
        }

        public string Site
        {
          get { return _contractor.Site; }
          protected set
          {
            _contractor.Site = value;
            RaisePropertyChanged(() => Site);
          }
        }

        public CanCloseUserDialogRequestt DialogRequest
        {
            get;
            protected set;
        }
        #endregion

        /// <summary>
        /// Both address boxes are rebuilt on each call, and each box starts with the contractor's
        /// current address converted by GetAddressData. An address with all of the checked fields
        /// null gives the box null data. The closing RaisePropertyChanged with an empty name tells
        /// bindings that every property may have changed.
        /// </summary>
        public void ConfigureViewModel(IContractingParty contractor, Action saveAction)
        {
          _contractor = contractor;
          _saveAction = saveAction;

          JuridicalAddress = _addressBoxFactory.CreateAddressBox(this);
          JuridicalAddress.Data = GetAddressData(_contractor.JuridicalAddress);

          RealAddress = _addressBoxFactory.CreateAddressBox(this);
          RealAddress.Data = GetAddressData(_contractor.RealAddress);

          RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Returns false, so the event counts as not handled, when the args are not a
        /// SelectionChangedEventArgs of IAddressData. Any sender other than JuridicalAddress is
        /// treated as the real address box.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {

            SelectionChangedEventArgs<IAddressData> args = e as SelectionChangedEventArgs<IAddressData>;
            if (args.IsNull())
            return false;
            

            if (sender == JuridicalAddress)
            {
                // Clearing the selection (a null NewValue) replaces the entity with a fresh one
                // from the part builder. A missing entity is also created here, so the fill below
                // always has a target.
                if (_contractor.JuridicalAddress == null || args.NewValue.IsNull())
                _contractor.JuridicalAddress = _partBuilder.GetAddressEntity();

                if (args.NewValue.IsNotNull())
                FillAddressFromData(_contractor.JuridicalAddress, args.NewValue);
            }
            else
            {
                if (_contractor.RealAddress == null || args.NewValue.IsNull())
                _contractor.RealAddress = _partBuilder.GetAddressEntity();

                if (args.NewValue.IsNotNull())
                FillAddressFromData(_contractor.RealAddress, args.NewValue);
            }

            return true;
        }

        /// <summary>
        /// Commands are keyed by name in the shared _commands dictionary from the base class.
        /// Binding by these keys is what connects them to the view.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["EditEmail"] = new DelegateCommand(EditEmailHandler);
            _commands["EditSite"] = new DelegateCommand(EditSiteHandler);
            _commands["Close"] = new DelegateCommand(Closehandler);
            _commands["RemoveEmail"] = new DelegateCommand(RemoveEmailAddressHandler);
            _commands["RemoveSite"] = new DelegateCommand(RemoveSiteHandler);
        }

        /// <summary>
        /// Clears the value on the entity directly and raises Email so the bound field empties at
        /// once.
        /// </summary>
        private void RemoveEmailAddressHandler()
        {
          _contractor.Email = null;
          RaisePropertyChanged(() => Email);
        }

        private void RemoveSiteHandler()
        {
          _contractor.Site = null;
          RaisePropertyChanged(() => Site);
        }

        /// <summary>
        /// The child view gets the current site and a callback that writes through the Site setter.
        /// The contractor therefore changes only when the child view calls back.
        /// </summary>
        private void EditSiteHandler()
        {
          object newSiteView = _viewPartsFactory.GetConfiguredSiteView(Site,
                                                                                (string newSite) =>
                                                                                    {
                                                                                      Site = newSite;
                                                                                    });
          // The view is added to the region named by the new host, so the host has to be created
          // before the view can be placed.
          BaseCanCloseContent newSiteHost = _hostFactory.CreateHost();
          DialogRequest.Raise(newSiteHost);

          _regionManager.AddToRegion(newSiteHost.RegionName, newSiteView);

        }

        private void EditEmailHandler()
        {
          string oldEmail = _contractor.Email;

          object newEmailView = _viewPartsFactory.GetConfiguredEmailView(oldEmail,
                                                                                (string newEmail) =>
                                                                                    {
                                                                                      Email = newEmail;
                                                                                    });
          BaseCanCloseContent newEmailHost = _hostFactory.CreateHost();
          DialogRequest.Raise(newEmailHost);

          _regionManager.AddToRegion(newEmailHost.RegionName, newEmailView);
        }

        /// <summary>
        /// The save callback runs before CanCloseDialog is set, so a save that throws leaves the
        /// dialog open.
        /// </summary>
        private void Closehandler()
        {
          _saveAction.Invoke();
          CanCloseDialog = true;
        }
      
        /// <summary>
        /// The post index is zero-padded to six digits, so a PostIndex of 12345 is stored as
        /// "012345". A numeric RegionCode takes precedence over the Region text, and an empty
        /// Region string is stored as null. Every other field is copied as is, including nulls.
        /// </summary>
        private void FillAddressFromData(IAddress address, IAddressData addressData)
        {
          address.Index = addressData.PostIndex.HasValue ? addressData.PostIndex.Value.ToString("D6") : null;
          address.Region = addressData.RegionCode.HasValue ? addressData.RegionCode.Value.ToString()
            : ((!string.IsNullOrEmpty(addressData.Region)) ? addressData.Region : null
            );
          address.Area = addressData.District;
          address.City = addressData.City;
          address.InhabitedLocality = addressData.Locality;
          address.Street = addressData.Street;
          address.Home = addressData.House;
          address.Housing = addressData.Housing;
          address.Apartment = addressData.Flat;
          address.Country = addressData.Country;
        }

        private IAddressData GetAddressData(IAddress address)
        {
          if (address == null || (address.Index == null && address.Region == null && address.Area == null
            && address.City == null && address.InhabitedLocality == null && address.Home == null
            && address.Housing == null && address.Apartment == null && address.Country == null))
            return null;

          AddressData addressData = new AddressData();

          uint postIndex;

          // A null or non-numeric Index makes TryParse fail, which leaves PostIndex unset.
          // "012345" parses to 12345, and FillAddressFromData pads it back to "012345".
          if (uint.TryParse(address.Index, out postIndex))
            addressData.PostIndex = postIndex;

          // The stored Region text always goes into Region, never into RegionCode, even when it
          // holds a number that FillAddressFromData wrote from a code.
          addressData.Region = address.Region;
          addressData.District = address.Area;
          addressData.City = address.City;
          addressData.Locality = address.InhabitedLocality;
          addressData.Street = address.Street;
          addressData.House = address.Home;
          addressData.Housing = address.Housing;
          addressData.Flat = address.Apartment;
          addressData.Country = address.Country;

          return addressData;
        }
        #endregion
     }
}
