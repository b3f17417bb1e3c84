using System.Collections.Generic;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_09_01
{
    /// <summary>
    /// Проверка прочитанной декларации перед расчетами: должен быть заполнен документ и сведения НДФЛ3
    /// </summary>
    public class NO_NDFL3_1_033_00_05_09_01_Validator : DeclarationValidator<NO_NDFL3_1_033_00_05_09_01>
    {
        protected override void Проверить(NO_NDFL3_1_033_00_05_09_01 declaration, List<string> ошибки)
        {
            if (declaration.Документ.IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ");
            else if (declaration.Документ.НДФЛ3.IsNull())
                ошибки.Add("Не заполнен элемент Файл.Документ.НДФЛ3");
        }
    }
}
