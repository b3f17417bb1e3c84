/*
 * Adapter for one addable part of a document. It exposes the part's name, the IsExist flag, the
 * include form info and the current document, which SetDocument replaces. It also offers commands
 * to add, remove, open, import and print.
 */
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using System.Windows.Input;
using LANBEREL.FormInfrastructure.FormRendering;

namespace LANBEREL.Tax.Module.Views
{
  public interface IAddPartDocumentAdapter
  {
    string PartsName { get; }

    bool IsExist { get; }

    IFormInfo IncludeInfo { get; }

    IDocument Document { get; }

    void SetDocument(IDocument doc);

    ICommand RemoveCommand { get; }

    ICommand AddCommand { get; }

    ICommand OpenCommand { get; }

    ICommand ImportCommand { get; }

    ICommand PrintCommand { get; }
  }
}
