/*
 * A control that wraps one UIElement in Item and exposes DelCommand, which raises the bubbling
 * DelCurrent routed event so that an ancestor can handle removing this container. The command can
 * run only while IsEnabledAction is true, and the property-changed callback calls
 * RaiseCanExecuteChanged so bound controls update their enabled state.
 */
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.WPF;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
	public class ExContainer : Control
	{
		#region Dependency Property
		public static readonly DependencyProperty ItemProperty;
		public static readonly DependencyProperty IsEnabledActionProperty;

        public bool IsEnabledAction
        {
            get { return (bool)GetValue(IsEnabledActionProperty); }
            set { SetValue(IsEnabledActionProperty, value); }
        }

        public UIElement Item
		{
			get { return GetValue(ItemProperty) as UIElement; }
			set { SetValue(ItemProperty, value); }
		}

		public DelegateCommand DelCommand { get; set; }

		#endregion

		#region Routed Events

		public static readonly RoutedEvent DelCurrentEvent;

		public event RoutedEventHandler DelCurrent
		{
			add { AddHandler(DelCurrentEvent, value); }
			remove { RemoveHandler(DelCurrentEvent, value); }
		}
		#endregion


		static ExContainer()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ExContainer), new FrameworkPropertyMetadata(typeof(ExContainer)));
			ItemProperty = DependencyProperty.Register("Item",
		   typeof(UIElement),
		   typeof(ExContainer),
		   new PropertyMetadata(null));

			DelCurrentEvent =
			   EventManager.RegisterRoutedEvent("DelCurrent", RoutingStrategy.Bubble, typeof(RoutedEventHandler),
												 typeof(ExContainer));
			IsEnabledActionProperty = DependencyProperty.Register("IsEnabledAction",
			   typeof(bool),
			   typeof(ExContainer),
			   new PropertyMetadata(false, EnabledActionChanged));
		}


		public ExContainer(UIElement item)
		{
			ResourceManagerDesigner.SetTheme(this);
			this.Item = item;
			// CanExecute reads IsEnabledAction on every query. Its default is false, so the
			// command starts disabled.
			this.DelCommand = new DelegateCommand(DelAction, () => IsEnabledAction);
		}

		#region  Method

		private void DelAction()
		{
			// The container is the event source, so handlers higher up can tell which container
			// asked to be deleted.
			RoutedEventArgs arg = new RoutedEventArgs(DelCurrentEvent, this);
			this.RaiseEvent(arg);
		}

		#endregion

		#region Handlers

		/// <summary>
		/// Without this call, bound buttons would keep the enabled state they had when CanExecute
		/// was last queried.
		/// </summary>
		private static void EnabledActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((d as ExContainer).DelCommand).RaiseCanExecuteChanged();
		}

		#endregion
	}
}
