using LANBEREL.Utility.Reflection.Attributes;
using System;

namespace LANBEREL.Repository.Activities.Enums
{
  /// <summary>
  /// Обновления могут прибывать сразу из нескольких источников
  /// либо быть несвязанными друг с другом, и при этом требовать провести обновления независимо друг от друга,
  /// чтобы ошибки одного не влияли на другие
  /// Для этого введены группы, входящие в эти слои, при групповых ошибках, обновления других групп (в других слоях)
  /// продолжаются.
  /// <para>Плюс</para>
  /// Кроме того, разделение происходит еще и по приоритетам - т.е. обновления более важных групп проверяются раньше, чем обновления менее важных групп
  /// </summary>
  /// <remarks>
  /// Флаги нужны для обработки несколько групп за один обработчик.
  /// </remarks>
  [Flags]
  public enum UpdateActivityGroupName
  {
    /// <summary>
    /// Группа не определена
    /// </summary>
    [SortOrderPriority(-1)]
    Unknown = 0,
    /// <summary>
    /// Группа обновлений самого приложения
    /// </summary>
    [SortOrderPriority(10)]
    Application = 1 << 1,
    /// <summary>
    /// Группа обновлений проверки xml
    /// </summary>
    [SortOrderPriority(0)]
    CheckXml = 1 << 2,
    /// <summary>
    /// Группа обновлений сертификатов в файловом хранилище и файлов настроек
    /// </summary>
    [SortOrderPriority(3)]
    CertAndSettings = 1 << 3,
    /// <summary>
    /// Группа обновления типового конфига (шаблонов)
    /// </summary>
    [SortOrderPriority(1)]
    TaxUpdateTemplates = 1 << 4,
    /// <summary>
    /// Группа обновления форм
    /// </summary>
    [SortOrderPriority(2)]
    FsgsUpdateForms = 1 << 5,
    /// <summary>
    /// Обновление словарей
    /// </summary>
    [SortOrderPriority(6)]
    Dictionaries = 1 << 6,

    Connection = 1 << 7,
    ConnectionParams = 1 << 8,
  }
}
