namespace LANBEREL.Infrastructure.Module.Views
{
    using System;
    using System.Linq.Expressions;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Utility.WPF.Common;

    /// <summary>
    /// Адаптер для группы организаций.
    /// </summary>
    public class CompanyGroupAdapter : PropertyChangedObject
    {
        #region Fields

        protected bool _isChecked;

        private ICompanyGroup _adaptedItem;

        private Func<int> _getCountFunc;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyGroupAdapter"/> class.
        /// </summary>
        /// <param name="adaptedItem">
        /// The adapted item.
        /// </param>
        /// <param name="getCountFunc"></param>
        public CompanyGroupAdapter(ICompanyGroup adaptedItem, Func<int> getCountFunc)
        {
            // New groups start checked.
            _isChecked = true;
            _adaptedItem = adaptedItem;
            _getCountFunc = getCountFunc;
            // Raised from the constructor, before any view has subscribed, so it has no effect on
            // bindings yet.
            RaiseCounter();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the group name.
        /// </summary>
        public string GroupName
        {
            get { return AdaptedItem.GroupName; }
        }

        /// <summary>
        /// Gets the adapted item.
        /// </summary>
        public ICompanyGroup AdaptedItem
        {
            get { return _adaptedItem; }
        }

        /// <summary>
        /// Кол. значений.
        /// </summary>
        public int Count
        {
            // Evaluated on every read; callers must call RaiseCounter when the source count
            // changes.
            get { return _getCountFunc(); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CompanyGroupAdapter"/> is checked.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }
        #endregion

        #region Methods        

        /// <summary>
        /// Уведомляет, что свойство Count изменилось.
        /// </summary>
        public void RaiseCounter()
        {
            RaisePropertyChanged(() => Count);
        }

        #endregion
    }
}
