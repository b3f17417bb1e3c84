/*
 * Checks a read declaration before its figures are calculated and reports a missing Документ into
 * the caller's error list.
 */
using System.Collections.Generic;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_03_01
{
    /// <summary>
    /// Проверка прочитанной декларации перед расчетами: должен быть заполнен документ
    /// </summary>
    public class NO_IMUR_1_085_00_05_03_01_Validator : DeclarationValidator<NO_IMUR_1_085_00_05_03_01>
    {
        protected override void Проверить(NO_IMUR_1_085_00_05_03_01 declaration, List<string> ошибки)
        {
            // The constructor of NO_IMUR_1_085_00_05_03_01 starts Документ as an empty
            // ФайлДокумент, so this fires only when null is assigned later.
            if (declaration.Документ.IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ");
        }
    }
}
