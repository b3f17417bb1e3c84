/*
 * Adds one message to the caller's error list when the declaration has no Документ, and adds
 * nothing otherwise, so problems pile up in the list and are not thrown.
 */
using System.Collections.Generic;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_IGBISND_1_021_00_05_02_01
{
    /// <summary>
    /// Проверка прочитанной декларации перед расчетами: должен быть заполнен документ
    /// </summary>
    public class NO_IGBISND_1_021_00_05_02_01_Validator : DeclarationValidator<NO_IGBISND_1_021_00_05_02_01>
    {
        protected override void Проверить(NO_IGBISND_1_021_00_05_02_01 declaration, List<string> ошибки)
        {
            if (declaration.Документ.IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ");
        }
    }
}
