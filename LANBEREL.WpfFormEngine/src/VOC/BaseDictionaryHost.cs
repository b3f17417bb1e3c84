/*
 * Base for controls that pick a value from a dictionary. It holds the dictionary description and
 * the chosen key and item. It declares lookup and refresh members that each derived control
 * implements. Derived classes raise its selection, filter and cancel events through the protected
 * helpers, and Dispose releases the loaded content through Free.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.WpfFormEngine.VOC.Templates;

namespace LANBEREL.WpfFormEngine.VOC
{
    /// <summary>
    /// Общая часть элементов выбора значения из справочника: описание справочника, выбранный ключ
    /// и события выбора и отмены.
    /// </summary>
    public abstract class BaseDictionaryHost : Control, IDictionaryHost
    {
        public string Header { get; set; }

        /// <summary>
        /// Only derived classes change Key, SelectedItem and IsDictionaryLoaded.
        /// </summary>
        public string Key { get; protected set; }

        public string Path { get; set; }

        public ItemDictionary DicItem { get; set; }

        public string xsdEqual { get; set; }

        public IDictionaryValue SelectedItem { get; protected set; }

        public bool IsDictionaryLoaded { get; protected set; }

        /// <summary>
        /// A C# event can be invoked only inside its declaring class, so derived classes raise
        /// these events through the Raise methods below.
        /// </summary>
        public event RoutedEventHandler SelectedChange;

        public event RoutedEventHandler FilterChange;

        public event RoutedEventHandler Cancel;

        public abstract void FindKey(string valueKey);

        public abstract string FindKeyBySpecification(string value);

        public abstract IDictionaryValue GetDictionaryValue(string key);

        public abstract void RefreshItems();

        /// <summary>
        /// Releases the loaded dictionary content.
        /// </summary>
        protected abstract void Free();

        protected void RaiseSelectedChange()
        {
            // A plain delegate call, not a routed event: the sender is this host and only direct
            // subscribers are notified. With no subscribers, nothing happens.
            if (SelectedChange != null)
                SelectedChange(this, new RoutedEventArgs());
        }

        protected void RaiseFilterChange()
        {
            if (FilterChange != null)
                FilterChange(this, new RoutedEventArgs());
        }

        protected void RaiseCancel()
        {
            if (Cancel != null)
                Cancel(this, new RoutedEventArgs());
        }

        public void Dispose()
        {
            // All release work is left to Free in the derived class.
            Free();
        }
    }
}
