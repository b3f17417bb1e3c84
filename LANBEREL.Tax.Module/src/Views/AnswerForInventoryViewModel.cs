/*
 * Runs an answer dialog in which the user marks each row of several data sections as primary or
 * specify, and confirms control-ratio rows, before sending. Data arrives only through
 * AnswerForInventoryOpenEvent, whose handler stores the data and both documents and pre-ticks
 * every control ratio. Each flag command changes items and then raises a change on
 * IsSendDataToAnswer, which is computed and has no setter of its own to notify the view. Save
 * hands Data with the source document to the answer service, while sending republishes the data
 * and both documents on ConfigAnswerForInventoryEvent. Closing the dialog removes the open-event
 * subscription.
 */
using System;
using System.Linq;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Views
{
    public class AnswerForInventoryViewModel : WithCommandsViewModel, IAnswerForInventoryViewModel
    {
        /// <summary>
        /// Once true, the view may close and the instance stops listening for open events.
        /// </summary>
        private bool _canClose;
        private IEventAggregator _eventAggregator;
        private IDataAnswerForInventory _data;
        private BaseAnswerData _selectedData;
        private IAnswerForInventoryService _answerService;
        /// <summary>
        /// Set only by ViewDataHandler; used by Save and passed on when sending.
        /// </summary>
        private IDocument _sourceDocument;
        /// <summary>
        /// Not used by Save; only forwarded by ExecuteSendDataToAnswer.
        /// </summary>
        private IDocument _demandDocument;

        public AnswerForInventoryViewModel(IEventAggregator eventAggregator, IAnswerForInventoryService answerService)
        {
            _eventAggregator = eventAggregator;
            _answerService = answerService;
            // Subscribing in the constructor means an open event published before this instance
            // exists is not received.
            SubscribeEvents();
            ConfigureCommands();
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<AnswerForInventoryOpenEvent>().
                Subscribe(ViewDataHandler);
        }

        private void UnSubscribeEvents()
        {
            this._eventAggregator.GetEvent<AnswerForInventoryOpenEvent>().
                Unsubscribe(ViewDataHandler);
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            // Notification is raised before unsubscribing; setting false later does not subscribe
            // again, so a closed instance ignores further open events.
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
                if(_canClose)
                {
                    UnSubscribeEvents();
                }
            }
        }

        public IDataAnswerForInventory Data
        {
            get{ return _data; }
            private set
            {
                _data = value;
                RaisePropertyChanged(() => Data);
            }
        }

        public BaseAnswerData SelectedData
        {
            get { return _selectedData; }
            set
            {
                _selectedData = value;
                RaisePropertyChanged(() => SelectedData);
            }
        }

        /// <summary>
        /// Computed on every read, so each command that changes flags must raise its change
        /// explicitly for bound controls to refresh.
        /// </summary>
        public bool IsSendDataToAnswer
        {
            get { return IsCanSendDataToAnswer(); }
        }

        private void ConfigureCommands()
        {
            _commands["Save"] = new DelegateCommand(() => Save());
            // Closes without saving.
            _commands["Close"] = new DelegateCommand(() => CanCloseDialog = true);
            _commands["CloseAndSave"] = new DelegateCommand(() => Save(true));
            _commands["SendDataToAnswer"] = new DelegateCommand(ExecuteSendDataToAnswer);
            _commands["SetPrimaryFlag"] = new DelegateCommand<BaseAnswerData>(SetPrimaryFlag);
            _commands["SetSpecifyFlag"] = new DelegateCommand<BaseAnswerData>(SetSpecifyFlag);
            _commands["SelectAllPrimary"] = new DelegateCommand<System.Collections.Generic.IEnumerable<SectionData>>(
                list =>
                {
                    list.ForEach(a => a.SetPrimaryFlag(true));
                    RaisePropertyChanged(() => IsSendDataToAnswer);
                });
            _commands["SelectAllSpecify"] = new DelegateCommand<System.Collections.Generic.IEnumerable<SectionData>>(
                list =>
                {
                    list.ForEach(a => a.SetSpecifyFlag(true));
                    RaisePropertyChanged(() => IsSendDataToAnswer);
                });
            _commands["SelectAllPrimarySF"] = new DelegateCommand<System.Collections.Generic.IEnumerable<SectionSFact>>(
                list =>
                {
                    list.ForEach(a => a.SetPrimaryFlag(true));
                    RaisePropertyChanged(() => IsSendDataToAnswer);
                });
            _commands["SelectAllSpecifySF"] = new DelegateCommand<System.Collections.Generic.IEnumerable<SectionSFact>>(
                list =>
                {
                    list.ForEach(a => a.SetSpecifyFlag(true));
                    RaisePropertyChanged(() => IsSendDataToAnswer);
                });
            _commands["SelectAllSendToAnswer"] = new DelegateCommand<System.Collections.Generic.IEnumerable<KontrolRatios>>(
                    SelectAllSendToAnswer);
            // The item argument is not used; the command only makes the view re-read
            // IsSendDataToAnswer.
            _commands["SetSendDataToAnswerFlag"] = new DelegateCommand<KontrolRatios>(item => RaisePropertyChanged(() => IsSendDataToAnswer));
        }

        private void SelectAllSendToAnswer(System.Collections.Generic.IEnumerable<KontrolRatios> list)
        {
            foreach (var item in list)
            {
                item.IsSendDataToAnswer = true;
            }
            RaisePropertyChanged(() => IsSendDataToAnswer);
        }

        private void Save(bool isClose = false)
        {
            // If the service call throws, CanCloseDialog is not set and the dialog stays open.
            _answerService.SaveAnswerData(Data, _sourceDocument);
            if(isClose)
            {
                CanCloseDialog = true;
            }
        }

        /// <summary>
        /// Returns true only when Data is set, no row in the eight sections has equal primary and
        /// specify flags, and no control ratio has its send flag off; a null section counts as
        /// passing.
        /// </summary>
        private bool IsCanSendDataToAnswer()
        {
            if (Data != null)
            {
                // Each nested test moves on only when its section has no row with equal flags, for
                // example a Section9 row with both flags false makes the method return false.
                if (!(Data.Section8.IsNotNull() && Data.Section8.Any(a => a.IsPrimaryFlag == a.IsSpecifyFlag)))
                    if (!(Data.Section8_1.IsNotNull() && Data.Section8_1.Any(a => a.IsPrimaryFlag == a.IsSpecifyFlag)))
                        if (!(Data.Section9.IsNotNull() && Data.Section9.Any(a => a.IsPrimaryFlag == a.IsSpecifyFlag)))
                            if (!(Data.Section9_1.IsNotNull() && Data.Section9_1.Any(a => a.IsPrimaryFlag == a.IsSpecifyFlag)))
                                if (!(Data.Section10.IsNotNull() && Data.Section10.Any(a => a.IsPrimaryFlag == a.IsSpecifyFlag)))
                                    if (!(Data.Section11.IsNotNull() && Data.Section11.Any(a => a.IsPrimaryFlag == a.IsSpecifyFlag)))
                                        if (!(Data.Section12.IsNotNull() && Data.Section12.Any(a => a.IsPrimaryFlag == a.IsSpecifyFlag)))
                                            if (!(Data.SalesBook.IsNotNull() && Data.SalesBook.Any(a => a.IsPrimaryFlag == a.IsSpecifyFlag)))
                                                return !(Data.KontrolRatiosData.IsNotNull() && Data.KontrolRatiosData.Any(a => a.IsSendDataToAnswer == false));
            }
            return false;
        }

        private void ViewDataHandler(AnswerForInventoryOpenEventArg obj)
        {
            Data = obj.Data;
            // Pre-ticking every control ratio means the final check in IsCanSendDataToAnswer
            // passes until the user clears one.
            Data.KontrolRatiosData.ForEach(a => a.IsSendDataToAnswer = true);
            _sourceDocument = obj.SourceDocument;
            _demandDocument = obj.DemandDocument;
            // Needed because replacing Data changes the computed result.
            RaisePropertyChanged(() => IsSendDataToAnswer);
        }

        private void SetPrimaryFlag(BaseAnswerData selectedItem)
        {
            selectedItem.SetPrimaryFlag(true);
            RaisePropertyChanged(() => IsSendDataToAnswer);
        }

        private void SetSpecifyFlag(BaseAnswerData selectedItem)
        {
            selectedItem.SetSpecifyFlag(true);
            RaisePropertyChanged(() => IsSendDataToAnswer);
        }

        private void ExecuteSendDataToAnswer()
        {
            // The open-event subscription is removed before publishing, and the outgoing event
            // reuses the open-event argument type.
            CanCloseDialog = true;
            _eventAggregator.GetEvent<ConfigAnswerForInventoryEvent>().
                Publish(new AnswerForInventoryOpenEventArg(Data, _sourceDocument, _demandDocument));
        }
    }
}
