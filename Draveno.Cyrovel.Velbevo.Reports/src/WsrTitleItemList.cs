using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    /// <summary>
    /// Представляет список экземпляров класса <see cref="WsrTitleItem"/>.
    /// </summary>
    public class WsrTitleItemList : IEnumerable<WsrTitleItem>
    {
        #region XML константы
        internal const String _XML_CONTAINER_NAME = "title";
        #endregion

        /// <summary>
        /// Отчёт-ЭВФ, к которому относятся данные строки.
        /// </summary>
        private readonly WsrReport _ownerReport;

        /// <summary>
        /// Список, в котором хранятся строки отчёта-ЭВФ.
        /// </summary>
        private readonly List<WsrTitleItem> _items = new List<WsrTitleItem>();

        /// <summary>
        /// Отчёт-ЭВФ, к которому относятся данные строки.
        /// </summary>
        public WsrReport OwnerReport { get { return this._ownerReport; } }

        /// <summary>
        /// Получает количество объектов, содержащихся в списке.
        /// </summary>
        public Int32 Count { get { return this._items.Count; } }

        /// <summary>
        /// Получает экземпляр заданного объекта по его индексу в списке.
        /// </summary>
        public WsrTitleItem this[Int32 index] { get { return this._items[index]; } }

        /// <summary>
        /// Получает интересующий объект по его наименованию.
        /// </summary>
        public WsrTitleItem this[String name] { get { return this.GetByName(name); } }

        /// <summary>
        /// Создаёт и возвращает объект, занимающийся перечислением элементов из списка.
        /// </summary>
        public IEnumerator<WsrTitleItem> GetEnumerator()
        {
            return ((IEnumerable<WsrTitleItem>)this._items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)this._items).GetEnumerator();
        }

        /// <summary>
        /// Определяет, существует ли в списке объект с указанным идентификатором.
        /// </summary>
        public Boolean ContainsName(String name)
        {
            return this.GetByName(name) != null;
        }

        /// <summary>
        /// Получает интересующий объект по его наименованию.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="name" /> не задан (null).</exception>
        /// <exception cref="ArgumentNullException"><paramref name="name" /> имеет значение Empty.</exception>
        public WsrTitleItem GetByName(String name)
        {
            // An empty name throws ArgumentNullException, not ArgumentException; a name of only
            // spaces returns null instead.
            if (String.IsNullOrEmpty(name))
                throw new ArgumentNullException(nameof(name), "Не передано имя титульного поля");

            name = name.Trim();
            if (name != String.Empty)
                foreach (var item in this._items)
                    if (String.Compare(item.Name, name, StringComparison.OrdinalIgnoreCase) == 0)
                            return item;

            // ничего не найдено
            return null;
        }

        /// <summary>
        /// Сохраняет данные титульных полей в указанный поток данных.
        /// </summary>
        /// <param name="writer">Поток, в который сохраняются данные.</param>
        internal void SaveToXml (XmlWriter writer)
        {
            // Запись данных титульных полей
            writer.WriteStartElement (_XML_CONTAINER_NAME);                     // <title>
            foreach (var item in this._items)
                item.SaveToXml (writer);
            writer.WriteEndElement ();                                          // </title>
        }

        /// <summary>
        /// Создаёт и алгоритм заполнения данных титула из шаблонного представления
        /// </summary>
        /// <param name="ownerReport">ВСА Отчет-форма-ЭВФ</param>
        /// <exception cref="ArgumentNullException"> параметр отсутствует</exception>
        internal WsrTitleItemList(WsrReport ownerReport)
        {
            if (ownerReport == null)
                throw new ArgumentNullException(nameof(ownerReport), "Не передан родительский отчёт");

            if (ownerReport.Template == null)
                throw new ArgumentException("У родительского отчёта отсутствует шаблон", nameof(ownerReport));//(по задуманному - обязательно нужен шаблон иначе ошибка)

            this._ownerReport = ownerReport;
            foreach (var m_TitleItem in ownerReport.Template.TitleItems)
                this._items.Add(new WsrTitleItem(ownerReport, m_TitleItem));
        }

        /// <summary>
        /// Создаёт и алгоритм заполнения данных титула из полученных XML - данных
        /// </summary>
        /// <param name="ownerReport">ВСА Отчет-форма-ЭВФ</param>
        /// <param name="reader">данные для загрузки</param>
        /// <exception cref="ArgumentNullException"> один из параметров отсутствует</exception>
        public WsrTitleItemList(WsrReport ownerReport, XmlReader reader)
        {
            if (ownerReport == null)
                throw new ArgumentNullException(nameof(ownerReport), "Не передан родительский отчёт");

            if (reader == null)
                throw new ArgumentNullException(nameof(reader), "Не переданы данные для загрузки");

            this._ownerReport = ownerReport;

            if (reader.Name == _XML_CONTAINER_NAME)
            {
                if (reader.ReadToDescendant(WsrTitleItem._XML_ELEMENT_NAME))
                {
                    do
                    {
                        var newTitleItem = new WsrTitleItem(ownerReport, reader);
                        foreach (var oldItem in _items)//проверка на дублирование
                        {
                            // Exact, case-sensitive comparison, so "OKATO" and "okato" both pass
                            // this check.
                            if (oldItem.Name == newTitleItem.Name)
                                throw new FormatException(String.Format("Поле титула {0} указано в отчете более одного раза", newTitleItem.Name));
                        }
                        // When the report has a template, items it does not define are read and
                        // then dropped, and so are not saved back.
                        if (_ownerReport.Template == null || (newTitleItem.TemplateTitleItem != null && _ownerReport.Template == newTitleItem.TemplateTitleItem.OwnerTemplate))
                            this._items.Add(newTitleItem);
                    }
                    while (reader.ReadToNextSibling(WsrTitleItem._XML_ELEMENT_NAME));
                }
            }

            // добавляем не обнаруженные ранее колонки шаблона
            if (ownerReport.Template == null)
                return;

            foreach (var titleItem in ownerReport.Template.TitleItems)
            {
                // Template fields missing from the data are added at the end, after the loaded
                // ones.
                if (!ContainsName(titleItem.FieldId))
                {
                    this._items.Add(new WsrTitleItem(ownerReport, titleItem));
                }
            }
        }
    }
}
