using System.Collections.Generic;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_04_02_1
{
    /// <summary>
    /// Проверка прочитанной декларации перед расчетами: должен быть заполнен документ и сведения НДПИ
    /// </summary>
    public class NO_NDPI_1_010_00_05_04_02_Validator : DeclarationValidator<NO_NDPI_1_010_00_05_04_02>
    {
        protected override void Проверить(NO_NDPI_1_010_00_05_04_02 declaration, List<string> ошибки)
        {
            if (declaration.Документ.IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ");
            else if (declaration.Документ.НДПИ.IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ.НДПИ");
        }
    }
}
