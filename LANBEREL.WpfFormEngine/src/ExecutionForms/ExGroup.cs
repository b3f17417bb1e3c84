/*
 * Tab item for a choice group. It adds a GroupName property and turns every change of the
 * inherited IsSelected into an IsSelectedChangedEvent carrying the new value, so listeners need
 * not watch the dependency property themselves.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Группа элементов выбора (ExChoice): одна из групп показывается, остальные скрыты.
    /// </summary>
    public class ExGroup : TabItem
    {
        public static readonly DependencyProperty GroupNameProperty;

        static ExGroup()
        {
            // Gives ExGroup its own default style key, so the theme style for ExGroup is used
            // rather than the TabItem one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExGroup), new FrameworkPropertyMetadata(typeof(ExGroup)));
            GroupNameProperty = DependencyProperty.Register("GroupName", typeof(string), typeof(ExGroup), new PropertyMetadata(null));
            // Adds a change callback for ExGroup only; other TabItem instances are unaffected.
            IsSelectedProperty.OverrideMetadata(typeof(ExGroup), new FrameworkPropertyMetadata(OnIsSelectedChanged));
        }

        /// <summary>
        /// Имя группы, показываемое на переключателе.
        /// </summary>
        public string GroupName
        {
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }

        /// <summary>
        /// Raised whenever IsSelected changes.
        /// </summary>
        public event EventHandler<ExGroupSelectionArgs> IsSelectedChangedEvent;

        /// <summary>
        /// The static callback routes the change to the instance that changed. When there are no
        /// subscribers, nothing is raised.
        /// </summary>
        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var group = (ExGroup)d;
            if (group.IsSelectedChangedEvent != null)
                group.IsSelectedChangedEvent(group, new ExGroupSelectionArgs((bool)e.NewValue));
        }
    }
}
