using LANBEREL.Repository.Activities;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Отправка документооборота через дополнительный канал обмена
    /// </summary>
    public interface IExpressSendActivity : IDocumentSendActivity
    {
    }
}
