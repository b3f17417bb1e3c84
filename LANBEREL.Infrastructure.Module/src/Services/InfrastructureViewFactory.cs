/*
 * Hands out the infrastructure dialogs and views: certificate expiry, CSP Lissi and CryptoPro
 * update prompts, notices, change list, theme notification, news, and the certificate update
 * message. For five of the eight, a view model is taken from an injected delegate and wrapped in a
 * newly constructed view. For the change list, theme notification and news, the delegate returns
 * the whole view. The change list's view model is initialized with the version range before its
 * view is returned.
 */
using System;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Services
{
    internal class InfrastructureViewFactory : IInfrastructureViewFactory
    {
        private readonly Func<ICertsExpireDialogViewModel> _getCertExpireViewModelFunc;
        private readonly Func<IUpdateCspLissiDialogViewModel> _getUpdateCspLissiViewModelFunc;
        private readonly Func<IUpdateCryptoProDialogViewModel> _getUpdateCryptoProViewModelFunc;
        private readonly Func<INoticesViewModel> _getNoticesViewModelFunc;
        private readonly Func<IUpdateCertMessageViewModel> _getUpdateCertMessageViewModelFunc;
        /// <summary>
        /// These three delegates produce complete views rather than view models. They are exposed
        /// as protected, while the view-model delegates are private.
        /// </summary>
        protected readonly Func<ChangesListView> _getChangesListViewFunc;
        protected readonly Func<ThemeNotifyView> _getThemeNotifyViewFunc;
        protected readonly Func<NewsView> _getNewsViewFunc;
        
        public InfrastructureViewFactory(
            Func<ICertsExpireDialogViewModel> getCertExpireViewModelFunc,
            Func<INoticesViewModel> getNoticesViewModelFunc,
            Func<IUpdateCspLissiDialogViewModel> getUpdateCspLissiViewModelFunc,
            Func<IUpdateCryptoProDialogViewModel> getUpdateCryptoProViewModelFunc,
            Func<ChangesListView> getChangesListViewFunc,
            Func<ThemeNotifyView> getThemeNotifyViewFunc,
            Func<NewsView> getNewsViewFunc,
            Func<IUpdateCertMessageViewModel> getUpdateCertMessageViewModelFunc)
        {            
            _getCertExpireViewModelFunc = getCertExpireViewModelFunc;
            _getNoticesViewModelFunc = getNoticesViewModelFunc;
            _getUpdateCspLissiViewModelFunc = getUpdateCspLissiViewModelFunc;
            _getUpdateCryptoProViewModelFunc = getUpdateCryptoProViewModelFunc;
            _getChangesListViewFunc = getChangesListViewFunc;
            _getThemeNotifyViewFunc = getThemeNotifyViewFunc;
            _getNewsViewFunc = getNewsViewFunc;
            _getUpdateCertMessageViewModelFunc = getUpdateCertMessageViewModelFunc;
        }

        #region IInfrastructureViewFactory members

        public IView<ICertsExpireDialogViewModel> GetExpireCertsView()
        {
            return  new CertsExpireDialogView(this._getCertExpireViewModelFunc());
        }

        public IView<IUpdateCspLissiDialogViewModel> GetUpdateCspLissiView()
        {
            return new UpdateCspLissiDialogView(this._getUpdateCspLissiViewModelFunc());
        }

        public IView<IUpdateCryptoProDialogViewModel> GetUpdateCryptoProView()
        {
            return new UpdateCryptoProDialogView(this._getUpdateCryptoProViewModelFunc());
        }

        public IView<INoticesViewModel> GetNoticesView()
        {
            return new NoticesView(this._getNoticesViewModelFunc());
        }

        public IChangesListView GetChangesListView(string fromVersion, string toVersion)
        {
            // The view is cast to IView<IChangesListViewModel>, so a view type that does not
            // implement it throws InvalidCastException. Initialize receives the from and to
            // versions before the view reaches the caller.
            var view = this._getChangesListViewFunc();
            ((IView<IChangesListViewModel>)view).ViewModel.Initialize(fromVersion, toVersion);
            
            return view;
        }

        public INotifyCanCloseView GetThemeNotifyView()
        {
            // The theme notification and news views are returned exactly as the delegates produce
            // them, with no further setup.
            return _getThemeNotifyViewFunc();
        }
        
        public IView<INewsViewModel> GetNewsView()
        {
            return _getNewsViewFunc();
        }

        public IView<IUpdateCertMessageViewModel> GetUpdateCertMessageView()
        {
            // As with the other dialog methods, each call asks the delegate for a view model and
            // wraps it in a new view.
            return new UpdateCertMessageView(this._getUpdateCertMessageViewModelFunc());
        }

        #endregion
    }
}
