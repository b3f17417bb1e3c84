/*
 * Holds the state of a collapsed dictionary picker: the chosen element ID and whether a paged
 * dictionary popup is open. OpenDictionary creates the popup view once and then toggles it. The
 * popup's accept and cancel commands call back into Accept and Cancel, and both close it; Accept
 * also copies the selected element's Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

#nullable disable

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls;

public sealed class CollapsedPagingViewModel : BaseViewModel, ICollapsedPagingViewModel, IViewModel, INotifyPropertyChanged
{
  private IPagingDictionaryViewModel _dictionaryViewModel;
  private IFsgsSettingsService _settingsService;
  private FrameworkElement _dictionaryView;
  private bool _isDictionaryOpen;
  /// <summary>
  /// Starts empty; clearing the selection later sets it to null instead.
  /// </summary>
  private string _selectedItemID = string.Empty;

  public string SelectedItemID
  {
    get => this._selectedItemID;
    set
    {
      this._selectedItemID = value;
      this.RaisePropertyChanged<string>(() => this.SelectedItemID);
    }
  }

  public IEnumerable<IDicElement> Source { get; set; }

  public ICommand OpenDictionaryCommand { get; set; }

  public ICommand ClearSelectedValueCommand { get; set; }

  public FrameworkElement DictionaryView
  {
    get => this._dictionaryView;
    set
    {
      this._dictionaryView = value;
      this.RaisePropertyChanged<FrameworkElement>(() => this.DictionaryView);
    }
  }

  public bool IsDictionaryOpen
  {
    get => this._isDictionaryOpen;
    set
    {
      this._isDictionaryOpen = value;
      this.RaisePropertyChanged<bool>(() => this.IsDictionaryOpen);
    }
  }

  private IPagingDictionaryViewModel DictionaryViewModel
  {
    get
    {
      if (this._dictionaryViewModel == null)
      {
        // Created lazily on first use and then kept, so it is built from whatever Source holds at
        // that moment, and later changes to Source do not reach it.
        this._dictionaryViewModel = new PagingDictionaryViewModel(this.Source, this._settingsService);
        this._dictionaryViewModel.AcceptCommand = new InputCommand(() => this.Accept());
        this._dictionaryViewModel.CancelCommand = new InputCommand(() => this.Cancel());
      }
      return this._dictionaryViewModel;
    }
  }

  public CollapsedPagingViewModel(
    IFsgsSettingsService settingsService,
    IEnumerable<IDicElement> source)
  {
    this._settingsService = settingsService;
    this.Source = source;
    this.OpenDictionaryCommand = new AutoCanExecuteCommandWrapper(new InputCommand(() => this.OpenDictionary()));
    this.ClearSelectedValueCommand = new AutoCanExecuteCommandWrapper(new InputCommand(() => this.ClearSelectedDictionaryValue()));
  }

  public void Accept()
  {
    // With nothing selected, the previous ID is kept and the popup just closes.
    if (this.DictionaryViewModel.SelectedItem != null)
      this.SelectedItemID = this.DictionaryViewModel.SelectedItem.Id;
    this.IsDictionaryOpen = false;
  }

  public void Cancel() => this.IsDictionaryOpen = false;

  private void ClearSelectedDictionaryValue() => this.SelectedItemID = null;

  private void OpenDictionary()
  {
    // The view is built once and reused, so repeated opens share the same dictionary view model.
    if (this.DictionaryView == null)
      this.DictionaryView = new PagingDictionary(this.DictionaryViewModel);
    // Toggles, so invoking the command while the popup is open closes it without changing the
    // selection.
    this.IsDictionaryOpen = !this.IsDictionaryOpen;
  }
}
