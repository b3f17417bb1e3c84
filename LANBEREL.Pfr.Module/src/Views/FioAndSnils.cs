/*
 * A bindable person row with its own error store. Errors are written into Errorinfo from outside,
 * and Error and the string indexer read them back.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// One person of a FIO and SNILS reconciliation request.
    /// </summary>
    public class FioAndSnils : BaseViewModel, IFioAndSnils
    {
        private string _name;
        private string _lastName;
        private string _middleName;
        private string _snils;

        public FioAndSnils()
        {
            Errorinfo = new ViewModelErrorsInfo();
        }

        public string Name
        {
            get { return _name; }
            // Editing Name, LastName or Snils clears that field's error entry before notifying;
            // the MiddleName setter clears none.
            set { _name = value; Errorinfo[() => Name] = null; RaisePropertyChanged(() => Name); }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; Errorinfo[() => LastName] = null; RaisePropertyChanged(() => LastName); }
        }

        public string MiddleName
        {
            get { return _middleName; }
            set { _middleName = value; RaisePropertyChanged(() => MiddleName); }
        }

        public string Snils
        {
            get { return _snils; }
            set { _snils = value; Errorinfo[() => Snils] = null; RaisePropertyChanged(() => Snils); }
        }

        public IViewModelErrorsInfo Errorinfo { get; private set; }

        public string Error { get { return Errorinfo.Error; } }

        public string this[string columnName] { get { return Errorinfo[columnName]; } }

        /// <summary>
        /// Raises PropertyChanged for all four properties so bindings read them again, for example
        /// after errors were set in Errorinfo.
        /// </summary>
        public void RaiseChanged()
        {
            RaisePropertyChanged(() => Name);
            RaisePropertyChanged(() => LastName);
            RaisePropertyChanged(() => MiddleName);
            RaisePropertyChanged(() => Snils);
        }
    }
}
