/*
 * A plain holder for a report type and a name, both fixed at construction, with an IsActive flag
 * that callers can change and that starts as false.
 */
namespace LANBEREL.Pribevio.LogicLayer.Entities
{
    public class ReportingSettingInfo : IReportingSettingInfo
    {
        public ReportingSettingInfo(string type, string name)
        {
            _type = type;
            _name = name;
        }

        protected string _type;
        protected string _name;
        /// <summary>
        /// Not set by the constructor, so it defaults to false.
        /// </summary>
        protected bool _isActive;

        #region Implementation of IReportingSettingInfo
        
        public string ReportType { get { return _type; } }

        public string Name { get { return _name; } }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }
        #endregion

    }
}
