using System;
using System.Collections.Generic;

namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Активность, которая может быть поставлена на импорт группы документов
  /// </summary>
  public interface ICanDocsGroupImportActivity<T> : IActivity
  {
    /// <summary>
    /// Можно ли запускать групповой импорт данных документов
    /// </summary>
    bool CanImport { get; }
    /// <summary>
    /// Задачи, необходимые для импорта
    /// </summary>
    IEnumerable<IDocumentsGroupImportActivity> ImportActivities { get; }

    /// <summary>
    /// Коллекция полных имен файлов, которые нужно импортировать
    /// </summary>
    IEnumerable<string> FilesToGroupImport { get; }

    /// <summary>
    /// Добавляем информацию об импортируемых файлах
    /// </summary>
    void SetImporInfo(IEnumerable<T> importInfo);

    /// <summary>
    /// Функция, возвращающая решение - показывать ли окно подтверждения
    /// </summary>
    void SetShowConfirm(Func<string, bool> showConfirm);
  }
}
