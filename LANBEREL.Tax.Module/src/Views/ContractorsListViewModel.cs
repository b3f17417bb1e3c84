/*
 * Lets the user pick one contractor from a list supplied by other modules through the event
 * aggregator, and republishes that choice as organization or individual requisites. On
 * construction it does three things: it subscribes to AddInfoFromContractorEvent to capture a
 * continuation action, registers its commands, and asks subscribers of RequestContractorsInfoEvent
 * to fill the contractor list. The Select command turns the selected contractor into a requisite,
 * publishes it with the captured continuation, and then closes the dialog. Setting CanCloseDialog
 * to true, whether from Select or Cancel, unsubscribes the handler and clears the selection, so no
 * further continuations are received after closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.WPF;
using LANBEREL.Resources;

namespace LANBEREL.Tax.Module.Views
{
    public class ContractorsListViewModel : WithCommandsViewModel, INotifyCanCloseChanged, INotifyPropertyChanged, IContractorsListViewModel
    {
        /// <summary>
        /// Backs CanCloseDialog; once it is true, the instance has already unsubscribed its event
        /// handler.
        /// </summary>
        private bool _canClose;
        private IEventAggregator _eventAggregator;
        private IEnumerable<IContractorInfo> _contractors;
        private IContractorInfo _selectedContractor;
        /// <summary>
        /// Holds the continuation received through AddInfoFromContractorEvent and forwards it with
        /// each published requisite. It stays null if that event was not published before a
        /// selection, and a later publish replaces it.
        /// </summary>
        private Action _updateUIAction;

        public ContractorsListViewModel(IEventAggregator eventAggregator)
        {
            this._eventAggregator = eventAggregator;
            this.SubscribeEvents();
            this.ConfigureCommands();
            this.Init();
        }

        /// <summary>
        /// Setting true cleans up before PropertyChanged is raised, so a view that closes on that
        /// notification sees a view model that is already unsubscribed and deselected. Setting
        /// false raises the notification without any cleanup.
        /// </summary>
        public bool CanCloseDialog
        {
            get
            {
                return _canClose;
            }
            private set
            {
                _canClose = value;
                if (_canClose)
                    this.CleanViewModel();
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public IEnumerable<IContractorInfo> Contractors
        {
            get { return _contractors; }
            private set
            {
                _contractors = value;
                RaisePropertyChanged(() => Contractors);
            }
        }

        public IContractorInfo SelectedContractor
        {
            get { return _selectedContractor; }
            set
            {
                _selectedContractor = value;
                RaisePropertyChanged(() => SelectedContractor);
            }
        }

        private void ConfigureCommands()
        {
            // Select does nothing while SelectedContractor is null, and in that case the dialog
            // stays open.
            this._commands["Select"] = new DelegateCommand(SelectContractor);
            this._commands["Cancel"] = new DelegateCommand(() =>
            {
                this.CanCloseDialog = true;
            });
            // Sets the selection from the command parameter without publishing anything; Select
            // still has to run before the choice is sent.
            _commands["ChooseContractor"] = new DelegateCommand<IContractorInfo>(contractor =>
                {
                    SelectedContractor = contractor;
                });
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<AddInfoFromContractorEvent>().Subscribe(HandleAddUpdateAction);
        }

        private void UnSubscribeEvents()
        {
            _eventAggregator.GetEvent<AddInfoFromContractorEvent>().Unsubscribe(HandleAddUpdateAction);
        }

        private void HandleAddUpdateAction(Action obj)
        {
            _updateUIAction = obj;
        }

        /// <summary>
        /// The list is read from the argument right after Publish returns, so it holds whatever
        /// subscribers put there during that call; with no subscriber it is whatever the new
        /// argument holds by default.
        /// </summary>
        private void Init()
        {
            var eventArg = new RequestContractorsInfoEventArg();
            this._eventAggregator.GetEvent<RequestContractorsInfoEvent>().Publish(eventArg);
            this.Contractors = eventArg.Contractors;
        }

        private void SelectContractor()
        {
            if (SelectedContractor != null)
            {
                // Juridical contractors send the organization name as FullName, plus INN and KPP.
                // All others are treated as individuals and send no KPP.
                if (SelectedContractor.IsJuridical)
                {
                    this._eventAggregator.GetEvent<AddPersonInfoFromContractorEvent<InformationAboutOrganization>>()
                    .Publish(new AddPersonInfoFromContractorEvent<InformationAboutOrganization>
                    {
                        Requisite = new RequisitePerson<InformationAboutOrganization>
                        {
                            InformationAbout = new InformationAboutOrganization
                            {
                                FullName = this.SelectedContractor.OrganizationName,
                                Inn = this.SelectedContractor.INN,
                                Kpp = this.SelectedContractor.KPP,
                            }
                        },
                        Continuation = _updateUIAction
                    });
                }
                else
                {
                    // The name is split on single spaces. "A B C" gives surname A, name B and
                    // patronymic C. "A B" leaves the patronymic null. A single word leaves all
                    // three parts null. Four or more words keep only the first two and leave the
                    // patronymic null.
                    var fio = new FIO { Surname = null, Name = null, Patronymic = null };
                    var fioStrArr = this.SelectedContractor.OrganizationName.Split(' ');
                    if (fioStrArr.Length >= 2)
                    {
                        fio = new FIO { Surname = fioStrArr[0], Name = fioStrArr[1], Patronymic = fioStrArr.Length == 3 ? fioStrArr[2] : null };
                    }

                    this._eventAggregator.GetEvent<AddPersonInfoFromContractorEvent<InformationAboutIndividual>>()
                    .Publish(new AddPersonInfoFromContractorEvent<InformationAboutIndividual>
                    {
                        Requisite = new RequisitePerson<InformationAboutIndividual>
                        {
                            InformationAbout = new InformationAboutIndividual
                           {
                               Fio = fio,
                               Inn = this.SelectedContractor.INN,
                           }
                        },
                        Continuation = _updateUIAction
                    });
                }
                // The selection is cleared before closing, so a repeated Select finds nothing to
                // publish; closing clears it again and unsubscribes.
                this.SelectedContractor = null;
                this.CanCloseDialog = true;
            }
        }

        private void CleanViewModel()
        {
            this.UnSubscribeEvents();
            this.SelectedContractor = null;
        }
    }
}
