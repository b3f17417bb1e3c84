using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities
{
    /// <summary>
    /// Проверка прочитанной декларации перед расчетами: возвращает перечень ошибок через "; ",
    /// пустую строку, если ошибок нет.
    /// </summary>
    /// <typeparam name="T">Тип декларации</typeparam>
    public abstract class DeclarationValidator<T> where T : class
    {
        public string Validate(T declaration)
        {
            var ошибки = new List<string>();
            if (declaration == null)
                ошибки.Add("Декларация не прочитана");
            else
                Проверить(declaration, ошибки);
            return string.Join("; ", ошибки);
        }

        /// <summary>
        /// Добавляет в список ошибки декларации
        /// </summary>
        protected abstract void Проверить(T declaration, List<string> ошибки);

        /// <summary>
        /// Число из значения строки декларации; пустое или нечисловое значение дает 0
        /// </summary>
        public static int Число(string значение)
        {
            int result;
            return int.TryParse(значение, out result) ? result : 0;
        }
    }
}
