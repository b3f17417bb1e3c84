/*
 * Reports which organisation-structure tab was selected, for which company and in which work mode.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Repository.Enums;
namespace LANBEREL.Infrastructure.Interface.Events
{
    public class OrgStructTabSelectedEventArg
    {
        private OrgStructTabs _selectedTab;
        private ICompany _company;
        /// <summary>
        /// All three values come from the constructor; afterwards only the tab and the company can
        /// be changed.
        /// </summary>
        public OrgStructTabSelectedEventArg(ICompany company, OrgStructTabs selectedTab, WorkMode workMode)
        {
            Company = company;
            SelectedTab = selectedTab;
            WorkMode = workMode;
        }

        /// <summary>
        /// Plain get and set over the backing field, with no validation or notification.
        /// </summary>
        public OrgStructTabs SelectedTab
        {
            get
            {
                return _selectedTab;
            }

            set
            {
                _selectedTab = value;
            }
        }

        public ICompany Company
        {
            get
            {
                return _company;
            }

            set
            {
                _company = value;
            }
        }

        /// <summary>
        /// Getter-only, so the work mode is fixed at construction.
        /// </summary>
        public WorkMode WorkMode { get; }
    }
}
