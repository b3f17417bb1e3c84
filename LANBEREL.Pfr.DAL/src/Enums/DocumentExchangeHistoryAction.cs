/*
 * Actions recorded in an exchange's history, with display names drawn from the Text resources.
 */
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.DAL.Enums
{
  [FriendlyName(typeof(Text))]
  public enum DocumentExchangeHistoryAction
  {
    UserNote,
    ChangeStatus,
    FirstOpen,
    Acceptance,
    TOCreated
  }
}
