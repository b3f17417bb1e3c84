using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for viewing a confirmation note of a document. It has the same shape as the
    /// exchange document view, covering the form, the signature and the document date.
    /// </summary>
    public partial interface IEdoNoteConfirmOfDocumentViewModel : IRegionMemberLifetime
    {
        /// <summary>
        /// Получает признак, указывающий, отображается ли структура
        /// </summary>
        bool IsShowingStructure { get; }
    }
}
