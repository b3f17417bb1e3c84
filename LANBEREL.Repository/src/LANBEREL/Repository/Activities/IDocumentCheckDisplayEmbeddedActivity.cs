using System;

namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Активность, которая предназначена для проверки документа, с использованием жесткой области на экране
  /// </summary>
  public interface IDocumentCheckDisplayEmbeddedActivity : IDocumentCheckActivity
  {
    /// <summary>
    /// Устанавливает метод, запускающий логику показа результата проверки
    /// </summary>
    /// <param name="showAction">Метод, который в качестве параметра принимает визуальный элемент</param>
    void SetShowInPanelAction(Action<object> showAction);
  }
}
