using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Talrefen.Module.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Talrefen.Module.Views
{
  /// <summary>
  /// Filter panel for the document list: it only publishes TalrefenDocumentsFilterChangedEvent, and the
  /// list view model does the querying.
  /// </summary>
  internal class TalrefenFilterDocumentsListViewModel : BaseDocumentsFilterViewModel, ITalrefenFilterDocumentsListViewModel, INavigationAware
  {
    /// <summary>
    /// EventAggregator.
    /// </summary>
    protected IEventAggregator _eventAggregator;
    /// <summary>
    /// Query object для документов.
    /// </summary>
    protected TalrefenDocumentQueryParam _queryCache;
    /// <summary>
    /// Кэш компании.
    /// </summary>
    protected ICompany _company;
    /// <summary>
    /// Кэш пути навигации.
    /// </summary>
    protected string _navigatePath;

    /// <summary>
    /// ViewModel для фильтра документов.
    /// </summary>
    public TalrefenFilterDocumentsListViewModel(IEventAggregator eventAggregator, IApplicationSettingsService appSettings)
    : base(appSettings)
    {
      _eventAggregator = eventAggregator;

      SubscribeEvents();
    }


    #region INavigationAware

    public bool IsNavigationTarget(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
    {
      return true;
    }

    public void OnNavigatedFrom(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
    {
    }

    public void OnNavigatedTo(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
    {
      // Each navigation to this view starts with an empty, collapsed and unaccepted filter.
      ClearFilter();
      IsFilterExpanded = false;
      IsFilterAccepted = false;
    }

    #endregion INavigationAware


    /// <summary>
    /// Обработчик применения фильтра.
    /// </summary>
    protected override void OnApplyFilter()
    {
      // _queryCache comes from the last tree change; its tree-node criteria are kept and the
      // panel's criteria are added on top.
      PublishFilterEvent(_company, FillDocumentQuery(_queryCache), _navigatePath);
    }

    /// <summary>
    /// Обработчик сброса фильтра.
    /// </summary>
    protected override void OnClearFilter()
    {
      ClearFilter();
      // After clearing, the bare tree-node query is republished so the list drops the panel's
      // criteria.
      PublishFilterEvent(_company, _queryCache, _navigatePath);
    }


    #region Subscribers

    /// <summary>
    /// Подписаться на события
    /// </summary>
    protected void SubscribeEvents()
    {
      _eventAggregator.GetEvent<NavigationTreeChangedFilter>().Subscribe(NavigationTreeChangedHandle);
    }

    /// <summary>
    /// Обработчик событий изменения узле в NavigationTree.
    /// </summary>
    protected void NavigationTreeChangedHandle(TalrefenFilterChangedArg arg)
    {
      // The tree selection is cached so that a later apply or clear can republish against the same
      // company and path.
      _queryCache = arg.QueryFilter;
      _company = arg.Company;
      _navigatePath = arg.NavigationPath;
      PublishFilterEvent(_company, _queryCache, _navigatePath);
    }

    #endregion Subscribers


    #region Private methods

    /// <summary>
    /// Опубликовать событие изменения фильтра выборки документов
    /// </summary>
    /// <param name="query">Query object</param>
    /// <param name="navigationPath">Путь навигации</param>
    /// <param name="company">Компания</param>
    protected void PublishFilterEvent(ICompany company, TalrefenDocumentQueryParam query, string navigationPath)
    {
      _eventAggregator.GetEvent<TalrefenDocumentsFilterChangedEvent>().Publish(new TalrefenFilterChangedArg(query, navigationPath, company));
    }

    /// <summary>
    /// Заполнить query фильтра.
    /// </summary>
    /// <param name="query">Query</param>
    protected TalrefenDocumentQueryParam FillDocumentQuery(TalrefenDocumentQueryParam query)
    {
      // The query is a struct (the list holds it as Nullable), so this is a copy and _queryCache
      // keeps only the tree-node criteria.
      var queryFilter = query;

      if (OnlyNew)
      {
        queryFilter.Viewed = false;
      }

      if (FromDate.HasValue)
      {
        queryFilter.CreatedAfter = FromDate.Value;
      }

      if (ToDate.HasValue)
      {
        // ToEndDay stretches the upper bound to the end of that day, so documents created on the
        // chosen day itself are included.
        queryFilter.CreatedBefore = ToDate.Value.ToEndDay();
      }

      if (!string.IsNullOrEmpty(Description))
      {
        queryFilter.Description = Description;
      }

      // NotCheck and Check map to the IsDirty flag. The other statuses set ReturnEmpty, so the
      // list shows no documents. A status that is not listed here adds no condition.
      switch (SelectedStatus)
      {
        case StatementStatus.NotCheck:
          queryFilter.IsDirty = true;
          break;
        case StatementStatus.Check:
          queryFilter.IsDirty = false;
          break;
        case StatementStatus.Accepted:
        case StatementStatus.CheckError:
        case StatementStatus.CheckWarning:
        case StatementStatus.SignatureIsInvalid:
        case StatementStatus.SignatureVerification:
        case StatementStatus.Konsolidated:
        case StatementStatus.ToBeChecked:
          queryFilter.ReturnEmpty = true;
          break;
      }

      return queryFilter;
    }

    #endregion Private methods
  }
}
