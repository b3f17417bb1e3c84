namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Numbering starts at 1, so 0, the default, matches no action.
  /// </summary>
  public enum PendingActionType
  {
    RestoreBackup = 1,
    UpdateDocuments = 2,
    UpdateFileStore = 3,
    ReprocessErrors = 4,
    UpdateUsers = 5,
    LongOperation = 6,
    ActionByParams = 7,
    ActionByParamsSynch = 8,
    Edo = 9,
    DataUpdate,
    // Pending actions of the tax module, the second kind stays after it has run.
    Natsgalizapusk,
    NatsgalizapuskNotAutoRemove
}
}
