/*
 * Despite its name, this activity only prunes the local news file. It makes sure the Updates
 * folder exists under the database directory and loads News.xml when present. Items whose UTC
 * expiration time has passed are dropped, and the file is rewritten only when something was
 * removed. HasNews is reset to false at the start of every run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORDALOR.UpdateServiceProxy;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Reflection;
using LANBEREL.Repository.DTO;

namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    class NewsDownloadActivity : Activity
    {
        /// <summary>
        /// Relative to the database directory, so the full path is &lt;database
        /// dir&gt;\Updates\News.xml.
        /// </summary>
        public static readonly string RelativeFilePath = System.IO.Path.Combine("Updates", "News.xml");

        public bool HasNews { get; private set; }

        private IApplicationSettingsService _settingsService;

        public NewsDownloadActivity(IApplicationSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            HasNews = false;

            // Путь к локальному файлу
            string filePath = System.IO.Path.Combine(_settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath"), RelativeFilePath);
            string dir = System.IO.Path.GetDirectoryName(filePath);
            // The folder must exist before NewsItemsStore writes the file.
            if (!System.IO.Directory.Exists(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }

            List<NewsItem> currentNews = null;
            NewsItemsStore localFileNewsStore = new NewsItemsStore(filePath);
            bool hasExpired = false;

            // Если файл локальный существует, то мы обновим его только в случае если в нём есть истекшие новости
            if (File.Exists(filePath))
            {
                currentNews = new List<NewsItem>(localFileNewsStore.LoadAll());
                
                // Сохраняем только неистекшие
                var notExpired = currentNews.Where(ns => ns.ExpirationDateUTC > DateTime.UtcNow).ToList();
                // For example, 5 stored items with 2 expired leaves 3, the counts differ, and the
                // file is rewritten with those 3.
                hasExpired = currentNews.Count != notExpired.Count;
                currentNews = notExpired;
            }

            // When the file did not exist, hasExpired stays false and no file is created.
            if (hasExpired)
            {
                localFileNewsStore.Save(currentNews);
            }
        }
    }
}
