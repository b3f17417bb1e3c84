/*
 * Builds one bordered WPF element for a single column of a form row and binds it to the matching
 * report row or cell. GetUIInner takes the row's cell definition for the column, or the column's
 * DefaultCell when there is none, and finds the report cell by the same code. GetCell then picks a
 * caption, a text box or a dictionary picker by column type. The instance keeps the row and the
 * report cell from the latest GetUIInner call, and CreateColumnA and CreateColumnB read that row.
 * The binding mode sets both the binding direction and whether the element is enabled.
 */
using System;
using System.Windows.Controls;
using MetaForm = LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using Stat = LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;

using System.Windows.Data;
using System.Windows;
using System.Windows.Media;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsgs.LogicLayer.Services;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo
{
    public partial class CellUI : AbstractUIInfo<MetaForm.IMetaFormRow,
                              Stat.IReportRow>
    {
        /// <summary>
        /// Set once by the constructor. Every cell this instance builds belongs to this column.
        /// </summary>
        MetaForm.IMetaFormColumn _column;
        /// <summary>
        /// Overwritten on each GetUIInner call. It is null when the report row has no cell with the
        /// column code.
        /// </summary>
        Stat.IReportCell _reportCell;
        /// <summary>
        /// Set at the start of GetUIInner. CreateColumnA and CreateColumnB need it set before they
        /// run.
        /// </summary>
        MetaForm.IMetaFormRow _metaFormRow;
        /// <summary>
        /// Indexed by a cell's Dic name to find its dictionary.
        /// </summary>
        MetaForm.IMetaFormDics _metaFormDics;

        private IFsgsSettingsService _settingsService;

        public CellUI(MetaForm.IMetaFormColumn column, MetaForm.IMetaFormDics metaFormDics, IFsgsSettingsService settingsService)
        {
            _settingsService = settingsService;
            _column = column;
            _metaFormDics = metaFormDics;
        }

		/// <summary>
		/// The cell is matched by column code. If this row has no cell for the column, the column's
		/// DefaultCell is used. If reportRow is null, an empty element is returned.
		/// </summary>
		protected override FrameworkElement GetUIInner(MetaForm.IMetaFormRow source,
            Stat.IReportRow reportRow,
            BindingMode mode)
        {
            _metaFormRow = source;
            MetaForm.IMetaFormCell newCell = null;

            // newCell stays null when the row has no cells or none matches the column code. That
            // sends control to the DefaultCell branch below.
            if (source.Cells.Count() != 0)
            {
                newCell = source.Cells.FirstOrDefault(c => c.Column == _column.Code);
            }

            // Returned as is when reportRow is null: a bare element with nothing to show.
            FrameworkElement grid = new FrameworkElement();

            if (newCell != null && reportRow != null)
            {
                // The report cell is looked up by the matched cell's Column, which equals the
                // column code. The result can still be null.
                _reportCell = reportRow.Cells.FirstOrDefault(d => d.Code == newCell.Column);
                grid = GetCell(newCell, _metaFormDics, _reportCell, reportRow, _column, mode);
            }
            else if(reportRow != null)
            {
                _reportCell = reportRow.Cells.FirstOrDefault(d => d.Code == _column.Code);
                grid = GetCell(_column.DefaultCell, _metaFormDics, _reportCell, reportRow, _column, mode);
            }

            // Read-only modes also disable the element, so input is blocked as well as write-back.
            if (mode == BindingMode.OneWay)
            {
                grid.IsEnabled = false;
            }
            else
            {
                grid.IsEnabled = true;
            }

            return grid;
        }

        /// <summary>
        /// Outset columns show the row name (column A) or the row code; specificity columns edit
        /// S1, S2 or S3 of the row; value columns edit the cell value. A cell with a dictionary is
        /// edited through the dictionary, a cell closed to input is read-only.
        /// </summary>
        FrameworkElement GetCell(MetaForm.IMetaFormDefaultCell cell, MetaForm.IMetaFormDics dics, Stat.IReportCell reportCell,
            Stat.IReportRow reportRow, MetaForm.IMetaFormColumn column, BindingMode mode)
        {
            switch (column.Type)
            {
                case Enums.MetaFormColumnType.Outset:
                    return column.Code == "A"
                        ? CreateColumnA()
                        : CreateColumnB();

                case Enums.MetaFormColumnType.Specificity:
                {
                    var box = CreateTextBox(cell, mode);
                    // Fld S2 and S3 map to those property paths. Any other Fld value binds to S1.
                    var path = column.Fld == Enums.MetaFormColumnFldType.S2 ? "S2"
                        : column.Fld == Enums.MetaFormColumnFldType.S3 ? "S3" : "S1";
                    // A null or empty Dic means no dictionary. A lookup that yields null also
                    // falls back to the plain text box.
                    var dic = string.IsNullOrEmpty(cell.Dic) ? null : dics[cell.Dic];
                    if (dic == null)
                    {
                        // Binds to the S property of the whole report row, not to a cell.
                        box.SetBinding(TextBox.TextProperty, new Binding(path) { Source = reportRow, Mode = mode });
                        return AddBorderTo(box);
                    }

                    var viewModel = new UserControls.CollapsedPagingViewModel(_settingsService, dic.Elements);
                    // The picker copies the text box's enabled state, so read-only modes and cells
                    // closed to input disable it too.
                    var dictionary = new UserControls.CollapsedPagingDic(viewModel) { IsEnabled = box.IsEnabled };
                    // The path lambda ignores its argument and yields the S path chosen above.
                    new DicCellBinderSR().Bind(dictionary.selectedItemID, reportRow, viewModel, r => path, mode);
                    return AddBorderTo(dictionary);
                }

                default:
                {
                    // A value column with no matching report cell shows an empty text block with
                    // no binding.
                    if (reportCell == null)
                        return AddBorderTo(CreateTextBlock());

                    var box = CreateTextBox(cell, mode);
                    var dic = string.IsNullOrEmpty(cell.Dic) ? null : dics[cell.Dic];
                    if (dic == null)
                    {
                        new CellBinderSR().Bind(box, reportCell, c => "Value", mode);
                        return AddBorderTo(box);
                    }

                    var viewModel = new UserControls.CollapsedPagingViewModel(_settingsService, dic.Elements);
                    var dictionary = new UserControls.CollapsedPagingDic(viewModel) { IsEnabled = box.IsEnabled };
                    new CellBinderSR().Bind(dictionary.selectedItemID, reportCell, viewModel, c => "Value", mode);
                    return AddBorderTo(dictionary);
                }
            }
        }

        /// <summary>
        /// Enabled only when the mode is not OneWay and the cell accepts input. For example, TwoWay
        /// with ForbiddenToEnter gives a disabled box.
        /// </summary>
        TextBox CreateTextBox(MetaForm.IMetaFormDefaultCell cell, BindingMode mode)
        {
            return new TextBox
            {
                Margin = new Thickness(2),
                VerticalAlignment = VerticalAlignment.Center,
                IsEnabled = mode != BindingMode.OneWay && cell.InputType != Enums.CellInputType.ForbiddenToEnter
            };
        }

        FrameworkElement CreateColumnA()
        {
            TextBlock txt = CreateTextBlock();
            // Reads the row stored by the latest GetUIInner call.
            txt.Text = _metaFormRow.Name;
            txt.TextWrapping = TextWrapping.Wrap;
            
            return AddBorderTo(txt);
        }

        FrameworkElement CreateColumnB()
        {
            TextBlock txtBlck = CreateTextBlock();
            txtBlck.HorizontalAlignment = HorizontalAlignment.Center;
            txtBlck.Text = _metaFormRow.Code.ToString();
            return AddBorderTo(txtBlck);
        }

        public override void AddChildren(IEnumerable<FrameworkElement> children)
        {
            // A cell is a leaf, so every call throws.
            throw new Exception("Can't add children!");
        }

        FrameworkElement AddBorderTo(FrameworkElement child)
        {
            // Only the right edge is drawn, Thickness(0, 0, 1, 0), which gives a vertical line
            // between neighbouring cells.
            return new Border
            {
                BorderBrush = Brushes.LightBlue,
                BorderThickness = new Thickness(0, 0, 1, 0),
                Child = child
            };
        }

        TextBlock CreateTextBlock()
        {
            return new TextBlock
            {
                Margin = new Thickness
                {
                    Bottom = 2,
                    Left = 2,
                    Top = 2,
                    Right = 2
                },
                VerticalAlignment = VerticalAlignment.Center
            };
        }

        /// <summary>
        /// Splits values on commas and compares each part exactly to value, with no trimming. A null values
        /// gives false.
        /// </summary>
        private bool IsSpecific(string values, string value)
        {
            // For values "01,02" and value "02" the result is true. For "01, 02" it is false,
            // because the second part is " 02".
            if (values != null)
            {
                foreach (var x in values.Split(','))
                {
                    if (x == value)
                        return true;
                }
                return false;
            }
            return false;
        }
    }
}
