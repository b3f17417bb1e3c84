using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities
{
    /// <summary>
    /// Выбор пользователем одной декларации из нескольких подходящих (текст диалога задаёт проверка).
    /// </summary>
    public delegate IDeclarationInfo SelectSIngleDeclarationMethod(IEnumerable<IDeclarationInfo> declarations, string dialogText);
}
