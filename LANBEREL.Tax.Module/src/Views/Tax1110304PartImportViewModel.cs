/*
 * Shows a list of import choices as selectable rows and returns the user's choice through a
 * callback. Init turns each inner list into a Key and Value pair and stores the callback. Confirm
 * passes the first selected pair to the callback, and Close passes an empty list. Both commands
 * then raise CanCloseDialog for the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

using LANBEREL.Utility.Collections;



namespace LANBEREL.Tax.Module.Views
{
    internal class Tax1110304ChooseAdapter : ITax1110304ChooseAdapter
    {
        public Tax1110304ChooseAdapter(ItemIs items)
        {
            Item = items;
        }

        public bool IsSelected { get; set; }
        public ItemIs Item { get; }
    }

    public class ItemIs
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
    internal class Tax1110304PartImportViewModel : WithCommandsViewModel, ITax1110304PartImportViewModel
    {
        protected bool _canCloseDialog;
        protected Action<List<string>> _onSelectISAction;

        public Tax1110304PartImportViewModel()
            : base()
        {
            ConfigureCommands();
        }
        public bool KeepAlive
        {
            get
            {
                // False, so the view model is not kept once the dialog is gone.
                return false;
            }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public IEnumerable<ITax1110304ChooseAdapter> UniqISList { get; private set; }
        public void Init(List<List<string>> uniqISList, Action<List<string>> onSelectISAction)
        {
            // Only the first two entries of each inner list are used, and a list with fewer than
            // two entries throws; ToList keeps one set of adapters, so the IsSelected flags set by
            // the view are still there on Confirm.
            UniqISList = uniqISList.Select(r => new Tax1110304ChooseAdapter(new ItemIs { Key = r[0], Value = r[1] })).Cast<ITax1110304ChooseAdapter>().ToList();
            _onSelectISAction = onSelectISAction;
            RaisePropertyChanged(() => UniqISList);
        }

        protected void ConfigureCommands()
        {
            Commands["ConfirmCommand"] = new DelegateCommand(ConfirmCommandHandle);
            Commands["CloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(CloseCommandHandle));
        }

        protected void CloseCommandHandle()
        {
            // An empty list tells the caller the dialog was closed without a choice.
            _onSelectISAction(new List<string>());

            CanCloseDialog = true;
        }

        protected void ConfirmCommandHandle()
        {
            // Only the first selected row is passed as [Key, Value]; when no row is selected,
            // FirstOrDefault gives null, so the callback gets null rather than an empty list.
            _onSelectISAction(UniqISList.Where(r => r.IsSelected == true).Select(r => new List<string>() { r.Item.Key, r.Item.Value }).FirstOrDefault());

            CanCloseDialog = true;
        }
    }
}
