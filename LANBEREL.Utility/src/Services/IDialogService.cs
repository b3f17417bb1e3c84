using System.Windows.Forms;

namespace LANBEREL.Utility.Services
{
    /// <summary>
    /// Стандартные диалоги выбора файлов и папок. Результат - ответ пользователя и выбранный путь.
    /// </summary>
    public interface IDialogService
    {
        /// <param name="filter">Фильтр вида "Файлы XML|*.xml".</param>
        Pair<DialogResult, string> ExecuteSelectFileDialog(string filter);

        /// <param name="fileName">Предлагаемое имя файла.</param>
        Pair<DialogResult, string> ExecuteSaveFileDialog(string fileName);

        Pair<DialogResult, string> ExecuteSelectFolderDialog();
    }

    /// <summary>
    /// Пара значений
    /// </summary>
    public class Pair<TFirst, TSecond>
    {
        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public TFirst First { get; private set; }

        public TSecond Second { get; private set; }
    }
}
