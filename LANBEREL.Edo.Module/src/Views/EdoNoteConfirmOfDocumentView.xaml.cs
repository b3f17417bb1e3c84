/*
 * Code-behind for the note-confirmation view of a document: passes the injected view model to
 * BaseView, then loads the components defined in XAML.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
	/// <summary>
	/// Interaction logic for EdoNoteConfirmOfDocumentView.xaml
	/// </summary>
	public partial class EdoNoteConfirmOfDocumentView : BaseView<IEdoNoteConfirmOfDocumentViewModel>
	{
		public EdoNoteConfirmOfDocumentView(IEdoNoteConfirmOfDocumentViewModel model)
			: base(model)
		{
			InitializeComponent();
		}
	}
}
