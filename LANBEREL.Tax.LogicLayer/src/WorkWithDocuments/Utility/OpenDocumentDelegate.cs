using System;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Utility
{
    /// <summary>Метод открытия документа</summary>
    /// <param name="documentToOpen">открываемый документ</param>
    /// <param name="connection">тек. подключение</param>
    /// <param name="formInfo">Формарм отображения</param>
    /// <param name="displayAction">действие по отображению</param>
    /// <param name="callback">для выполнения после закрытия</param>
    /// <param name="isView">только просмотр или нет</param>
    public delegate void OpenDocumentDelegate(IDocument documentToOpen, IConnection connection,
        IFormInfo formInfo, Action<string> displayAction, Action callback, bool isView);
}
