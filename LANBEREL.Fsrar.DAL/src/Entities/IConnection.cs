/*
 * Contract for a connection: its company, plus license and activity-area lists. The list
 * properties are read-only sequences, so the lists change only through the Add and Remove methods.
 * Each list has a matching flag that the implementation sets once that list is loaded.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Fsrar.DAL.Entities
{
    public interface IConnection : IEntity 
    {
        # region Свойства

        ICompany Company { get; set; }

        IEnumerable<ILicense> Licenses { get; }

        ILicense AddLicense(string series, string number, string typeCode);

        void RemoveLicense(ILicense license);

        Boolean IsLicensesChanged { get; }

        IEnumerable<IActivityArea> ActivityAreas { get; }

        IActivityArea AddActivityArea(string name, string kpp);

        void RemoveActivityArea(IActivityArea activityArea);

        Boolean IsActivityAreasChanged { get; }

        #endregion

    }
}
