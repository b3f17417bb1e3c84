using Draveno.Cyrovel.Velbevo.Reports.Templates;
using System;
using System.Xml;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    /// <summary>
    /// Представляет значения титульных полей отчёта-ЭВФ.
    /// </summary>
    /// <remarks>
    /// Класс доступен только для чтения данных. Для того, чтобы получить экземпляр данного класса, нужно загрузить отчёт-ЭВФ, используя класс <see cref="WsrReport"/>, и из свойства <see cref="WsrReport.Title"/>.
    /// </remarks>
    public class WsrTitleItem : WsrValueContainer
    {
        #region XML константы
        internal const String _XML_NAME_ATTRIBUTE_NAME = "name";
        internal const String _XML_VALUE_ATTRIBUTE_NAME = "value";
        internal const String _XML_ELEMENT_NAME = "item";
        #endregion

        /// <summary>
        /// Родительский отчёт-ЭВФ.
        /// </summary>
        private readonly WsrReport _ownerReport;

        /// <summary>
        /// Шаблонное поле титульного листа
        /// </summary>
        private readonly WsrtTitleItem _templateTitleItem;

        /// <summary>
        /// Отчёт-ЭВФ, к которому относится данное титульное поле.
        /// </summary>
        public WsrReport OwnerReport { get { return _ownerReport; } }

        /// <summary>
        /// Шаблонное поле титульного листа
        /// </summary>
        public WsrtTitleItem TemplateTitleItem { get { return _templateTitleItem; } }

        /// <summary>
        /// Наименование титульного поля.
        /// </summary>
        public String Name { get { return _name; } }

        /// <summary>
        /// Имя титульного поля.
        /// </summary>
        private readonly String _name;

        /// <summary>
        /// Адрес данного титульного поля, определяющий однозначное положение титульного поля в отчёте.
        /// </summary>
        public override String Address { get { return Name; } }

        /// <summary>
        /// Адрес титульного поля, содержащий дополнительные свойства и определяющий однозначное положение титульного поля в отчёте. Может служить для поиска ошибочных значений.
        /// </summary>
        public override String FriendlyName
        {
            get
            {
                if (TemplateTitleItem != null)
                    return TemplateTitleItem.Name;
                else
                    return Name;
            }
        }

        /// <summary>
        /// Оповещает объекты о факте изменения значения.
        /// </summary>
        /// <remarks>
        /// Метод вызывается из свойства <see cref="WsrValueContainer.Value"/>.
        /// </remarks>
        /// <param name="oldValue">Предыдущее значение.</param>
        protected override ValueChangedEventArgs OnValueChanged (String oldValue)
        {
            var args = base.OnValueChanged (oldValue);

            if (_ownerReport != null)
                _ownerReport.NotifyValueChanged (this, args);

            return args;
        }

        /// <summary>
        /// Сохраняет данные титульного поля в указанный поток данных.
        /// </summary>
        /// <param name="writer">Поток, в который сохраняются данные.</param>
        internal void SaveToXml (XmlWriter writer)
        {
            // Запись данных
            writer.WriteStartElement (_XML_ELEMENT_NAME);                   // <item>

            writer.WriteAttributeString (_XML_NAME_ATTRIBUTE_NAME, _name);
            writer.WriteAttributeString (_XML_VALUE_ATTRIBUTE_NAME, _value ?? String.Empty);

            writer.WriteEndElement ();                                      // </item>
        }

        /// <summary>
        /// Создаёт новый экземпляр титульного поля из шаблонного варианта
        /// </summary>
        /// <param name="ownerReport">Родительский отчёт-ЭВФ</param>
        /// <param name="templateTitleItem">Шаблонное поле титульного листа</param>
        /// <exception cref="System.ArgumentNullException">У аругумента ownerReport или templateTitleItem указано Null</exception>
        /// <exception cref="System.ArgumentException"> Шаблон титульного поля принадлежит другому шаблону</exception>
        internal WsrTitleItem (WsrReport ownerReport, WsrtTitleItem templateTitleItem)
                : base (null, templateTitleItem)
        {
            if (ownerReport == null)
                throw new ArgumentNullException (nameof(ownerReport), "Не передан родительский отчёт");

            if (templateTitleItem == null)
                throw new ArgumentNullException (nameof(templateTitleItem), "Не передан шаблон элемента титульного листа");

            if (ownerReport.Template != templateTitleItem.OwnerTemplate)
                throw new ArgumentException ("Шаблон элемента титульного листа отличается от шаблона отчёта");

            this._ownerReport = ownerReport;
            this._templateTitleItem = templateTitleItem;
            // The name comes from the trimmed FieldId, so lookups by name and by FieldId must both
            // trim in the same way.
            this._name = templateTitleItem.FieldId.Trim();

            if (this._name == String.Empty)
                throw new Exception ("В шаблоне задано титульное поле без идентификатора");
        }

        /// <summary>
        /// Создаёт и заполняет значениями титульное поле
        /// </summary>
        /// <param name="ownerReport">Родительский отчёт-ЭВФ</param>
        /// <param name="reader">Данные для заполнения титул.поля</param>
        /// <example>
        /// &lt;item name="OKATO" value="21 435"/&gt;
        /// </example>
        /// <exception cref="ArgumentNullException">На вход поступил null</exception>
        /// <exception cref="Exception">Идентификатор состоящий из пробелов (это не допустимо)</exception>
        public WsrTitleItem(WsrReport ownerReport, XmlReader reader)
        {
            if (ownerReport == null)
                throw new ArgumentNullException(nameof(ownerReport), "Не передан родительский отчёт");

            if (reader == null)
                throw new ArgumentNullException(nameof(reader), "Не переданы данные для загрузки");

            this._ownerReport = ownerReport;
            this._name = (reader.GetAttribute(_XML_NAME_ATTRIBUTE_NAME) ?? String.Empty).Trim();

            if (this._name == String.Empty)
                throw new Exception("В отчёте задано титульное поле без идентификатора");

            // Set directly, so loading does not raise OnValueChanged or report a change to the
            // owner.
            this._value = reader.GetAttribute(_XML_VALUE_ATTRIBUTE_NAME);

            if (ownerReport.Template == null)
                return;

            // The name lookup is done by the template's TitleItems; when nothing is found the item
            // keeps no template and no validators.
            this._templateTitleItem = ownerReport.Template.TitleItems[this._name];

            if (this._templateTitleItem == null)
                return;

            this.InitValidators(this._templateTitleItem);
        }
    }
}
