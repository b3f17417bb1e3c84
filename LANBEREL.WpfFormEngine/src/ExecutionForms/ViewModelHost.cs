/*
 * Content control that creates its model from a type. Setting ModelType builds a new instance and
 * puts it in Content, and Model reads Content back as a change-notifying object.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Элемент формы, показывающий модель представления заданного типа: модель создается при
    /// установке ModelType и становится содержимым элемента.
    /// </summary>
    public class ViewModelHost : ContentControl, IModelProvider
    {
        public static readonly DependencyProperty ModelTypeProperty =
            DependencyProperty.Register("ModelType", typeof(Type), typeof(ViewModelHost), new PropertyMetadata(null, OnModelTypeChanged));

        public Type ModelType
        {
            get { return (Type)GetValue(ModelTypeProperty); }
            set { SetValue(ModelTypeProperty, value); }
        }

        /// <summary>
        /// Null when Content is empty or does not implement INotifyPropertyChanged.
        /// </summary>
        public INotifyPropertyChanged Model
        {
            get { return Content as INotifyPropertyChanged; }
        }

        /// <summary>
        /// Every change of ModelType creates a fresh instance through the public parameterless
        /// constructor and drops the old one. Clearing the type clears Content. A type without such
        /// a constructor makes Activator throw.
        /// </summary>
        private static void OnModelTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var type = e.NewValue as Type;
            ((ViewModelHost)d).Content = type == null ? null : Activator.CreateInstance(type);
        }
    }
}
