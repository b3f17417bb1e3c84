/*
 * Wraps one optional part of a tax document so a list can add, open, import, print or remove it
 * through commands. Each command passes an IAddPartDocumentAdapter to the handlers supplied by the
 * owner, and its enabled state combines the adapter's existence flag with the owner's predicates.
 * SetDocument and RemoveCommand are the only places that change _isDeletedState, and both raise
 * change notifications for IsExist and Document. A new adapter starts in the removed state, so it
 * reports no document until SetDocument is called.
 */
using System;
using System.Linq;

using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;

using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Repository;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.Extensions;

using LANBEREL.Utility.WPF.Common;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Views
{
    internal class AddPartDocumentAdapter : PropertyChangedObject, IAddPartDocumentAdapter
    {
        private Action<IAddPartDocumentAdapter> _openHandler;
        private Action<IAddPartDocumentAdapter> _addhandler;
        private Action<IAddPartDocumentAdapter> _importHandler;
        private readonly Action<IAddPartDocumentAdapter> _printHandler;


        /// <summary>
        /// Receives the adapter's own stored document on removal, not the command argument's
        /// document.
        /// </summary>
        private Action<IDocument> _removeHandler;

        private IDocument _document;
        
        private Func<bool> _canRemove;
        private Func<bool> _canAdd;
        private Func<IAddPartDocumentAdapter, bool> _canPrint;
        /// <summary>
        /// True while no document is attached; Document and IsExist both read this flag.
        /// </summary>
        private bool _isDeletedState;

        // Коды документов реестров
        readonly string[] NDSRegistryInfoKnd = new string[] { "0005110", "0005111", "0005112",
                                                              "0005113", "0005114", "0005115",
                                                              "0005116", "0005117", "0005118",
                                                              "0005119", "0005120", "0005121",
                                                              "0005122", "0005123", "0005124",
                                                              "0005126", "0005128",
                                                              "0000116", 
                                                              "0000115" };

        /// <summary>
        /// Starts in the removed state: IsExist is false and Document is null until SetDocument
        /// runs.
        /// </summary>
        public AddPartDocumentAdapter(IFormInfo Include, Action<IDocument> removeHandler, Func<bool> canRemove, Action<IAddPartDocumentAdapter> addhandler, 
                                      Func<bool> canAdd, Action<IAddPartDocumentAdapter> openHandler, Action<IAddPartDocumentAdapter> importHandler, Action<IAddPartDocumentAdapter> printHandler, Func<IAddPartDocumentAdapter, bool> canPrint)
        {
            IncludeInfo = Include;


            _removeHandler = removeHandler;
            _addhandler = addhandler;
            _openHandler = openHandler;
            _importHandler = importHandler;

            _printHandler = printHandler;

            _canAdd = canAdd;
            _canRemove = canRemove;
            _canPrint = canPrint;
            _isDeletedState = true;
        }

        public IDocument Document
        {
            get
            {
                // Returns null in the removed state even when _document still holds the last
                // removed document.
                return _isDeletedState == true ? null : _document;
            }
        }

        public string PartsName
        {
            get
            {
                return IncludeInfo.Label;
            }
        }

        public bool IsExist
        {
            get
            {
                return !_isDeletedState;
            }
        }

      
        public void SetDocument(IDocument doc)
        {
            // The flag is cleared before the notifications are raised, so bindings that re-read
            // IsExist and Document get the new values.
            _isDeletedState = false;
            _document = doc;
            RaisePropertyChanged(() => IsExist);
            RaisePropertyChanged(() => Document);

            // Asks WPF to query CanExecute again, because the Add, Import, Remove and Open
            // conditions depend on IsExist.
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }


        public ICommand RemoveCommand
        {
            get
            {
                // Each read of the property builds a new command wrapper around the current
                // handlers.
                return new AutoCanExecuteCommandWrapper(new DelegateCommand<IAddPartDocumentAdapter>(arg =>
                {
                    _removeHandler(_document);
                    // _document keeps its reference, but the Document getter hides it from now on.
                    _isDeletedState = true;
                    RaisePropertyChanged(() => IsExist);
                    RaisePropertyChanged(() => Document);
                    
                }, arg => arg != null && arg.IsExist == true && _canRemove()));
            }
        }
        public ICommand AddCommand
        {
            get
            {
                return new AutoCanExecuteCommandWrapper(new DelegateCommand<IAddPartDocumentAdapter>(arg =>
                {
                    // For this class IsExist false means Document is null, so the add handler
                    // runs; the open branch is taken only when the argument reports no existence
                    // but still has a document.
                    if (arg.Document.IsNull())
                        _addhandler(arg);
                    else
                        _openHandler(arg);
                }, arg => arg != null && arg.IsExist == false && _canAdd()));
            }
        }

        public ICommand ImportCommand
        {
            get
            {

                return new AutoCanExecuteCommandWrapper(new DelegateCommand<IAddPartDocumentAdapter>(arg =>
                {
                    // Enabled like AddCommand, but also disabled when the part's KND is one of the
                    // registry codes in NDSRegistryInfoKnd.
                    _importHandler(arg);
                }, arg => arg != null && arg.IsExist == false && _canAdd() && !NDSRegistryInfoKnd.Contains(IncludeInfo.KND)));
            }
        }

        public ICommand OpenCommand
        {
            get
            {
                return new AutoCanExecuteCommandWrapper(new DelegateCommand<IAddPartDocumentAdapter>(arg =>
                {
                    _openHandler(arg);
                }, arg => arg != null && arg.IsExist == true));
            }
        }


        public ICommand PrintCommand
        {
            get
            {
                // The owner's handler and predicate are used directly, with no check on the
                // adapter's own state.
                return new AutoCanExecuteCommandWrapper(new DelegateCommand<IAddPartDocumentAdapter>(_printHandler, _canPrint));
            }
        }


        public IFormInfo IncludeInfo { get; private set; }

       
    }
}
