/*
 * Shows several dictionaries as tabs of one picker: each ItemDictionary in Items gets its own
 * DictionaryHost, which is created and loaded before the template's tab control is filled. Each
 * child's Cancel and SelectedChange events are raised again by this host, and the child's selected
 * item and key are copied here first. FindKey, RefreshItems, lookups and disposal are passed on to
 * the children, and lookups return the first non-null answer in Items order. A child that fails to
 * load is left out and is built again on the next call that finds this host not loaded.
 */
using LANBEREL.WpfFormEngine.VOC.Templates;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.VOC
{
    public class CompoundDictionaryHost : BaseDictionaryHost
    {
        /// <summary>
        /// Dictionaries to show, one tab each, in this order; CreateContent reads them.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register(
           "Items",
           typeof(ItemDictionary[]),
           typeof(CompoundDictionaryHost),
           new PropertyMetadata(null));


        public ItemDictionary[] Items
        {
            get { return (ItemDictionary[])GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }


        static CompoundDictionaryHost()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CompoundDictionaryHost), new FrameworkPropertyMetadata(typeof(CompoundDictionaryHost)));
        }

        /// <summary>
        /// Tab control from the template; CreateTabs fills it and Free empties it.
        /// </summary>
        private TabControl PART_HOST;

        /// <summary>
        /// Child hosts that loaded, in Items order; Free sets it to null.
        /// </summary>
        private List<IDictionaryHost> _hosts;

        public CompoundDictionaryHost()
        {
            _hosts = new List<IDictionaryHost>();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_HOST = this.GetTemplateChild("PART_HOST") as TabControl;

            CreateTabs();
        }

        /// <summary>
        /// Tabs are made only from hosts already in _hosts, so the children are loaded first when
        /// needed. Each tab's content is the child control itself.
        /// </summary>
        private void CreateTabs()
        {
            if (!IsDictionaryLoaded)
            {
                CreateContent();
            }

            foreach (var item in _hosts)
            {
                var tab = new TabItem();
                tab.Header = item.Header;
                tab.Content = item;
                PART_HOST.Items.Add(tab);
            }
        }

        /// <summary>
        /// Calling FindKey with an empty key loads the child's data, since before its template
        /// exists FindKey stops after loading. Entries already hosted, matched by reference on
        /// DicItem, are skipped, so a retry builds only the ones that failed. The flag ends true
        /// only when every entry in this pass loaded: three items with the second failing leave two
        /// hosts and the flag false.
        /// </summary>
        private void CreateContent()
        {
            var f = true;

            foreach (var item in Items)
            {
                if (_hosts.Exists(h => ((DictionaryHost)h).DicItem == item))
                {
                    continue;
                }

                var host = new DictionaryHost();
                host.DicItem = item;
                host.xsdEqual = xsdEqual;
                host.Cancel += new RoutedEventHandler(hos_Cancel);
                host.SelectedChange += new RoutedEventHandler(hos_SelectedChange);
                host.FindKey(String.Empty);

                if (!host.IsDictionaryLoaded)
                {
                    f = false;
                    continue;
                }

                _hosts.Add(host);
            }

            IsDictionaryLoaded = f;
        }

        /// <summary>
        /// The child's selection is copied before the event is raised again, so listeners can read
        /// SelectedItem and Key from this host.
        /// </summary>
        private void hos_SelectedChange(object sender, RoutedEventArgs e)
        {
            SetSelected((IDictionaryHost)sender);
            RaiseSelectedChange();
        }

        private void SetSelected(IDictionaryHost dictionaryHost)
        {
            SelectedItem = dictionaryHost.SelectedItem;
            Key = dictionaryHost.Key;
        }

        private void hos_Cancel(object sender, RoutedEventArgs e)
        {
            RaiseCancel();
        }

        /// <summary>
        /// The key is passed on only once all children have loaded, and each child searches for it
        /// on its own.
        /// </summary>
        public override void FindKey(string valueKey)
        {
            if (!IsDictionaryLoaded)
            {
                CreateContent();
            }

            if (IsDictionaryLoaded)
            {
                foreach (var item in _hosts)
                {
                    item.FindKey(valueKey);
                }
            }
        }

        /// <summary>
        /// Children are asked in Items order, and the first non-null key wins; the result is null
        /// when none matches.
        /// </summary>
        public override string FindKeyBySpecification(string value)
        {
            foreach (var item in _hosts)
            {
                var key = item.FindKeyBySpecification(value);
                if (key != null)
                {
                    return key;
                }
            }
            return null;
        }

        /// <summary>
        /// Tabs are cleared before the children are disposed; after this _hosts is null.
        /// </summary>
        protected override void Free()
        {
            if (PART_HOST != null)
            {
                PART_HOST.Items.Clear();
            }

            _hosts.ForEach(e =>
           {
               e.Dispose();
           });
            _hosts = null;
        }

        public override Templates.IDictionaryValue GetDictionaryValue(string key)
        {
            foreach (var item in _hosts)
            {
                var dicValue = item.GetDictionaryValue(key);
                if (dicValue != null)
                {
                    return dicValue;
                }
            }

            return null;
        }

        public override void RefreshItems()
        {
            if (!IsDictionaryLoaded)
            {
                CreateContent();
            }

            foreach (var item in _hosts)
            {
                item.RefreshItems();
            }
        }
    }
}
