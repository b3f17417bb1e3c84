/*
 * Chooses whether dictionary creation goes by tag or by name; UseTag is the default.
 */
namespace LANBEREL.Repository.Enums {
  public enum DictionaryCreationMode {
    UseTag,
    UseName
  }
}
