/*
 * Builds a WPF editor for a statistical report from a metaform description. Build returns a
 * TabControl whose first tab holds the reporting period and title fields, and whose further tabs
 * each hold one section with a column header followed by its rows. The same pass also fills the
 * report object in place. In CreateNew mode it copies form identity from the metaform, adds title
 * items from the parameter catalog, and adds sections, rows and cells with their default values.
 * In Inputting mode it adds only the sections, rows and cells the report lacks, so the built
 * controls work on the report instance passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.PeriodGeneration;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization
{
    /// <summary>
    /// Класс-строитель пользовательского интерфейса для работы с готовыми формами
    /// </summary>
    public sealed class UIBuildManager
    {
        /// <summary>
        /// Describes the layout; its Code, IdF, Shifr, Version, IdP, Title, Sections and
        /// Dictionaries are read while building, and it is never modified here.
        /// </summary>
        private IMetaForm _metaForm;
        /// <summary>
        /// Report that is both filled (in CreateNew and Inputting) and handed to every UI builder,
        /// so all controls share this one instance.
        /// </summary>
        private IStatisticalReport _statReport;
        /// <summary>
        /// Passed on to ReportingPeriodUI, CellUI and ClearRowViewModel.
        /// </summary>
        private IFsgsSettingsService _settingsService;
        /// <summary>
        /// Used only by ReportingPeriodUI.
        /// </summary>
        private IPeriodFactory _periodFactory;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="metaForm">Метаформа</param>
        public UIBuildManager(IMetaForm metaForm, IStatisticalReport statReport, IFsgsSettingsService settingsService, IPeriodFactory periodFactory)
        {
            // Only stores the four references; nothing is built or checked until Build is called.
            _settingsService = settingsService;
            _metaForm = metaForm;
            _statReport = statReport;
            _periodFactory = periodFactory;
        }

        /// <summary>
        /// Основной метод построения пользовательского интерфейса
        /// </summary>
        public FrameworkElement Build(ViewMode mode, IParamsCatalog<ReportTitleAttributes> paramsCatalog)
        {
            // Form identity is written only for a new report; in other modes the report's existing
            // values are left as they are.
            if (mode == ViewMode.CreateNew)
            {
                _statReport.Code = _metaForm.Code;
                _statReport.Form = _metaForm.IdF;
                _statReport.Shifr = _metaForm.Shifr;
                _statReport.Version = _metaForm.Version;
            }

            // создание TabControl, в который будем помещать вкладки с титульным разделом и разделами
            var tabControl = new TabControl();

            // Title заносится как первый раздел
            var titleUI = BuildUIForTitlePage(mode, paramsCatalog)
                                .GetUI(_metaForm.Title, _statReport, mode);

            // The title tab is added before the loop, so it is always the first tab, and sections
            // follow in metaform order.
            tabControl.Items.Add(titleUI);

            // построение и добавление вкладок с остальными разделами
            foreach (var section in _metaForm.Sections)
            {
                // BuildUIForSection adds report sections, rows and cells before GetUI runs, so
                // GetUI already sees the report data it binds to.
                var sectionUI = BuildUIForSection(mode, section)
                                    .GetUI(section, _statReport, mode);

                tabControl.Items.Add(sectionUI);
            }

            // Returned without a container; WPFMetaFormUIGenerator docks it in a panel.
            return tabControl;
        }

        #region Построение интерфейса для TITLE

        /// <summary>
        /// Построение интерфейса для Title и добавление его в статистический отчет
        /// </summary>
        private IBindedUIInfo<IMetaFormTitle, IStatisticalReport> BuildUIForTitlePage(ViewMode mode, IParamsCatalog<ReportTitleAttributes> paramsCatalog)
        {
            // The container is returned as the binding info; Build then calls GetUI on it with the
            // metaform title and the report.
            var titleContainerUI = new TitleUI();
            // The reporting period control is added first, so it always comes before any title
            // item.
            var reportingPeriodUI = new ReportingPeriodUI(_settingsService, _metaForm.IdP, _periodFactory);
            var titleItemUI = new TitleItemUI();
            var list = new List<FrameworkElement>();

            // строим поле "отчетный период"
            list.Add(reportingPeriodUI.GetUI(_metaForm.Dictionaries, _statReport, mode));

            // строим поля из Title
            foreach (var item in _metaForm.Title)
            {
                // In CreateNew each item is added to the report before its control is built, so
                // the lookup below finds it; in other modes the lookup returns null when the
                // report has no item with that name, and null is passed to GetUI.
                if (mode == ViewMode.CreateNew)
                {
                    FilItemFromCatalog(item, paramsCatalog);
                }

                // Items are matched by report Name equal to metaform Field; if several share a
                // name, the first one is used.
                list.Add(titleItemUI.GetUI(item, _statReport.Title.FirstOrDefault(i => i.Name == item.Field), mode));
            }

            titleContainerUI.AddChildren(list);

            return titleContainerUI;
        }

        /// <summary>
        /// Parses the item's Field as a ReportTitleAttributes value from its string form. If
        /// parsing succeeds and the catalog has that parameter, the title item gets the parameter's
        /// ToString text; otherwise it gets an empty string. For example, a field that matches no
        /// enum value, or one absent from the catalog, is still added, with "".
        /// </summary>
        private void FilItemFromCatalog(IMetaFormTitleItem item, IParamsCatalog<ReportTitleAttributes> paramsCatalog)
        {
            var attr = item.Field.TryFromStringValue<ReportTitleAttributes>();

            if (attr.HasValue && paramsCatalog.Contains(attr.Value))
            {
                var value = paramsCatalog.GetParameter(attr.Value).With(x => x.ToString());

                _statReport.Title.AddTitleItem(item.Field, value);
            }
            else
            {
                _statReport.Title.AddTitleItem(item.Field, "");
            }
        }

        #endregion

        #region Построение интерфейса для SECTION

        private IBindedUIInfo<IMetaFormSection, IStatisticalReport> BuildUIForSection(ViewMode mode, IMetaFormSection section)
        {
            var list = new List<FrameworkElement>();

            // строим заголовки колонок
            var columnUI = new ColumnUI();
            // The header is built from the section's columns before any row, and it is passed to
            // the SectionUI constructor below.
            var headerRow = columnUI.GetUI(section.Columns, _statReport, mode);

            // In CreateNew the section is added with no check for an existing one, which rows then
            // look up by code.
            if (mode == ViewMode.CreateNew)
                _statReport.Sections.AddReportSection(section.Code);

            foreach (var row in section.Rows)
            {
                BuildUIForRow(mode, section, list, row);
            }

            SectionUI result = new SectionUI(headerRow);
            result.AddChildren(list);

            return result;
        }

        #region Построение интерфейсов для самого Row

        /// <summary>
        /// Appends exactly one element to Content for each metaform row. A row without a code
        /// becomes a text block. A Multiple row becomes a ClearRow view. Any other row becomes a
        /// row control built from its cells.
        /// </summary>
        private void BuildUIForRow(ViewMode mode, IMetaFormSection section, List<FrameworkElement> Content, IMetaFormRow row)
        {
            var ListColumnUI = new List<FrameworkElement>();

            if (row.Code.HasValue)
            {
                // Outside input mode, if the section is absent from the report, rows go into a detached
                // ReportRows that is not attached to the report, so those values are not kept in it.
                var reportSection = _statReport.Sections.FirstOrDefault(s => s.Code == section.Code);

                // In Inputting a missing section is created and fetched again, so the values a
                // user enters go into the report.
                if (reportSection == null && mode == ViewMode.Inputting)
                {
                    _statReport.Sections.AddReportSection(section.Code);
                    reportSection = _statReport.Sections.FirstOrDefault(s => s.Code == section.Code);
                }

                //Если раздел в отчете еще не создан, создаем его.
                var reportRows = reportSection == null ? new ReportRows(new ReportSectionXML()) : reportSection.Rows;

                //Добавляем строчку в отчет, если это новый отчет
                if (mode == ViewMode.CreateNew)
                {
                    // In CreateNew the row is added without checking whether one with this code
                    // already exists.
                    reportRows.AddRow(row.Code.Value);
                }

                //Если это ручной ввод и для строки нет экземпяра объекта в файле отчета - создаем его
                if (mode == ViewMode.Inputting && reportRows.FirstOrDefault(x => x.Code == row.Code.Value) == null)
                {
                    // Inputting adds a row only when none has this code, so an existing row keeps
                    // its values.
                    reportRows.AddRow(row.Code.Value);
                }

                // Takes the first report row with this code; for Multiple rows several report rows
                // can share it.
                var reportRow = reportRows.FirstOrDefault(r => r.Code == (row.Code.HasValue ? row.Code.Value : 0));

                // построение интерфейса для колонок
                foreach (var col in section.Columns)
                {
                    // Cells are built in column order; BuildUIForCell may add cells or specificity
                    // values to reportRow before creating each control.
                    ListColumnUI.Add(BuildUIForCell(mode, row, reportRow, col));
                }

                // построение интерфейса для строки
                var uiInfo = new RowUI(_metaForm.Dictionaries, reportRows.FirstOrDefault(r => r.Code == row.Code));

                uiInfo.AddChildren(ListColumnUI);

                //Построение интерфейса для множественных строк
                if (row.Type == MetaFormRowType.Multiple)
                {
                    // For Multiple rows the ClearRow view goes into Content in place of the row
                    // control.
                    BuildUIForMultipleRow(mode, section, Content, row, reportRows, reportRow);
                }
                else
                {
                    // Single rows are added as the row control's UI, built from the metaform row
                    // and the whole reportRows collection.
                    Content.Add(uiInfo.GetUI(row, reportRows, mode));
                }
            }
            else
            {
                //В том случае, когда у строчки отсутствует ID, добавляем просто текстовый блок
                Content.Add(new TextBlock { Text = row.Name });
            }
        }

        /// <summary>
        /// In CreateNew the view model gets the single report row and Invoke is called on it.
        /// Otherwise every report row with the metaform row's code is gathered. Each one gets empty
        /// cells for section columns it lacks, and then the view model builds its rows from all of
        /// them.
        /// </summary>
        private void BuildUIForMultipleRow(ViewMode mode, IMetaFormSection section, List<FrameworkElement> Content, IMetaFormRow metaformRow, IReportRows reportRows, IReportRow reportRow)
        {
            if (mode == ViewMode.CreateNew)
            {
                var viewModel = new ClearRowViewModel(mode, _settingsService);

                viewModel.SetContent(_metaForm, metaformRow, section, reportRow, reportRows);
                viewModel.Invoke();

                var view = new ClearRow(viewModel);

                Content.Add(view);
            }
            else
            {
                //Бежим по всем строчкам, которые были созданы системой
                var systemCreatedRows = reportRows.Where(r => r.Code == metaformRow.Code);

                foreach (var sysrow in systemCreatedRows)
                {
                    //Смотрим все колонки метаформной строки
                    var rowCellsCodes = sysrow.Cells.Select(c =>  c.Code);

                    //Если из iStatDataTemplate не создались колонки - пользователь добавил новую колонку ФС в xml-отчет
                    var newColumns = section.Columns
                                            .Where(c => !rowCellsCodes.Contains(c.Code));

                    foreach (var newColumn in newColumns)
                    {
                        // Columns whose code IsNullEmpty reports as empty get no cell.
                        if (!newColumn.Code.IsNullEmpty())
                        {
                            sysrow.Cells.AddCell(newColumn.Code);
                        }
                    }
                }
                var viewModel = new ClearRowViewModel(mode, _settingsService);

                // The first system-created row serves as the row passed to SetContent; it is null
                // when the report has none.
                viewModel.SetContent(_metaForm, metaformRow, section, systemCreatedRows.FirstOrDefault(), reportRows);

                viewModel.BuildRows(systemCreatedRows);

                var view = new ClearRow(viewModel);
                Content.Add(view);
            }
        }

        #endregion

        #region Построение интерфейсов для Column

        /// <summary>
        /// In CreateNew, for a column with a code, the default value is taken from the row's own
        /// cell for that column, else from the column's DefaultCell, else it stays null. For
        /// example, with no row cell for column "3" and a DefaultCell whose Default is "0", a Value
        /// column gets AddCell("3", "0"). In Inputting a missing cell is added without a value. A
        /// control is then built in every mode.
        /// </summary>
        private FrameworkElement BuildUIForCell(ViewMode mode, IMetaFormRow row, IReportRow reportRow, IMetaFormColumn col)
        {
            // Columns without a code get no report data, only a control.
            if (mode == ViewMode.CreateNew && !string.IsNullOrEmpty(col.Code))
            {
                string @default = null;

                IMetaFormDefaultCell metaCell = row.Cells.FirstOrDefault(c => c.Column == col.Code)     // пробуем получить значение по умолчанию для ячейки
                    ;                               
                                                                                                             // если неудачно:
                if (metaCell.IsNull())
                {
                    // Fallback used only when the row defines no cell for this column.
                    metaCell = col.DefaultCell;                                                           //  из:  row.Cells -> column.DefaultCell
                }

                if (metaCell.IsNotNull())                                                                    // сохраняем ее в созданный для ячейки контейнер
                {
                    @default = metaCell.Default;
                }

                // Value columns store the default as a cell, Specificity columns store it in S1,
                // S2 or S3, and other types store nothing.
                switch (col.Type)
                {
                    case MetaFormColumnType.Value:
                        reportRow.Cells.AddCell(col.Code, @default);
                        break;

                    case MetaFormColumnType.Specificity:
                        // A Fld other than S1, S2 or S3 leaves the row unchanged.
                        switch (col.Fld)
                        {
                            case MetaFormColumnFldType.S1:
                                reportRow.S1 = @default;
                                break;

                            case MetaFormColumnFldType.S2:
                                reportRow.S2 = @default;
                                break;

                            case MetaFormColumnFldType.S3:
                                reportRow.S3 = @default;
                                break;
                        }
                        break;
                }
            }

            // This check runs after the CreateNew block, and the two modes never overlap, so a
            // cell is never added twice in one call.
            if (mode == ViewMode.Inputting)
            {
                // значение Code метаячейки указано и ячейки с данным кодом не существует в созданном репортроу
                if (!string.IsNullOrEmpty(col.Code) && reportRow.Cells.FirstOrDefault(c => c.Code == col.Code) == null)
                {
                    // добавляем
                    reportRow.Cells.AddCell(col.Code);
                }
            }

            // A new CellUI is created for each column and given the metaform dictionaries and
            // settings.
            var cellUI = new CellUI(col, _metaForm.Dictionaries, _settingsService);
            return cellUI.GetUI(row, reportRow, mode);
        }

        #endregion

        #endregion
    }
}
