using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Имплементация настроек
    /// </summary>
    public class SettingEntity : BaseEntity, ISetting
    {
        #region Implementation of ISetting 

        /// <summary>
        /// Имя настройки
        /// </summary>
        protected string _name;

        /// <summary>
        /// Применима для текущего пользователя или ко всей базе...
        /// </summary>
        protected SettingsScope _settingsScope;

        /// <summary>
        /// Тип настройки
        /// </summary>
        protected string _type;

        /// <summary>
        /// Значение настройки, в строковом формате, но в целевом типе используется
        /// </summary>
        protected string _value;

        #endregion

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public SettingEntity()
        { }

        /// <summary>
        /// Implemented explicitly, so Scope is visible only through an ISetting reference, not on
        /// SettingEntity itself.
        /// </summary>
        SettingsScope ISetting.Scope
        {
            get { return _settingsScope; }
            set { _settingsScope = value; }
        }

        /// <summary>
        /// Explicit members like this bypass nothing: they read and write the protected fields
        /// directly, so subclasses that change the fields change what ISetting reports.
        /// </summary>
        string ISetting.Name
        {
            get { return _name; }
            set { _name = value; }
        }

        string ISetting.Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// The value is kept as raw text, and converting it to the type named by Type is left to
        /// the reader.
        /// </summary>
        string ISetting.Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
