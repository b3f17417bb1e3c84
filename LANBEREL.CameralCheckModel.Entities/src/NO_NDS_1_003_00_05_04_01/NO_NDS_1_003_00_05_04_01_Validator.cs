/*
 * Reports a missing document or section one of a read declaration by adding a message to the
 * supplied error list, before calculations start.
 */
using System.Collections.Generic;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    /// <summary>
    /// Проверка прочитанной декларации перед расчетами: должен быть заполнен документ и раздел 1
    /// </summary>
    public class NO_NDS_1_003_00_05_04_01_Validator : DeclarationValidator<NO_NDS_1_003_00_05_04_01>
    {
        protected override void Проверить(NO_NDS_1_003_00_05_04_01 declaration, List<string> ошибки)
        {
            // The else-if adds at most one message, because Раздел1 is examined only when Документ
            // is present.
            if (declaration.Документ.IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ");
            else if (declaration.Раздел1.IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ.НДС.СумУплНП");
        }
    }
}
