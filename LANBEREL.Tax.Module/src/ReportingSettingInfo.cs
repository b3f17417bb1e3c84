/*
 * Holds a KND code and a name that are fixed at construction, plus an IsActive flag that raises a
 * property-change notification on every set.
 */
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Tax.Module
{
    public class ReportingSettingInfo : PropertyChangedObject, IReportingSettingInfo
    {
        protected string _knd;
        protected string _name;
        protected bool _isActive;

        public ReportingSettingInfo(string knd, string name)
        {
            _knd = knd;
            _name = name;
        }

        public string Knd
        {
            get { return _knd; }
        }

        public string Name
        {
            get { return _name; }
        }

        public bool IsActive
        {
            get { return _isActive; }
            // The notification is raised even when the new value equals the old one.
            set
            {
                _isActive = value;
                RaisePropertyChanged(() => IsActive);
            }
        }
    }
}
