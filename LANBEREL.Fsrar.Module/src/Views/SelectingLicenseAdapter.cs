/*
 * Presents one license as a checklist row. It exposes the license's Series and serial number
 * alongside an editable IsChecked flag, plus the original license that is returned when the choice
 * is confirmed.
 */
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    internal class SelectingLicenseAdapter : ISelectingLicenseAdapter
    {
        private readonly ILicense _license;
        private bool _isChecked;

        public SelectingLicenseAdapter(ILicense license, bool isChecked)
        {
            _license = license;
            _isChecked = isChecked;
        }

        public string Series
        {
            get { return _license.Series; }
        }

        /// <summary>
        /// Number is read from the license's SerialNumber on each access rather than being stored
        /// in the adapter.
        /// </summary>
        public string Number
        {
            get { return _license.SerialNumber; }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

        public ILicense AdaptedItem
        {
            get { return _license; }
        }
    }
}
