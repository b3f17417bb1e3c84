/*
 * Lets the user pick one accepted 1110301 document linked to a connection and hands it to a
 * callback. Setup loads the matching documents in a read-only unit-of-work scope and adds them to
 * Documents on the UI thread, newest first. SelectCommand is enabled only while a document is
 * selected; it calls the callback and then closes. CloseCommand closes without calling the
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
    internal sealed class TaxChoose1110301ViewModel : WithCommandsViewModel, ITaxChoose1110301ViewModel
    {
        private Action<IDocument> _selectCallback;

        private readonly ITaxDalFacade _dalFacade;
        private readonly ITaxUoWService _uowService;
        private readonly IDispatcherService _dispatcherService;

        /// <summary>
        /// Setup only appends to this collection, so calling it twice shows each document twice.
        /// </summary>
        public ObservableCollection<IDocument> Documents { get; } = new ObservableCollection<IDocument>();

        public TaxChoose1110301ViewModel(ITaxDalFacade dalFacade, ITaxUoWService uowService, IDispatcherService dispatcherService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _dispatcherService = dispatcherService;
            ConfigureCommands();
        }

        public IDocument SelectedDocument { get; set; }

        public bool CanCloseDialog { get; private set; }

        public void Setup(IConnection connection, Action<IDocument> selectCallback)
        {
            _selectCallback = selectCallback;

            using (_uowService.GetReadonlyScope())
            {
                // The query keeps documents linked to the connection's identifier, with KND
                // "1110301" and accept state Done, and loads their tax data.
                var docs = _dalFacade.Repositories.DocumentRepository.Query(new TaxDocumentQueryParam
                {
                    RelatedConnectionsIdentifiers = new List<string> { connection.Identifier.ToString() },

                    KndCollection = new[] {
                        "1110301"
                    },

                    AcceptState = DocumentAcceptState.Done
                }, _dalFacade.Includes.DocumentIncludes.IncludeTax);

                // Items are added on the UI thread because the collection is bound to the view.
                _dispatcherService.ExecuteInUIThread(() => Documents.AddRange(docs.OrderByDescending(d => d.CreationDate)));
            }
        }

        private void ConfigureCommands()
        {
            Commands["CloseCommand"] = new DelegateCommand(Close);
            Commands["SelectCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SelectHandler, () => SelectedDocument != null));
        }

        private void Close()
        {
            CanCloseDialog = true;
            // CanCloseDialog is an auto-property, so the change has to be announced here for the
            // host to react.
            RaisePropertyChanged(() => CanCloseDialog);
        }

        private void SelectHandler()
        {
            // SelectedDocument is not null here, because the command's CanExecute checks it.
            _selectCallback(SelectedDocument);
            Close();
        }
    }
}
