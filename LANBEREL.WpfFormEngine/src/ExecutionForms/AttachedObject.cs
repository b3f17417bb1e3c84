/*
 * Binds a freezable object to at most one DependencyObject at a time. Attach stores the target and
 * then runs OnAttached. Detach runs OnDetaching before clearing the target, so subclasses can
 * still reach it in both hooks.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Media.Animation;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
	public abstract class AttachedObject : Animatable, IAttachedObject
	{
		DependencyObject associatedObject;

		public event EventHandler<PreviewInvokeEventArgs> PreviewInvoke;

		public void Attach(DependencyObject dependencyObject)
		{
			// Attaching the same object again does nothing. Attaching a different one while
			// attached throws.
			if (dependencyObject != AssociatedObject)
			{
				if (AssociatedObject != null)
				{
					throw new InvalidOperationException("Cannot host setter multiple times");
				}
				WritePreamble();
				associatedObject = dependencyObject;
				WritePostscript();
				OnAttached();
			}
		}

		protected override Freezable CreateInstanceCore()
		{
			// Clones need a public parameterless constructor on the runtime type.
			return (Freezable)Activator.CreateInstance(GetType());
		}

		public void Detach()
		{
			OnDetaching();
			WritePreamble();
			associatedObject = null;
			WritePostscript();
		}

		protected virtual void OnAttached()
		{
		}

		protected virtual void OnDetaching()
		{
		}

		protected DependencyObject AssociatedObject
		{
			get
			{
				// Read access goes through Freezable's thread check.
				ReadPreamble();
				return associatedObject;
			}
		}

		DependencyObject IAttachedObject.AssociatedObject
		{
			get
			{
				return AssociatedObject;
			}
		}
	}
}
