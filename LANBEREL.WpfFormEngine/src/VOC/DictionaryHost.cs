/*
 * Lets the user pick one entry from a single dictionary shown as a filterable list. The dictionary
 * is loaded once, either from Path or DicItem through DictionaryHelper or by configuring a preset
 * StaticDictionary, and its rows are added to _dictionaryItems, the collection the list box shows.
 * Multi-level rows get their children inserted right after them when they are shown or when a key
 * search needs them. The Select and Cancel buttons confirm or revert the list selection, and a
 * confirmed pick sets Key and SelectedItem and may raise SelectedChange. Load errors are raised on
 * a dialog request rather than thrown.
 */
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using LANBEREL.PresentationLibrary.UserDialogs;
using LANBEREL.Utility.Interactions;
using LANBEREL.WpfFormEngine.VOC.Templates;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.WpfFormEngine.VOC
{
    public class DictionaryHost : BaseDictionaryHost
    {
        /// <summary>
        /// Source of rows, header and keys. If it is set before loading it must be a
        /// StaticDictionary; if it is null it is loaded from Path or DicItem.
        /// </summary>
        public static readonly DependencyProperty ContentDictionaryProperty = DependencyProperty.Register(
                       "ContentDictionary",
                       typeof(IDictionary),
                       typeof(DictionaryHost),
                       new PropertyMetadata(null));

        public IDictionary ContentDictionary
        {
            get { return (IDictionary)GetValue(ContentDictionaryProperty); }
            set { SetValue(ContentDictionaryProperty, value); }
        }

        /// <summary>
        /// Index confirmed by the Select button, -1 when none; Cancel puts the list selection back
        /// to it.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register(
                              "SelectedIndex",
                              typeof(int),
                              typeof(DictionaryHost),
                              new PropertyMetadata(-1));

        /// <summary>
        /// NaN leaves the content grid's width to the template; any other value is applied in
        /// OnApplyTemplate.
        /// </summary>
        public static readonly DependencyProperty HostWidthProperty = DependencyProperty.Register(
                   "HostWidth",
                   typeof(double),
                   typeof(DictionaryHost),
                   new PropertyMetadata(Double.NaN));

        public double HostWidth
        {
            get { return (double)GetValue(HostWidthProperty); }
            set { SetValue(HostWidthProperty, value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        static DictionaryHost()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DictionaryHost), new FrameworkPropertyMetadata(typeof(DictionaryHost)));
        }

        /// <summary>
        /// SetCurrentKey stores this together with Key; Selected compares the two to tell whether a
        /// search has changed Key since then.
        /// </summary>
        private string SelectedKey;

        /// <summary>
        /// GetFindItem builds this on first use, and Free drops it.
        /// </summary>
        private IDictionaryFindItem _findItem;

        /// <summary>
        /// Flat list bound to the list box; the children of a multi-level row are inserted right
        /// after their parent.
        /// </summary>
        private ObservableCollection<IDictionaryValue> _dictionaryItems;

        private Label PART_DictionaryHeader;
        private Button PART_BtnSelect;
        private Button PART_BtnCancel;
        private ListBox PART_RowControl;
        private Grid PART_ContentGrid;
        private TextBox PART_Find;
        private StackPanel PART_Filtrstack;

        /// <summary>
        /// A click with no row selected is ignored.
        /// </summary>
        private void BtnSelect_Click(object sender, RoutedEventArgs e)
        {
            if (PART_RowControl.SelectedIndex != -1)
            {
                Selected();
            }
        }

        private UserDialogRequest _errorRequest;


        /// <summary>
        /// The list goes back to the last confirmed row, so an unconfirmed pick is dropped before
        /// Cancel is raised.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedIndex != PART_RowControl.SelectedIndex)
            {
                PART_RowControl.SelectedIndex = SelectedIndex;
            }
            RaiseCancel();
        }

        #region dispose

        /// <summary>
        /// Disposes each row, detaches the list and drops the dictionary and the finder; after this
        /// the row collection is null.
        /// </summary>
        protected override void Free()
        {
            foreach (var item in _dictionaryItems)
            {
                item.Dispose();
            }

            _dictionaryItems.Clear();

            if (PART_RowControl != null)
            {
                PART_RowControl.ItemsSource = null;
            }


            _dictionaryItems = null;

            ContentDictionary = null;

            _findItem = null;
        }
        #endregion

        private void Find_Click(object sender, RoutedEventArgs e)
        {
            // The filter ignores case and matches on key or description. An entry without a
            // description matches on key only, and every keystroke filters again.
            PART_RowControl.ItemsSource = _dictionaryItems;
            PART_RowControl.Items.Filter = o =>
            {
                var row = (IDictionaryValue)o;
                var keyValueOrg = row.KeyValue;
                var specification = (String)row.GetValueByName(DefaultDicEnum.Specification.ToStringValue());
                return (keyValueOrg.ToLower().Contains(PART_Find.Text.ToLower()) || (specification != null && specification.ToLower().Contains(PART_Find.Text.ToLower())));
            };
        }

        #region OnApplyTemplate

        /// <summary>
        /// The five parts checked are required; the content grid and the filter panel are not
        /// checked. Content is loaded before SetTemplateParams because the header and ItemsSource
        /// come from the loaded dictionary and rows.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_DictionaryHeader = this.GetTemplateChild("PART_DictionaryHeader") as Label;
            PART_BtnSelect = this.GetTemplateChild("PART_BtnSelect") as Button;
            PART_BtnCancel = this.GetTemplateChild("PART_BtnCancel") as Button;
            PART_RowControl = this.GetTemplateChild("PART_RowControl") as ListBox;
            PART_ContentGrid = this.GetTemplateChild("PART_ContentGrid") as Grid;
            PART_Find = this.GetTemplateChild("PART_Find") as TextBox;
            PART_Filtrstack = this.GetTemplateChild("PART_Filtrstack") as StackPanel;
            if (PART_BtnCancel == null || PART_BtnSelect == null || PART_DictionaryHeader == null || PART_RowControl == null || PART_Find == null)
            {
                throw new Exception("Ошибка в шаблоне для элемента DictionaryHost");
            }

            if (!Double.IsNaN(HostWidth))
            {
                PART_ContentGrid.Width = HostWidth;
            }

            if (!IsDictionaryLoaded)
            {
                LoadedContent();
            }

            SetTemplateParams();

            InitEvents();
        }

        /// <summary>
        /// The filter panel is shown only when Path contains the given text. A static dictionary
        /// takes its header from Header, then from its own header, then the default; any other
        /// dictionary always shows its own header.
        /// </summary>
        private void SetTemplateParams()
        {
            if (!String.IsNullOrEmpty(Path) && Path.Contains("КодНОУчет"))
            {
                PART_Filtrstack.Visibility = System.Windows.Visibility.Visible;
            }
            if (ContentDictionary != null)
            {
                if (ContentDictionary is StaticDictionary)
                {
                    if (Header != null && Header != String.Empty)
                    {
                        PART_DictionaryHeader.Content = Header;
                    }
                    else if (ContentDictionary.GetHeader != null && ContentDictionary.GetHeader != String.Empty)
                    {
                        PART_DictionaryHeader.Content = ContentDictionary.GetHeader;
                    }
                    else
                    {
                        PART_DictionaryHeader.Content = DictionaryHelper.DICTIONARY_DEFAULT_HEADER;
                    }
                }
                else
                {
                    PART_DictionaryHeader.Content = ContentDictionary.GetHeader;
                }

                PART_RowControl.ItemsSource = _dictionaryItems;
            }
        }

        private void InitEvents()
        {
            PART_BtnCancel.Click += BtnCancel_Click;

            PART_BtnSelect.Click += BtnSelect_Click;

            PART_Find.TextChanged += Find_Click;
        }

        #endregion

        /// <summary>
        /// Listens for the show event raised by a multi-level row so that its children can be
        /// inserted.
        /// </summary>
        public void AddMultyHandler()
        {
            this.AddHandler(DictionaryMultylevalTemplate.ShowEvent, new RoutedEventHandler(MultiShow));
        }

        /// <summary>
        /// When the application defines an ErrorDefaultContent DataTemplate, a trigger is attached
        /// so each _errorRequest.Raise opens a MessageDialog with that content; without the
        /// resource no trigger is attached here.
        /// </summary>
        public DictionaryHost()
        {
            AddMultyHandler();
            _dictionaryItems = new ObservableCollection<IDictionaryValue>();
            _errorRequest = new UserDialogRequest();

            if (Application.Current != null && Application.Current.Resources.Contains("ErrorDefaultContent"))
            {
                var cont = Application.Current.Resources["ErrorDefaultContent"] as DataTemplate;
                var ti = Interaction.GetTriggers(this);
                var t = new InteractionRequestTrigger()
                {
                    SourceObject = _errorRequest,
                };

                var a = new ApplicationUserDialogTriggerAction()
                {
                    Dialog = new MessageDialog()
                    {
                        DialogContent = cont,
                    },
                };

                t.Actions.Add(a);
                ti.Add(t);
            }

        }
        #region RefreshItems

        /// <summary>
        /// Before loading, a refresh only attempts the load. After loading it collapses every
        /// multi-level row in the list, and the rows inserted earlier stay in the collection.
        /// </summary>
        public override void RefreshItems()
        {
            if (!IsDictionaryLoaded)
            {
                LoadedContent();
                return;
            }

            if (PART_RowControl != null && PART_RowControl.Items != null)
            {
                foreach (var item in PART_RowControl.Items)
                {
                    var i = item as IMultiLevelDictionary;
                    if (i != null)
                    {
                        i.IsExpand = false;
                    }
                }
            }
        }
        #endregion

        #region LoadedContent

        /// <summary>
        /// Does nothing in design mode. IsDictionaryLoaded is set only when loading ends without an
        /// exception. An exception's message is raised on _errorRequest and the flag stays false,
        /// so the next caller tries again.
        /// </summary>
        private void LoadedContent()
        {
            if (!DesignerProperties.GetIsInDesignMode(new DictionaryHost()))
            {
                try
                {
                    if (ContentDictionary == null)
                    {
                        LoadDictionary();
                    }
                    else
                    {
                        SetStaticParams();
                    }

                    IsDictionaryLoaded = true;
                }
                catch (Exception ex)
                {
                    _errorRequest.Raise(ex.Message);
                }
            }

        }

        /// <summary>
        /// Path takes precedence over DicItem; with no Path, DicItem first gets xsdEqual as its
        /// XsdInfo. A null result loads no rows, yet the caller still marks the host loaded.
        /// </summary>
        private void LoadDictionary()
        {
            if (!String.IsNullOrEmpty(Path))
            {
                ContentDictionary = DictionaryHelper.GetDictionary(Path, xsdEqual);
            }
            else
            {
                DicItem.XsdInfo = xsdEqual;
                ContentDictionary = DictionaryHelper.GetDictionary(DicItem);
            }

            if (ContentDictionary != null)
            {
                // The dictionary's own header replaces Header.
                Header = ContentDictionary.GetHeader;
                LoadRows();
            }
        }

        /// <summary>
        /// Rows are appended without clearing, so any already in the collection stay.
        /// </summary>
        private void LoadRows()
        {
            foreach (var row in ContentDictionary.GetItems())
            {
                _dictionaryItems.Add(row);
            }
        }

        private void SetStaticParams()
        {
            // A preset dictionary of another type fails this cast; LoadedContent catches the
            // exception and reports it.
            var sDic = (StaticDictionary)ContentDictionary;

            if (xsdEqual != null)
            {
                sDic.SetParams(xsdEqual);
            }

            LoadRows();
        }
        #endregion

        #region MultiShow

        private void MultiShow(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is IMultiLevelDictionary)
            {
                var mld = e.OriginalSource as IMultiLevelDictionary;

                InsertItems(mld);
            }
        }

        /// <summary>
        /// The children go in order right after the parent: a parent at index 3 with children A and
        /// B puts A at 4 and B at 5.
        /// </summary>
        private void InsertItems(IMultiLevelDictionary dic)
        {
            var index = _dictionaryItems.IndexOf(_dictionaryItems.FirstOrDefault(e => e == dic));
            foreach (var item in dic.LoadedContent)
            {
                index++;
                _dictionaryItems.Insert(index, item);
            }
        }

        #endregion

        #region Selected

        /// <summary>
        /// Index and item are read through the list's current view, so indexes follow the active
        /// filter.
        /// </summary>
        private void Selected()
        {

            SelectedIndex = PART_RowControl.SelectedIndex;

            SelectedItem = PART_RowControl.SelectedItem != null ? PART_RowControl.Items[SelectedIndex] as IDictionaryValue : null;

            //Тригер для изменения ключа из поиска

            var f = Key == SelectedKey && SelectedIndex != -1;


            // The flag was computed before this call. It is true when Key still equalled
            // SelectedKey, meaning no search has set Key since the last selection, and a row is
            // chosen; so a selection made by FindSelectedItem raises no SelectedChange.
            SetSelectedParams(SelectedItem);

            if (f)
            {
                RaiseSelectedChange();
            }


        }

        /// <summary>
        /// Gets the item's key from the dictionary, or null when there is no item, and stores it as
        /// both Key and SelectedKey.
        /// </summary>
        private void SetSelectedParams(IDictionaryValue item)
        {
            if (item != null)
            {

                var key = ContentDictionary.GetKey(item);
                SetCurrentKey(key);
                return;
            }
            SetCurrentKey();
        }


        #endregion

        #region Find

        /// <summary>
        /// An empty key counts as null. Before the template is applied the call only loads the
        /// dictionary, and CompoundDictionaryHost calls it with an empty key to do that.
        /// </summary>
        public override void FindKey(string valueKey)
        {
            if (!IsDictionaryLoaded)
            {
                LoadedContent();
            }

            valueKey = valueKey == String.Empty ? null : valueKey;

            if (PART_RowControl == null)
            {
                return;
            }

            if (IsDictionaryLoaded)
            {
                FindSelectedItem(valueKey);
            }
        }

        /// <summary>
        /// First resyncs Key and SelectedKey from the current item. If the requested key already
        /// matches, the path to the item is expanded again once a finder exists, and nothing else
        /// changes. Otherwise Key takes the new value, the item is searched for in the whole
        /// dictionary, its ancestors' children are inserted if it is not listed yet, and Selected
        /// runs. Because Key now differs from SelectedKey, that selection raises no SelectedChange.
        /// </summary>
        private void FindSelectedItem(string valueKey)
        {
            SetSelectedParams(SelectedItem);

            if (Key == valueKey)
            {
                if (Key != null)
                {
                    if (_findItem != null)
                    {
                        ShowSelectedItem(SelectedItem);
                    }
                }

                return;
            }

            Key = valueKey;

            var item = GetFindItem().Find(valueKey);

            if (item != null)
            {
                if (!_dictionaryItems.Contains(item))
                {
                    LoadFindElement(item);
                }
                else
                {
                    ShowSelectedItem(item);
                }
            }
            else
            {
                // With no match, the view's current position is cleared.
                PART_RowControl.Items.MoveCurrentToPosition(-1);
            }
            PART_RowControl.Items.MoveCurrentTo(item);
            Selected();

        }

        /// <summary>
        /// Expands every row on the found path except the item itself, then makes the item current.
        /// </summary>
        private void ShowSelectedItem(IDictionaryValue item)
        {
            foreach (var f in GetFindItem().FindPath.Where(e => e != item))
            {
                f.IsExpand = true;
            }

            PART_RowControl.Items.MoveCurrentTo(item);
        }

        /// <summary>
        /// Each path row whose children are not listed yet, judged by its first child, gets its
        /// children inserted right after it. The parent's index is looked up for each row, so it
        /// counts the rows inserted for earlier path entries.
        /// </summary>
        private void LoadFindElement(IDictionaryValue item)
        {
            foreach (var d in GetFindItem().FindPath)
            {
                var index = _dictionaryItems.IndexOf(d) + 1;

                if (!_dictionaryItems.Contains(d.LoadedContent.First()))
                {
                    foreach (var li in d.LoadedContent)
                    {
                        _dictionaryItems.Insert(index, li);
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Setting both at once makes Key equal SelectedKey, which lets the next Selected raise
        /// SelectedChange.
        /// </summary>
        private void SetCurrentKey(string value = null)
        {
            Key = value;
            SelectedKey = Key;
        }

        /// <summary>
        /// Loads the dictionary when needed and builds the finder over ContentDictionary only once.
        /// </summary>
        private IDictionaryFindItem GetFindItem()
        {
            if (!IsDictionaryLoaded)
            {
                LoadedContent();
            }

            if (_findItem == null)
            {
                _findItem = new DictionaryFindItem(ContentDictionary);
            }

            return _findItem;
        }

        /// <summary>
        /// The search goes through the finder, so rows not yet inserted in the list are found too.
        /// </summary>
        public override IDictionaryValue GetDictionaryValue(string key)
        {
            return GetFindItem().Find(key);
        }

        /// <summary>
        /// Compares the trimmed specification of each row now in the list with the trimmed value,
        /// ignoring case, and returns the first match's key or null. Children not yet inserted are
        /// not searched.
        /// </summary>
        public override string FindKeyBySpecification(string value)
        {
            if (!IsDictionaryLoaded)
            {
                LoadedContent();
            }
            value = value.ToLower().Trim();
            foreach (var item in _dictionaryItems)
            {
                if (((string)item.GetValueByName(DefaultDicEnum.Specification.ToStringValue())).ToLower().Trim().Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    return item.KeyValue;
                }
            }

            return null;
        }


        #endregion

    }
}
