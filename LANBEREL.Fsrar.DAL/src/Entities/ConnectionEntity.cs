/*
 * Connection entity that holds a company reference and two lazily loaded child lists: licenses and
 * activity areas. The constructor receives loader functions and wraps each one in an accessor. The
 * accessor runs the loader on first use and caches the result as a list. Every read, add and
 * remove goes through that accessor, so changes land in the cached list. The IsLicensesChanged and
 * IsActivityAreasChanged flags only report whether the matching list has been loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Fsrar.DAL.Entities
{
    class ConnectionEntity : BaseEntity, IConnection
    {
        public ConnectionEntity(Func<IEnumerable<ILicense>> getLicensesFunc, Func<List<IActivityArea>> getActivityAreasFunc)
        {
            // The first call runs the loader and copies its result with ToList, and later calls
            // return the same cached list. If the loader throws, the field stays null and the next
            // access tries again. If the loader returns null, ToList throws, with the same result.
            _licensesAccessor = () =>
            {
                if (_licenses == null)
                {
                    _licenses = getLicensesFunc().ToList();
                }
                return _licenses;
            };

            _activityAreaAccessor = () =>
            {
                if (_activityAreas == null)
                {
                    _activityAreas = getActivityAreasFunc().ToList();
                }
                return _activityAreas;
            };
        }

        # region Поля

        protected Func<List<ILicense>> _licensesAccessor;

        /// <summary>
        /// Null until the first access through _licensesAccessor; IsLicensesChanged depends on
        /// exactly this null check.
        /// </summary>
        protected List<ILicense> _licenses;

        protected Func<List<IActivityArea>> _activityAreaAccessor;

        protected List<IActivityArea> _activityAreas;

        #endregion

        #region Свойства

        public ICompany Company { get; set; }

        public IEnumerable<ILicense> Licenses
        {
            get
            {
                return _licensesAccessor();
            }
        }

        public ILicense AddLicense(string series, string number, string typeCode)
        {
            var license = new LicenseEntity()
            {
                Identifier = Guid.NewGuid(),
                Series = series,
                SerialNumber = number,
                TypeCode = typeCode
            };
            // Goes through the accessor, so existing licenses are loaded before the new one is
            // appended. The new license gets a fresh Guid identifier.
            _licensesAccessor().Add(license);

            return license;
        }

        public void RemoveLicense(ILicense license)
        {
            // Matches by Identifier, not by reference, so any object with the same identifier
            // removes every entry that has it. An unknown license leaves the list unchanged.
            _licensesAccessor().RemoveAll(l => l.Identifier == license.Identifier);
        }

        public Boolean IsLicensesChanged
        {
            get
            {
                // True once the list has been loaded by any access, including a plain read of
                // Licenses, even if nothing was added or removed.
                return _licenses != null;
            }
        }

        public IEnumerable<IActivityArea> ActivityAreas
        {
            get
            {
                return _activityAreaAccessor();
            }
        }

        public IActivityArea AddActivityArea(string name, string kpp)
        {
            var license = new ActivityAreaEntity()
            {
                Identifier = Guid.NewGuid(),
                Kpp = kpp,
                Name = name,
            };
            _activityAreaAccessor().Add(license);

            return license;
        }

        public void RemoveActivityArea(IActivityArea activityArea)
        {
            _activityAreaAccessor().RemoveAll(l => l.Identifier == activityArea.Identifier);
        }

        public Boolean IsActivityAreasChanged
        {
            get
            {
                return _activityAreas != null;
            }
        }
        #endregion
    }
}
