/*
 * Fetches the list of changes between two product versions from the update service and exposes it
 * as formatted text blocks. Initialize parses both version strings and calls Query, which checks
 * its inputs and starts an asynchronous WhatNewByVersionEx call. The proxy travels as the async
 * state to the callback. The callback disposes the proxy and leaves the news that is live at that
 * moment to GroupByVersionNewsFormatter, which fills News. Any failure along this path goes
 * through DisplayErrorAndClose, which shows ErrorDialog on the UI thread and then signals the
 * window to close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity.Utility;
using TORDALOR.Utility.Misc;
using TORDALOR.UpdateServiceProxy;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using LANBEREL.Repository;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class ChangesListViewModel : WithCommandsViewModel, IChangesListViewModel
    {
        /// <summary>
        /// User-facing messages passed to DisplayErrorAndClose when a version or the formatter is
        /// missing.
        /// </summary>
        private const string versionError = "Не удалось определить диапазон версий";
        private const string formatError = "Не удалось распознать формат вывода изменений";
        /// <summary>
        /// Sent as the client identifier in every WhatNewByVersionEx request.
        /// </summary>
        private const string clientName = "SPS.Client4";
        private IWcfFactory _wcfFactory;
        private IApplicationSettingsService _settingsService;
        private IVariableResources _varRes;
        private INewsFormatter formatter;

        #region ctor

        public ChangesListViewModel(IVariableResources varRes, IWcfFactory wcfFactory, IApplicationSettingsService settingsService)
        {
            _varRes = varRes;
            _wcfFactory = wcfFactory;
            _settingsService = settingsService;
            ErrorDialog = new UserDialogRequest();
            SetupViewModel();
            ConfigureCommands();
        }
        #endregion


        #region IChangesListViewModel


        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// An empty or null string becomes Version 0.0, so Query's null check is not reached from
        /// here. A malformed string such as "1.x" makes new Version throw before Query's try block,
        /// so that exception goes to the caller.
        /// </summary>
        public void Initialize(string fromVersion, string toVersion)
        {
            Query(GetVersion(fromVersion), GetVersion(toVersion));
        }

        #endregion


        private void ConfigureCommands()
        {
            // Closing only raises the close signal; it does not cancel a request that is still
            // running.
            _commands["Close"] = new DelegateCommand(() => { CanCloseDialog = true; });
        }

        #region Query

        private void Query(Version fromVersion, Version toVersion)
        {
            if (null == fromVersion || null == toVersion)
            {
                DisplayErrorAndClose(versionError);
                return;
            }

            // SetupViewModel assigns the formatter in the constructor, so this branch matters only
            // if that step ever leaves it null.
            if (formatter == null)
            {
                DisplayErrorAndClose(formatError);
                return;
            }

            try
            {
                BeginChangesQuery(fromVersion, toVersion);
            }
            catch (Exception ex)
            {
                DisplayErrorAndClose(ex.Message);
            }
        }

        private void BeginChangesQuery(Version fromVersion, Version toVersion)
        {
            // Starts as null so the catch can tell whether CreateUpdateServiceProxy itself failed.
            // On success, ownership of the proxy passes to WhatNewByVersion_Callback through the
            // async state, and it is not disposed here.
            IWCFProxyHelper<UpdateServiceClient, IUpdateService> wcf = null;
            try
            {
                wcf = _wcfFactory.CreateUpdateServiceProxy();
                IsBusy = true;
                wcf.Proxy.BeginWhatNewByVersionEx(clientName, fromVersion, toVersion, WhatNewByVersion_Callback, wcf);
            }
            catch (Exception ex)
            {
                if (wcf.IsNotNull()) wcf.Dispose();
                DisplayErrorAndClose(ex.Message);
            }
        }

        /// <summary>
        /// This runs when the service call completes, possibly off the UI thread. The cast expects
        /// the async state to be the concrete WCFProxyHelper created by the factory. The using
        /// block disposes the proxy after the finally has reset IsBusy.
        /// </summary>
        private void WhatNewByVersion_Callback(IAsyncResult iar)
        {
            using (WCFProxyHelper<UpdateServiceClient, IUpdateService> wcf = (WCFProxyHelper<UpdateServiceClient, IUpdateService>)iar.AsyncState)
            {
                try
                {
                    FormatMessages(iar, wcf);
                }
                catch (Exception ex)
                {
                    DisplayErrorAndClose(ex.Message);
                }
                finally
                {
                    // asynchrounous job is done - make form available
                    IsBusy = false;
                    iar.AsyncWaitHandle.Close();
                }
            }
        }

        #endregion


        private void SetupViewModel()
        {
            formatter = new GroupByVersionNewsFormatter();
        }

        #region Format Messages

        /// <summary>
        /// EndWhatNewByVersionEx rethrows any service fault, which the callback catches. Only items
        /// already published and not yet expired are kept, with each comparison made against the
        /// current local time. For example, an item published yesterday and expiring tomorrow
        /// stays, and one whose PublishDate is in the future is dropped.
        /// </summary>
        private void FormatMessages(IAsyncResult iar, WCFProxyHelper<UpdateServiceClient, IUpdateService> wcf)
        {
            NewsItemEx[] news = wcf.Proxy.EndWhatNewByVersionEx(iar)
                .Where(n => n.PublishDate < DateTime.Now && n.ExpirationDate > DateTime.Now)
                .ToArray();

            FormatMessagesBase(news, iar, wcf);
        }

        private void FormatMessagesBase(IEnumerable<NewsItemEx> newsCollection, IAsyncResult iar, WCFProxyHelper<UpdateServiceClient, IUpdateService> wcf)
        {
            // When nothing passes the filter, News keeps its previous value, which is null until a
            // first successful load.
            if (!newsCollection.IsNull() && newsCollection.Count() != 0)
            {
                News = formatter.Format(newsCollection);
            }
        }

        #endregion


        private void DisplayErrorAndClose(string errorText)
        {
            // Invoke moves the dialog and the close signal onto the UI thread because this is also
            // called from the service callback. The error is raised before CanCloseDialog is set.
            UIThreadDispatcher.Instance.Invoke(() =>
            {
                ErrorDialog.Raise(errorText);
                CanCloseDialog = true;
            }, DispatcherPriority.Normal);
        }

        private Version GetVersion(string versionText)
        {
            return !string.IsNullOrEmpty(versionText) ? new Version(versionText) : new Version();
        }

        #region presenter properties

        public UserDialogRequest ErrorDialog { get; private set; }

        //Сигнал на закрытие окна
        private bool _canCloseDialog;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool CanCloseDialog
        {
            get
            {
                return _canCloseDialog;
            }
            set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        //Признак занятости
        private bool _isBusy;
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        //Новости
        private IEnumerable<string> _news;
        public IEnumerable<string> News
        {
            get
            {
                return _news;
            }

            private set
            {
                _news = value;
                RaisePropertyChanged(() => News);
            }
        }

        #endregion

    }
}
