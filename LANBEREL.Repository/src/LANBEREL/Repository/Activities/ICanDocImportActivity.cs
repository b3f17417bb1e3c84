using LANBEREL.Repository.Enums;
using System;

namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Активность, которая может быть поставлена на импорт документов
  /// </summary>
  public interface ICanDocImportActivity<T> : IActivity
  {
    /// <summary>
    /// Можно ли запускать импорт данного документа
    /// </summary>
    bool CanImport { get; }
    /// <summary>
    /// Наименование компании
    /// </summary>
    string CompanyName { get; }
    /// <summary>
    /// Тип задачи (ФСРАР или другая)
    /// </summary>
    ModuleType ModuleType { get; }
    /// <summary>
    /// Описание импорта данного документа
    /// </summary>
    string ImportDescription { get; }
    /// <summary>
    /// Задача, необходимая для импорта
    /// </summary>
    IDocumentImportActivity ImportActivity { get; }
    /// <summary>
    /// Имя документа
    /// </summary>
    string DocumentName { get; }
    /// <summary>
    /// Добавляем информацию об импортируемом файле
    /// </summary>
    void SetImporInfo(T importInfo);
    /// <summary>
    /// Функция, возвращающая решение - показывать ли окно подтверждения
    /// </summary>
    void SetShowConfirm(Func<string, bool> showConfirmFunc);
  }
}
