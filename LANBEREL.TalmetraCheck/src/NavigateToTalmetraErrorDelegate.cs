using System;

namespace LANBEREL.TalmetraCheck
{
    /// <summary>
    /// Переход к месту ошибки контроля на форме; аргумент - действие, показывающее пользователю сообщение.
    /// </summary>
    public delegate void NavigateToTalmetraErrorDelegate(Action<string> showDialogAction);
}
