namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Активность, которая может быть поставлена на востановление данных
  /// </summary>
  public interface ICanRestoreActivity : IActivity
  {
    /// <summary>
    /// Можно ли выполнять данную активность
    /// </summary>
    bool CanRestore { get; }
    /// <summary>
    /// Нужно ли работать с переименованием БД
    /// (для возможной нормальной работы, когда имя БД в данных отлично от пути к БД, по которой работает сервер)
    /// </summary>
    bool NeedRestoreWithRenameBD { get; }

    /// <summary>
    /// Текст ошибки, возможно выброшенной, при подготовки к резервному копированию
    /// </summary>
    string ErrorText { get; }

    #region Полные имена файлов и папок, которые были восстановлены

    /// <summary>
    /// Временный каталог с резервным копированием
    /// </summary>
    string DbPath { get; }
    /// <summary>
    /// Полное имя папки, куда копируем налоговые контентные файлы
    /// </summary>
    string FsPath { get; }
    /// <summary>
    /// Полное имя xml-ки, куда копируем настройки
    /// </summary>
    string XmlPath { get; }
    /// <summary>
    /// Временный каталог для резервных копий на время подготовки резервного копирования
    /// </summary>
    string TmpDir { get; }

    #endregion
  }
}
