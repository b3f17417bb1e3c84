using System.Linq;
using System.Windows;
using LANBEREL.Repository;
using LANBEREL.WpfFormEngine.Extensions;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Секция с возможностью выбора одного из нескольких альтернативных 
    /// вариантов заполнения данных.
    /// Примером для этого можно считать тип работника.
    /// Схема действий такова.Например на основании типа работника (ИФЛ или ФЛ)
    /// заполняются поля на секции с заголовком, отражающим тип работника.
    /// Для заполнения остальных полей необходим код работника из БД.
    /// Для этого выбирается необходимая секция и для нее создается код из БД, 
    /// таким образом необходимое поле становится заполненным.
    /// </summary>
    public class SelectingExSection : ExSection
    {
        #region Fields

        public static readonly DependencyProperty IsSelectedProperty;
        public static readonly RoutedEvent SelectedEvent;

        #endregion

        #region Constructors
        static SelectingExSection()
        {
            // AffectsParentMeasure makes the parent re-measure whenever selection toggles.
            // OnSelectedChange raises Selected.
            IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(SelectingExSection), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsParentMeasure, OnSelectedChange));
            SelectedEvent = EventManager.RegisterRoutedEvent("Selected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SelectingExSection));

        }
        #endregion


        #region Properties
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
        #endregion

        #region Event Definition
        /// <summary>
        /// CLR wrapper over the bubbling Selected event, so ancestors can handle it too.
        /// </summary>
        public event RoutedEventHandler Selected { add { AddHandler(SelectedEvent, value); } remove { RemoveHandler(SelectedEvent, value); } }
        #endregion


        #region Methods

        /// <summary>
        /// Fields are found by name under this section. The first match is used, and a missing text
        /// box is skipped without error. Header is set to the entity object itself, not to a
        /// string.
        /// </summary>
        public void OnCreateNew(FioWithSnilsEntity info)
        {
            ExTextBox t;
            t = this.FindChildByNameAndType<ExTextBox>("WorkerFirstName").FirstOrDefault();
            if (t != null) t.Text = info.Имя;

            t = this.FindChildByNameAndType<ExTextBox>("WorkerLastName").FirstOrDefault();
            if (t != null) t.Text = info.Фамилия;

            t = this.FindChildByNameAndType<ExTextBox>("WorkerPatronymic").FirstOrDefault();
            if (t != null) t.Text = info.Отчество;

            t = this.FindChildByNameAndType<ExTextBox>("WorkerSNILS").FirstOrDefault();
            if (t != null) t.Text = info.СНИЛС;

            this.Header = info;
        }
        #endregion

        #region Event Handling

        private static void OnSelectedChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to true raises Selected, with this section as the source. Deselecting
            // raises nothing, and setting true again while already true does not re-fire.
            if ((bool)e.NewValue && d is SelectingExSection)
            {
                SelectingExSection sExSec = d as SelectingExSection;
                RoutedEventArgs selectedArgs = new RoutedEventArgs(SelectedEvent, d);

                sExSec.RaiseEvent(selectedArgs);
            }
        }
        #endregion
    }
}
