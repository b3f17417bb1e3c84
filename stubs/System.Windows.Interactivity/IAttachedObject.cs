// Stand-in replacement for System.Windows.Interactivity (the Blend behaviors and triggers library):
// the contract of objects that attach to one element, and the collections that attach them.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace System.Windows.Interactivity
{
    public interface IAttachedObject
    {
        DependencyObject AssociatedObject { get; }

        void Attach(DependencyObject dependencyObject);

        void Detach();
    }

    /// <summary>
    /// Raised before a trigger invokes its actions; Cancelling set by a handler skips them.
    /// </summary>
    public class PreviewInvokeEventArgs : EventArgs
    {
        public bool Cancelling { get; set; }
    }

    /// <summary>
    /// A collection that is attached to one element and attaches every item it holds to that
    /// element: items added later are attached at once, removed items are detached.
    /// </summary>
    public abstract class AttachableCollection<T> : FreezableCollection<T>, IAttachedObject
        where T : DependencyObject, IAttachedObject
    {
        private readonly List<T> attachedItems = new List<T>();
        private DependencyObject associatedObject;

        internal AttachableCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        protected DependencyObject AssociatedObject
        {
            get
            {
                ReadPreamble();
                return associatedObject;
            }
        }

        DependencyObject IAttachedObject.AssociatedObject
        {
            get { return AssociatedObject; }
        }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == AssociatedObject)
            {
                return;
            }
            if (AssociatedObject != null)
            {
                throw new InvalidOperationException("The collection is already attached to another element.");
            }
            // The library's collection stores the element only outside the designer's design mode
            // (unless running in design mode is switched on); this stub always stores it and
            // attaches the items.
            WritePreamble();
            associatedObject = dependencyObject;
            WritePostscript();
            foreach (var item in attachedItems)
            {
                item.Attach(dependencyObject);
            }
        }

        public void Detach()
        {
            foreach (var item in attachedItems)
            {
                item.Detach();
            }
            WritePreamble();
            associatedObject = null;
            WritePostscript();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                foreach (var item in attachedItems)
                {
                    ItemRemoved(item);
                }
                attachedItems.Clear();
                foreach (T item in this)
                {
                    ItemAdded(item);
                }
                return;
            }
            if (e.OldItems != null)
            {
                foreach (T item in e.OldItems)
                {
                    ItemRemoved(item);
                    attachedItems.Remove(item);
                }
            }
            if (e.NewItems != null)
            {
                foreach (T item in e.NewItems)
                {
                    ItemAdded(item);
                }
            }
        }

        private void ItemAdded(T item)
        {
            if (attachedItems.Contains(item))
            {
                throw new InvalidOperationException("The same object cannot be added to the collection twice.");
            }
            if (AssociatedObject != null)
            {
                item.Attach(AssociatedObject);
            }
            attachedItems.Add(item);
        }

        private void ItemRemoved(T item)
        {
            if (item.AssociatedObject != null)
            {
                item.Detach();
            }
        }
    }

    public sealed class TriggerCollection : AttachableCollection<TriggerBase>
    {
        internal TriggerCollection()
        {
        }

        protected override Freezable CreateInstanceCore()
        {
            return new TriggerCollection();
        }
    }

    public sealed class TriggerActionCollection : AttachableCollection<TriggerAction>
    {
        internal TriggerActionCollection()
        {
        }

        protected override Freezable CreateInstanceCore()
        {
            return new TriggerActionCollection();
        }
    }

    public sealed class BehaviorCollection : AttachableCollection<Behavior>
    {
        internal BehaviorCollection()
        {
        }

        protected override Freezable CreateInstanceCore()
        {
            return new BehaviorCollection();
        }
    }
}
