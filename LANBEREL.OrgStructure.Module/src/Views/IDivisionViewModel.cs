using System.ComponentModel;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository.UI;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.OrgStructure.Module.Events;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// The division editor dialog reports field errors through IDataErrorInfo, and its host closes
    /// it through the can-close notification.
    /// </summary>
    internal interface IDivisionViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IDataErrorInfo
    {
        /// <summary>
        /// Gets or sets the name of the structure.
        /// </summary>
        /// <value>The name of the structure.</value>
        string Name { get; set; }
        /// <summary>
        /// Gets or sets the name of the head.
        /// </summary>
        /// <value>The name of the head.</value>
        string HeadName { get; set; }
        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        /// <value>The phone number.</value>
        string PhoneNumber { get; set; }
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        string Email { get; set; }
    }
}
