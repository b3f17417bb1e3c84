/*
 * A selectable item whose state comes from delegates supplied by its owner. Selecting it reports
 * the item back through the select callback. Visibility is recomputed from the visibility delegate
 * on each read.
 */
namespace LANBEREL.Infrastructure.Module.Views
{
    using System;
    using System.Linq.Expressions;
    using LANBEREL.Utility.WPF.Common;

    /// <summary>
    /// Элемент из которых собирается предприятие.
    /// </summary>
    internal class CompanyPart : PropertyChangedObject
    {
        #region Fields

        private readonly Action<CompanyPart> _onSelectAction;

        /// <summary>
        /// Поле отображено.
        /// </summary>
        private readonly Func<bool> _checkVisibleFunc;

        private bool _isSelected;

        #endregion

        #region Constructors

        public CompanyPart(Action<CompanyPart> onSelectAction, Func<bool> checkVisibleFunc)
        {
            _onSelectAction = onSelectAction;
            _checkVisibleFunc = checkVisibleFunc;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Элемент выбран.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                // The callback runs only when the item becomes selected, and before
                // PropertyChanged fires; deselecting stores false and notifies without calling it.
                if (value)
                    _onSelectAction(this);
                RaisePropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Поле отображено.
        /// </summary>
        public virtual bool IsVisible => _checkVisibleFunc();

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Уведомляет, что свойство видимости изменилось.
        /// </summary>
        public void RaiseVisible()
        {
            // IsVisible has no stored value, so the owner must call this after the state read by
            // the visibility delegate changes.
            this.RaisePropertyChanged(() => IsVisible);
        }

        #endregion
    }
}
