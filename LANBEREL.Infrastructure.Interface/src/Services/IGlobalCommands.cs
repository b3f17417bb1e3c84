using System.ComponentModel;
using System.Windows.Input;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Сервис выполнения команды в контексте локального окна
    /// Команда выполняется в том окне, в контексте которого был вызван каталог сервисов.
    /// Если в данном окне ссылка не задана, команда выполняется в контексте родительских окон до тех пор,
    /// пока не будет найдена нужная команда. В случае ошибки - возможна рекурсия.
    /// </summary>
    public interface IGlobalCommands : INotifyPropertyChanged
    {
        /// <summary>
        /// Перегрузка индексатора
        /// Проброс команды на верхний уровень, в случае её отсутствия.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        ICommand this[string key] { get; }

        /// <summary>
        /// Регитсрация глобальной команды
        /// </summary>
        void RegisterCommand(string key, ICommand command, bool monitorCommandActivity = false);

        /// <summary>
        /// Удалить связанную команду.
        /// При этом делаем привязку к вышестоящему объекту.
        /// Если таковой нет, то привязка остается к самому глобальному объекту.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="command"></param>
        void UnregisterCommand(string key, ICommand command);

        /// <summary>
        /// Удаляем команду вообще
        /// </summary>
        /// <param name="key"></param>
        void UnregisterCommand(string key);
    }
}
