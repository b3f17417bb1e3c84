/*
 * Builds the reporting-period field of a report form. A paging dictionary control lists the
 * periods that the period factory makes for the given IDP and is bound to the report's Period
 * property. A caption sits beside it in a two-column grid, and the field takes no child elements.
 */
using System;
using System.Windows;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.PeriodGeneration;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo
{
    public sealed class ReportingPeriodUI : AbstractUIInfo<IMetaFormDics, Entities.IStatisticalReport>
    {
        private IFsgsSettingsService _settingsService;
        private IPeriodFactory _periodFactory;
        private LANBEREL.Fsgs.Repository.Enums.IDP _idp;

        public ReportingPeriodUI(IFsgsSettingsService settingsService, LANBEREL.Fsgs.Repository.Enums.IDP idp, IPeriodFactory periodFactory)
        {
            _settingsService = settingsService;
            _periodFactory = periodFactory;
            _idp = idp;
        }


        #region Implementation of IUiInfo

        /// <summary>
        /// The "reporting period" field: the period dictionary for the form's IDP, bound to the
        /// report's Period.
        /// </summary>
        protected override FrameworkElement GetUIInner(IMetaFormDics source, Entities.IStatisticalReport report, System.Windows.Data.BindingMode mode)
        {
            // The view model wraps the settings service and a period dictionary created for _idp
            // on each call, so every field built gets its own list.
            var viewModel = new UserControls.CollapsedPagingViewModel(_settingsService, _periodFactory.CreatePeriodsDictionary(_idp));
            var dictionary = new UserControls.CollapsedPagingDic(viewModel);
            new Binders.ReportingPeriodBinder().Bind(dictionary.selectedItemID, report, viewModel, r => "Period", mode);
            // OneWay acts as read-only here: the control is disabled in that mode and enabled in
            // every other mode.
            dictionary.IsEnabled = mode != System.Windows.Data.BindingMode.OneWay;

            var grid = new System.Windows.Controls.Grid();
            grid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            grid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            // The caption goes in column 0 and the dictionary in column 1; both columns keep the
            // default star width, so they split the row evenly.
            var caption = new System.Windows.Controls.TextBlock { Text = "Отчетный период", Margin = new Thickness(2) };
            System.Windows.Controls.Grid.SetColumn(caption, 0);
            grid.Children.Add(caption);
            System.Windows.Controls.Grid.SetColumn(dictionary, 1);
            grid.Children.Add(dictionary);

            return grid;
        }

        public override void AddChildren(System.Collections.Generic.IEnumerable<FrameworkElement> children)
        {
             throw new NotSupportedException();
        }

        #endregion
    }
}
