/*
 * Each scope is a distinct power of two, from 1 to 64.
 */
namespace LANBEREL.Repository.Enums
{
  public enum SettingsScope
  {
    Application = 1,
    EDO = 2,
    Tax = 4,
    PFR = 8,
    PRIBEVIO = 16,
    FSGS = 32,
    FSRAR = 64
  }
}
