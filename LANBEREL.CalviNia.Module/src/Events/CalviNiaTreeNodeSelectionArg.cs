/*
 * Carries one tree node selection. The constructor sets mode, node and company identifier once,
 * and the private setters keep these values fixed for every subscriber that receives the same
 * instance.
 */
using LANBEREL.CalviNia.Module.Enums;
using LANBEREL.CalviNia.Module.Views;
using LANBEREL.CalviNia.Repository.Enums;
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.CalviNia.Module.Events
{
    /// <summary>
    /// Payload of CalviNiaTreeNodeSelectionEvent: which node, for which company, and whether it is a
    /// selection or an update.
    /// </summary>
    internal class CalviNiaTreeNodeSelectionArg
    {
        #region Constructors

        /// <summary>
        /// Nothing is validated here: each argument is stored exactly as the publisher passes it,
        /// whatever mode, node or identifier that is.
        /// </summary>
        public CalviNiaTreeNodeSelectionArg(NavigationTreeSelectionMode mode,
                                           NavigationTreeNodes node,
                                           Guid companyIdentifire)
        {
            Mode = mode;
            Node = node;
            CompanyIdentifier = companyIdentifire;
        }

        #endregion

        #region Properties

        public NavigationTreeSelectionMode Mode { get; private set; }

        public NavigationTreeNodes Node { get; private set; }

        /// <summary>
        /// Subscribers can compare this identifier with their own company to tell which company the
        /// event concerns.
        /// </summary>
        public Guid CompanyIdentifier { get; private set; }

        #endregion
    }
}
