/*
 * Shows one company in WPF and keeps a total of its attention documents, loading its connection
 * trees only when the control is first expanded. Until then the total comes from the counter
 * function given to SetTotalCountersForCompanyFunction. On the first expansion, each function
 * given to SetAddConnectionsFunctions is called with Company, and every non-null tree is
 * configured, subscribed and added to ItemsHost. From then on the total is the sum of the loaded
 * items' counts, recalculated whenever an item raises CountChanged. SetAddConnectionsFunctions has
 * to be called before the first expansion, because expansion enumerates that sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.PresentationLibrary;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Interface.Controls
{
    /// <summary>
    /// Логика взаимодействия для CompanyControl.xaml
    /// </summary>
    public partial class CompanyControl : IDisposable
    {
        #region register dependency properties

        public static readonly DependencyProperty IsSelectedProperty = 
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(CompanyControl), new PropertyMetadata(false));

        /// <summary>
        /// Changes run OnExpandedChangedCallback, which loads connections on the first change to
        /// true.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof(bool), typeof(CompanyControl),
                new PropertyMetadata(false, OnExpandedChangedCallback));

        public static readonly DependencyProperty CompanyProperty =
            DependencyProperty.Register("Company", typeof(ICompany), typeof(CompanyControl), new PropertyMetadata(null));

        public static readonly DependencyProperty TotalAttentionDocumentsProperty =
            DependencyProperty.Register("TotalAttentionDocuments", typeof(long), typeof(CompanyControl), new PropertyMetadata(0L));
            
        public static readonly DependencyProperty CommandsProperty =
            DependencyProperty.Register("Commands", typeof(ICommandCollection), typeof(CompanyControl), new PropertyMetadata(null));

        #endregion

        #region fields

        IEnumerable<Func<ICompany, IConnectionTree>> _addConnectionByModuleFunctions;

        Func<ICompany, long> _getCounterForCompanyFunc;

        /// <summary>
        /// Switches CalculateCount from the external function to summing ItemsHost, and blocks any
        /// second load.
        /// </summary>
        bool _isConnectionsLoaded;

        #endregion

        #region ctor

        public CompanyControl()
        {
            InitializeComponent();
        }

        #endregion

        #region public methods

        public void SetAddConnectionsFunctions(IEnumerable<Func<ICompany, IConnectionTree>> addConnectionByModuleFunctions)
        {
            _addConnectionByModuleFunctions = addConnectionByModuleFunctions;
        }

        /// <summary>
        /// A null function is ignored and the previous one is kept. Once connections are loaded,
        /// the recalculation below uses the item sum, so the new function is only stored.
        /// </summary>
        public void SetTotalCountersForCompanyFunction(Func<ICompany, long> getCounterForCompanyFunc)
        {
            if (getCounterForCompanyFunc != null)
            {
                _getCounterForCompanyFunc = getCounterForCompanyFunc;
                CalculateCount();
            }
        }

        #endregion

        #region properties

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public ICompany Company
        {
            get { return (ICompany)GetValue(CompanyProperty); }
            set { SetValue(CompanyProperty, value); }
        }

        public ICommandCollection Commands
        {
            get { return (ICommandCollection)GetValue(CommandsProperty); }
            set { SetValue(CommandsProperty, value); }
        }

        public long TotalAttentionDocuments
        {
            get { return (long)GetValue(TotalAttentionDocumentsProperty); }
            set { SetValue(TotalAttentionDocumentsProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public event EventHandler CompanyClicked;

        #endregion

        #region private methods

        static void OnExpandedChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var x = d as CompanyControl;
            // Loads only on the first change from false to true; later collapsing and re-expanding
            // does nothing.
            if (!x._isConnectionsLoaded && (bool)e.NewValue && (bool)e.NewValue != (bool)e.OldValue)
            {
                x.FillCompanyConnections();
                // The total is not recomputed here; it moves to the item sum on the next
                // CountChanged or SetTotalCountersForCompanyFunction call.
                x._isConnectionsLoaded = true;
            }
        }

        void FillCompanyConnections()
        {
            foreach (var moduleFunc in _addConnectionByModuleFunctions)
            {
                // A module function may return null for this company; AddConnection skips such
                // results.
                AddConnection(moduleFunc(Company));
            }
        }

        void AddConnection(IConnectionTree item)
        {
            if (item == null) return;            
            // Configurable trees get Configure(true) before they are subscribed and shown.
            if (item is IConfigurableTree)
                ((IConfigurableTree)item).Configure(true);
            // The subscription lets any item's count change refresh the total; RemoveConnection
            // undoes it.
            ExtractInfo(item).CountChanged += UpdateCounter;
            ItemsHost.Items.Add(item);
        }

        void RemoveConnection(object item)
        {
            ExtractInfo(item).CountChanged -= UpdateCounter;
            ItemsHost.Items.Remove(item);
        }

        void UpdateCounter(object sender, EventArgs e)
        {
            CalculateCount();
        }

        void CalculateCount()
        {
            // For example, loaded items with counts 2, 0 and 5 give a total of 7.
            if (_isConnectionsLoaded)
            {
                long count = 0;

                foreach (var item in ItemsHost.Items)
                {
                    ICompanyConnectionInfo model = ExtractInfo(item);
                    count += model.AttentionDocumentsCount;
                }

                TotalAttentionDocuments = count;
            }
            else
            {
                if (_getCounterForCompanyFunc != null)
                {
                    TotalAttentionDocuments = _getCounterForCompanyFunc(Company);
                }
            }
        }

        ICompanyConnectionInfo ExtractInfo(object item)
        {
            // Each item must be a FrameworkElement whose DataContext implements
            // ICompanyConnectionInfo, or the casts throw.
            return (ICompanyConnectionInfo)((FrameworkElement)item).DataContext;
        }

        #endregion

        #region event handlers

        void ComapnyClicked(object sender, RoutedEventArgs e)
        {
            // IsSelected is set before the event is raised, so handlers already see this control
            // as selected.
            IsSelected = true;
            if (CompanyClicked != null)
                CompanyClicked(this, new EventArgs());
        }
        void SetAllViewed(object sender, RoutedEventArgs e)
        {
            // Commands must contain an entry named "SetViewed"; the company is passed as its
            // parameter.
            Commands["SetViewed"].Execute(Company);
        }

        #endregion

        #region IDisposable members

        public void Dispose()
        {
            // Works on a copy because RemoveConnection changes ItemsHost.Items during the loop.
            // Only IDisposable items are unsubscribed, removed and disposed.
            List<IDisposable> itemsToDispose = ItemsHost.Items.OfType<IDisposable>().ToList();
            for (var i = 0; i < itemsToDispose.Count(); i++)
            {
                RemoveConnection(itemsToDispose.ElementAt(i));
                // ReSharper disable once PossibleNullReferenceException
                itemsToDispose.ElementAt(i).Dispose();
            }

            // Items that are not IDisposable are removed here, without unsubscribing from
            // CountChanged.
            ItemsHost.Items.Clear();
            // Drops every CompanyClicked subscriber, so handlers no longer keep references to this
            // control through the event.
            CompanyClicked = null;
        }

        #endregion
    }
}
