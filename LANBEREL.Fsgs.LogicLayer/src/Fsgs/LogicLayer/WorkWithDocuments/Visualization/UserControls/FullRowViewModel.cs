/*
 * Backs one row of the list built by ClearRowViewModel, carrying the row's view mode, its prebuilt
 * content and its remove command.
 */
using System.Windows;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

#nullable disable

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls;

public class FullRowViewModel : BaseViewModel
{
  private ViewMode _mode;

  public FullRowViewModel(ViewMode mode)
  {
    this._mode = mode;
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

  private InputCommand _removeRowCommand;

  /// <summary>
  /// Set after the FullRow is created, so it notifies the delete button's binding.
  /// </summary>
  public InputCommand RemoveRowCommand
  {
    get => this._removeRowCommand;
    set
    {
      this._removeRowCommand = value;
      this.RaisePropertyChanged<InputCommand>(() => this.RemoveRowCommand);
    }
  }

  /// <summary>
  /// A plain auto-property with no change notification, so it must be set before the view binds;
  /// the builders do this before creating FullRow.
  /// </summary>
  public FrameworkElement RowContent { get; set; }
}
