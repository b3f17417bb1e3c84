/*
 * Exposes UIBuildManager through the metaform generator interface. BuildUI returns a deferred
 * factory rather than controls, so no WPF element is created and the report is not touched until
 * the caller invokes the delegate. Each invocation creates a fresh manager and a fresh control
 * tree over the same report object, and in CreateNew mode it fills that report again.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Resources.Fsgs;

using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.PeriodGeneration;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization
{
    public class WPFMetaFormUIGenerator : IMetaFormUIGenerator<Func<FrameworkElement>>
    {
        protected IFsgsSettingsService _settingsService;
        protected IPeriodFactory _periodFactory;

        public WPFMetaFormUIGenerator(IFsgsSettingsService settingsService, IPeriodFactory periodFactory)
        {
            _settingsService = settingsService;
            _periodFactory = periodFactory;
        }

        public Func<FrameworkElement> BuildUI(IMetaForm metaForm, IStatisticalReport statReport, ViewMode viewMode, IParamsCatalog<ReportTitleAttributes> paramsCatalog)
        {
            // The lambda captures the metaform, report, mode and catalog, and reads the services
            // from the fields when it runs.
            return () => {
                var buildManager = new UIBuildManager(metaForm, statReport, _settingsService, _periodFactory);
                var result = buildManager.Build(viewMode, paramsCatalog);

                // With LastChildFill off and the tab control docked to the top, the tabs keep
                // their natural height at the top instead of stretching over the whole panel.
                var panel = new DockPanel() { LastChildFill = false };
                DockPanel.SetDock(result, Dock.Top);
                panel.Children.Add(result);

                return panel;
            };
        }

        /// <summary>
        /// Builds a bold 14-point Times New Roman heading whose text is ReportTitleFormat filled by
        /// SetParams with the metaform's Name and OKUD.
        /// </summary>
        private FrameworkElement CreateFormTitle(IMetaForm metaForm)
        {
            var label = new TextBlock()
            {
                Text = Text.ReportTitleFormat.SetParams(metaForm.Name, metaForm.OKUD),
                Margin = new Thickness(5),
                FontWeight = System.Windows.FontWeights.Bold,
                FontSize = 14,
                FontFamily = new System.Windows.Media.FontFamily("Times New Roman")
            };

            return label;
        }
    }
}
