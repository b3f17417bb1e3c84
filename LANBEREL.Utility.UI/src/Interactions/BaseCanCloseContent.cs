using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Utility.Interactions
{
    /// <summary>
    /// Dialog content that hosts a region of its own, named RegionName. It shows the region's
    /// active view and closes (CanCloseDialog turns true, announced through PropertyChanged) when
    /// that view's model reports CanCloseDialog. Unless KeepAlive, closing removes the region with
    /// its views.
    /// </summary>
    public class BaseCanCloseContent : ContentControl, INotifyCanCloseChanged
    {
        private readonly IRegionManager _regionManager;
        private readonly IRegion _region;
        private readonly List<Action<object>> _afterClose = new List<Action<object>>();
        private INotifyCanCloseChanged _watched;
        private bool _canCloseDialog;

        public BaseCanCloseContent(IRegionManager regionManager)
        {
            _regionManager = regionManager;
            RegionName = "CanCloseContent" + Guid.NewGuid().ToString("N");
            _region = new SingleActiveRegion { Name = RegionName };
            _region.Views.CollectionChanged += (sender, e) =>
            {
                // As in a content region, the first view added becomes the active one.
                if (!_region.ActiveViews.Any() && _region.Views.Any())
                {
                    _region.Activate(_region.Views.First());
                }
            };
            _region.ActiveViews.CollectionChanged += (sender, e) => ShowView(_region.ActiveViews.FirstOrDefault());
            _regionManager.Regions.Add(_region);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string RegionName { get; private set; }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
        }

        /// <summary>
        /// Whether the region and its views outlive the closing of this content.
        /// </summary>
        protected virtual bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// <paramref name="callback"/> runs once this content has closed, with the model of the
        /// view that closed it.
        /// </summary>
        public void AfterClose(Action<object> callback)
        {
            _afterClose.Add(callback);
        }

        private void ShowView(object view)
        {
            Unwatch();
            Content = view;
            if (view == null)
            {
                return;
            }

            var canCloseView = view as INotifyCanCloseView;
            var element = view as FrameworkElement;
            _watched = canCloseView != null
                ? canCloseView.GetCanCloseChanged()
                : (element != null ? element.DataContext as INotifyCanCloseChanged : null) ?? view as INotifyCanCloseChanged;
            if (_watched == null)
            {
                return;
            }

            _canCloseDialog = false;
            _watched.PropertyChanged += OnWatchedPropertyChanged;
            if (_watched.CanCloseDialog)
            {
                Close(_watched);
            }
        }

        private void OnWatchedPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var watched = (INotifyCanCloseChanged)sender;
            if (!watched.CanCloseDialog)
            {
                return;
            }

            if (Dispatcher.CheckAccess())
            {
                Close(watched);
            }
            else
            {
                Dispatcher.BeginInvoke(new Action(() => Close(watched)));
            }
        }

        private void Close(INotifyCanCloseChanged viewModel)
        {
            if (_canCloseDialog || viewModel != _watched)
            {
                return;
            }

            Unwatch();
            _canCloseDialog = true;
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs("CanCloseDialog"));
            }

            foreach (var callback in _afterClose.ToList())
            {
                callback(viewModel);
            }

            if (!KeepAlive)
            {
                foreach (var view in _region.Views.ToList())
                {
                    _region.Remove(view);
                }

                _regionManager.Regions.Remove(RegionName);
                Content = null;
            }
        }

        private void Unwatch()
        {
            if (_watched != null)
            {
                _watched.PropertyChanged -= OnWatchedPropertyChanged;
                _watched = null;
            }
        }
    }
}
