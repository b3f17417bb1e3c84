using System;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Делегат открытия документа
    /// </summary>
    /// <param name="openAction">Действие открытия</param>
    /// <param name="isView">Открыть только для просмотра</param>
    /// <param name="callBack">Действие после открытия</param>
    public delegate void OpenDocumentInfoDelegate(Action<string> openAction, bool isView = false, Action callBack = null);
}
