/*
 * Builds and keeps a list of editable row views for one form section, each pairing the section's
 * columns with a report row. SetContent must run first, because Invoke, BuildRows and AddRow all
 * read the stored form, section, row and row collection. Invoke shows the current row, BuildRows
 * shows existing rows, and AddRow, reached through AddRowCommand, appends a new report row
 * together with its view. Each built row gets a remove command that deletes both its report row
 * and its view, so the data and RowList stay in step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

#nullable disable

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls;

public class ClearRowViewModel : BaseViewModel
{
  private IFsgsSettingsService _settingsService;
  private ViewMode _mode;
  private IMetaForm _metaForm;
  private IMetaFormRow _metaFormRow;
  private IMetaFormSection _metaFormSection;
  private IReportRows _reportRows;
  private IReportRow _reportRow;
  /// <summary>
  /// Every builder appends here. Setting RowList raises a change notification, while Add and Remove
  /// rely on the collection's own notifications.
  /// </summary>
  private ObservableCollection<FrameworkElement> _rowList = new ObservableCollection<FrameworkElement>();

  public ObservableCollection<FrameworkElement> RowList
  {
    get => this._rowList;
    set
    {
      this._rowList = value;
      this.RaisePropertyChanged<ObservableCollection<FrameworkElement>>(() => this.RowList);
    }
  }

  public ViewMode Mode
  {
    get => this._mode;
    set
    {
      this._mode = value;
      this.RaisePropertyChanged<ViewMode>(() => this.Mode);
    }
  }

  public InputCommand AddRowCommand { get; set; }

  public IReportRow ReportRow
  {
    get => this._reportRow;
    set
    {
      this._reportRow = value;
      this.RaisePropertyChanged<IReportRow>(() => this.ReportRow);
    }
  }

  public ClearRowViewModel(ViewMode mode, IFsgsSettingsService settingsService)
  {
    this._settingsService = settingsService;
    this._mode = mode;
    // The command calls AddRow, so SetContent must have run before it fires.
    this.AddRowCommand = new InputCommand(() => this.AddRow());
  }

  public void SetContent(
    IMetaForm metaForm,
    IMetaFormRow metaFormRow,
    IMetaFormSection metaFormSection,
    IReportRow reportRow,
    IReportRows reportRows)
  {
    // Only stores references: no change notification is raised, even for ReportRow, and nothing is
    // built until Invoke, BuildRows or AddRow runs.
    this._reportRow = reportRow;
    this._metaForm = metaForm;
    this._metaFormSection = metaFormSection;
    this._metaFormRow = metaFormRow;
    this._reportRows = reportRows;
  }

  public void Invoke()
  {
    List<FrameworkElement> list = new List<FrameworkElement>();
    foreach (IMetaFormColumn column in (IEnumerable<IMetaFormColumn>) this._metaFormSection.Columns)
    {
      CellUI cellUi = new CellUI(column, this._metaForm.Dictionaries, this._settingsService);
      // Cells are always built in CreateNew mode; the view model's own mode only reaches the
      // FullRowViewModel wrapper.
      list.Add(cellUi.GetUI(this._metaFormRow, this._reportRow, ViewMode.CreateNew));
    }
    RowUI rowUi = new RowUI(this._metaForm.Dictionaries, this._reportRow);
    rowUi.AddChildren(list);
    FullRowViewModel rowViewModel = new FullRowViewModel(this._mode);
    rowViewModel.RowContent = rowUi.GetUI(this._metaFormRow, this._reportRows, ViewMode.CreateNew);
    FullRow row = new FullRow(rowViewModel);
    // The command is attached after FullRow exists because the lambda needs that row to remove it
    // from RowList.
    rowViewModel.RemoveRowCommand = new InputCommand(() => this.RemoveRow(row, this._reportRow));
    this.RowList.Add(row);
  }

  public void BuildRows(IEnumerable<IReportRow> rows)
  {
    foreach (IReportRow reportRow in rows)
    {
      List<FrameworkElement> list = new List<FrameworkElement>();
      foreach (IMetaFormColumn column in (IEnumerable<IMetaFormColumn>) this._metaFormSection.Columns)
      {
        CellUI cellUi = new CellUI(column, this._metaForm.Dictionaries, this._settingsService);
        list.Add(cellUi.GetUI(this._metaFormRow, reportRow, ViewMode.CreateNew));
      }
      RowUI rowUi = new RowUI(this._metaForm.Dictionaries, reportRow);
      rowUi.AddChildren(list);
      FullRowViewModel rowViewModel = new FullRowViewModel(this._mode);
      rowViewModel.RowContent = rowUi.GetUI(this._metaFormRow, this._reportRows, ViewMode.CreateNew);
      FullRow row = new FullRow(rowViewModel);
      // A foreach variable is captured per iteration, so each row's remove command deletes its own
      // report row.
      rowViewModel.RemoveRowCommand = new InputCommand(() => this.RemoveRow(row, reportRow));
      this.RowList.Add(row);
    }
  }

  private void AddRow()
  {
    FullRowViewModel rowViewModel = new FullRowViewModel(this._mode);
    IReportCells cells = this._reportRow.Cells;
    // The new row copies the current row's code and reuses its Cells object; the three trailing
    // arguments are passed as null.
    this._reportRows.AddRow(this._reportRow.Code, cells, null, null, null);
    // Finds the added row as the last one with the same code, which relies on AddRow placing it
    // after earlier rows; Last throws if no row matches.
    IReportRow newRow = this._reportRows.Last<IReportRow>(r => r.Code == this._reportRow.Code);
    List<FrameworkElement> list = new List<FrameworkElement>();
    RowUI rowUi = new RowUI(this._metaForm.Dictionaries, newRow);
    foreach (IMetaFormColumn column in (IEnumerable<IMetaFormColumn>) this._metaFormSection.Columns)
    {
      CellUI cellUi = new CellUI(column, this._metaForm.Dictionaries, this._settingsService);
      list.Add(cellUi.GetUI(this._metaFormRow, newRow, ViewMode.CreateNew));
    }
    rowUi.AddChildren(list);
    rowViewModel.RowContent = rowUi.GetUI(this._metaFormRow, this._reportRows, ViewMode.CreateNew);
    FullRow row = new FullRow(rowViewModel);
    rowViewModel.RemoveRowCommand = new InputCommand(() => this.RemoveRow(row, newRow));
    this.RowList.Add(row);
  }

  private void RemoveRow(FrameworkElement sender, IReportRow wantedRow)
  {
    // Removes the data row first, then its view; sender is the FullRow captured when the command
    // was created.
    this._reportRows.Remove(wantedRow);
    this.RowList.Remove(sender);
  }
}
