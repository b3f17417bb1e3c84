// Replacement for Prism 4 (Microsoft.Practices.Prism.Regions), which no registry here serves:
// navigation of a region to a view by name, with the views' say in it, and its journal.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Told by a view, or by its data context, of navigation to and from it.
    /// </summary>
    public interface INavigationAware
    {
        /// <summary>
        /// Whether this view, already in the region, is the one to show for the navigation.
        /// </summary>
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedTo(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    /// <summary>
    /// An active view, or its data context, that may hold navigation away from it until it calls
    /// back with its answer.
    /// </summary>
    public interface IConfirmNavigationRequest : INavigationAware
    {
        void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback);
    }

    /// <summary>
    /// A view, or its data context, that says whether it stays in the region once deactivated.
    /// </summary>
    public interface IRegionMemberLifetime
    {
        bool KeepAlive { get; }
    }

    public interface IRegionNavigationService : INavigateAsync
    {
        IRegion Region { get; }

        IRegionNavigationJournal Journal { get; }
    }

    public interface IRegionNavigationJournal
    {
        bool CanGoBack { get; }

        /// <summary>
        /// Navigates the region back to the view shown before the current one.
        /// </summary>
        void GoBack();
    }

    public class NavigationContext
    {
        public NavigationContext(IRegionNavigationService navigationService, Uri uri)
        {
            NavigationService = navigationService;
            Uri = uri;
            var query = uri.OriginalString.IndexOf('?');
            Parameters = new UriQuery(query < 0 ? string.Empty : uri.OriginalString.Substring(query));
        }

        public IRegionNavigationService NavigationService { get; private set; }

        public Uri Uri { get; private set; }

        public UriQuery Parameters { get; private set; }
    }

    public class NavigationResult
    {
        public NavigationResult(NavigationContext context, bool? result)
        {
            Context = context;
            Result = result;
        }

        public NavigationResult(NavigationContext context, Exception error)
        {
            Context = context;
            Error = error;
            Result = false;
        }

        public NavigationContext Context { get; private set; }

        public bool? Result { get; private set; }

        public Exception Error { get; private set; }
    }

    /// <summary>
    /// Navigates a region: the active views and their data contexts confirm, hear that they are
    /// left, the target view is found among the region's views (by type name, where it agrees to
    /// be the target) or made by the service locator from the view name and added, then it is
    /// activated and hears that it is navigated to. A failure reaches the callback, not the
    /// caller.
    /// </summary>
    internal class RegionNavigationService : IRegionNavigationService
    {
        private readonly RegionNavigationJournal _journal;

        public RegionNavigationService(IRegion region)
        {
            Region = region;
            _journal = new RegionNavigationJournal(this);
        }

        public IRegion Region { get; private set; }

        public IRegionNavigationJournal Journal
        {
            get { return _journal; }
        }

        public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback)
        {
            Navigate(target, navigationCallback, true);
        }

        internal void Navigate(Uri target, Action<NavigationResult> navigationCallback, bool record)
        {
            var context = new NavigationContext(this, target);
            var activeViews = Region.ActiveViews.ToArray();
            var confirmers = activeViews.SelectMany(ViewParts.Of).OfType<IConfirmNavigationRequest>().ToArray();

            Confirm(confirmers, 0, context, confirmed =>
            {
                if (!confirmed)
                {
                    navigationCallback(new NavigationResult(context, false));
                    return;
                }

                try
                {
                    foreach (var navigationAware in activeViews.SelectMany(ViewParts.Of).OfType<INavigationAware>())
                    {
                        navigationAware.OnNavigatedFrom(context);
                    }

                    var view = LoadView(context);
                    Region.Activate(view);
                    if (record)
                    {
                        _journal.Record(target);
                    }

                    foreach (var navigationAware in ViewParts.Of(view).OfType<INavigationAware>())
                    {
                        navigationAware.OnNavigatedTo(context);
                    }
                }
                catch (Exception ex)
                {
                    navigationCallback(new NavigationResult(context, ex));
                    return;
                }

                navigationCallback(new NavigationResult(context, true));
            });
        }

        private static void Confirm(IConfirmNavigationRequest[] confirmers, int index, NavigationContext context, Action<bool> done)
        {
            if (index == confirmers.Length)
            {
                done(true);
                return;
            }

            confirmers[index].ConfirmNavigationRequest(context, canNavigate =>
            {
                if (canNavigate)
                {
                    Confirm(confirmers, index + 1, context, done);
                }
                else
                {
                    done(false);
                }
            });
        }

        private object LoadView(NavigationContext context)
        {
            var uri = context.Uri.OriginalString;
            var query = uri.IndexOf('?');
            var viewName = query < 0 ? uri : uri.Substring(0, query);

            var candidates = Region.Views.Where(v => v.GetType().Name == viewName || v.GetType().FullName == viewName).ToArray();
            foreach (var candidate in candidates)
            {
                if (ViewParts.Of(candidate).OfType<INavigationAware>().All(n => n.IsNavigationTarget(context)))
                {
                    return candidate;
                }
            }

            var view = ServiceLocator.Current.GetInstance<object>(viewName);
            Region.Add(view);
            return view;
        }
    }

    internal class RegionNavigationJournal : IRegionNavigationJournal
    {
        private readonly RegionNavigationService _navigationService;
        private readonly Stack<Uri> _back = new Stack<Uri>();
        private Uri _current;

        public RegionNavigationJournal(RegionNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public bool CanGoBack
        {
            get { return _back.Count > 0; }
        }

        /// <summary>
        /// The journal moves back only if the navigation succeeds.
        /// </summary>
        public void GoBack()
        {
            if (!CanGoBack)
            {
                return;
            }

            var target = _back.Peek();
            _navigationService.Navigate(target, result =>
            {
                if (result.Result == true)
                {
                    _back.Pop();
                    _current = target;
                }
            }, false);
        }

        internal void Record(Uri target)
        {
            if (_current != null)
            {
                _back.Push(_current);
            }

            _current = target;
        }
    }

    /// <summary>
    /// A view and, when it is an element, its data context: both take part in navigation.
    /// </summary>
    internal static class ViewParts
    {
        public static IEnumerable<object> Of(object view)
        {
            yield return view;

            // Only a dependency object can be an element; other views need no WPF loaded.
            var dataContext = view is DependencyObject ? DataContextOf(view) : null;
            if (dataContext != null && !ReferenceEquals(dataContext, view))
            {
                yield return dataContext;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object DataContextOf(object view)
        {
            var element = view as FrameworkElement;
            return element == null ? null : element.DataContext;
        }
    }
}
