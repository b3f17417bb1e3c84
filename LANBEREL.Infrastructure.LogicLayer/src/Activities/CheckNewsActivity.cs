/*
 * Counts news published since the last news date stored in settings. It asks the update service
 * for items of the client news feed newer than that date, then publishes the count through
 * NotReadedNewsChangedEvent so subscribers can show unread news.
 */
using System;
using System.Linq;
using TORDALOR.UpdateServiceProxy;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    class CheckNewsActivity : Activity
    {
        protected readonly IWcfFactory _wcfFactory;
        protected readonly IApplicationSettingsService _appSettings;
        protected readonly IEventAggregator _eventAggregator;

        public CheckNewsActivity(IWcfFactory wcfFactory, IApplicationSettingsService appSettings, IEventAggregator eventAggregator)
		{
            _wcfFactory = wcfFactory;
            _appSettings = appSettings;
            _eventAggregator = eventAggregator;
		}

        protected override void InnerRun(IProgressReport progress)
        {
            // Узнаем дату, рассчитанную на основе последних скаченных новостей
            var date = _appSettings.GetSetting<DateTime>("inf:LastNewsDate");
            using (var updateServiceProxyHelper = _wcfFactory.CreateUpdateServiceProxy())
            {
                var result = updateServiceProxyHelper.Proxy.WhatNewByDate("SPS.Client4.News", date);
                // Count enumerates the whole result. The event is published while the proxy is
                // still open and before it is disposed.
                int count = result.Count();
                _eventAggregator.GetEvent<NotReadedNewsChangedEvent>().Publish(count);
            }
        }
    }
}
