/*
 * Pairs a connection entity with the license and activity area adapters built for it, and supplies
 * a small key/value type whose text shows both parts. The connection is fixed at construction. The
 * two adapter lists are assigned from outside, and each assignment raises a change notification so
 * bound views pick up the new collection.
 */
using System.Collections.Generic;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Fsrar.Module.Views
{
    class FsrarConnectionAdapter : PropertyChangedObject, IFsrarConnectionAdapter
    {
        #region Поля
        protected readonly IConnection _connection;
        protected IEnumerable<IFsrarLicenseAdapter> _licensesAdapters;
        protected IEnumerable<IFsrarActivityAreaAdapter> _activityAreasAdapters;
        #endregion // Поля

        #region Конструкторы
        public FsrarConnectionAdapter(IConnection connection)
        {
            _connection = connection;
        }
        #endregion // Конструкторы

        #region IFsrarConnectionAdapter Members

        public IEnumerable<IFsrarLicenseAdapter> LicensesAdapters
        {
            get { return _licensesAdapters; }
            // Notification fires on every assignment, even of the same reference; changes made
            // inside the sequence itself are not reported.
            set { _licensesAdapters = value; RaisePropertyChanged(() => LicensesAdapters); }
        }

        public IConnection AdaptedItem
        {
            get { return _connection; }
        }

        public IEnumerable<IFsrarActivityAreaAdapter> ActivityAreasAdapters
        {
            get { return _activityAreasAdapters; }
            set { _activityAreasAdapters = value; RaisePropertyChanged(() => ActivityAreasAdapters); }
        }

        #endregion // IFsrarConnectionAdapter Members
    }

    class DictionaryAdapter
    {
        public DictionaryAdapter(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; protected set; }

        public string Value { get; protected set; }

        public override string ToString()
        {
            // Key "01" with Value "X" displays as "01 - X"; a null part formats as empty text.
            return string.Format("{0} - {1}", Key, Value);
        }
    }
}
