using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает требования к виду модели просмотра выборки ИСВ
    /// </summary>
    public interface ITax1110304PartImportViewModel
        : IRegionMemberLifetime, INotifyCanCloseChanged, IWithCommandsViewModel
    {
        /// <summary>
        /// Инициализация модели вида
        /// </summary>
        /// <param name="uniqISList">список ИСВ, той же структуры что и при загрузке из XML</param>
        /// <param name="onSelectISAction">действие, вызываемое именно при выборе </param>
        void Init(List<List<string>> uniqISList, Action<List<string>> onSelectISAction);

        /// <summary>
        /// Коллекция уникальных ИСВ
        /// </summary>
        IEnumerable<ITax1110304ChooseAdapter> UniqISList { get; }
    }
}
