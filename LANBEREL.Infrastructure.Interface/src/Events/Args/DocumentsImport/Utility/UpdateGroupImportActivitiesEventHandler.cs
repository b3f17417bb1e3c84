using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface.Events.Args.DocumentsImport.Utility
{
    /// <summary>
    /// Делегат для обновления активностей групповой импортации документов.
    /// активность - Строка
    /// </summary>
    public delegate void UpdateGroupImportActivitiesDelegate(
        ref IActivity removeActivity, 
        ref IDocumentCheckActivity checkActivity,
        ref IDocumentViewActivity viewActivity, 
        ref IDocumentSendActivity sendActivity);
}
