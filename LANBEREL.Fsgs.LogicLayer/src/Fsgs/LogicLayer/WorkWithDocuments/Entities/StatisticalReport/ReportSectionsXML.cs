using System;
using System.Linq;
using System.Xml.Serialization;


namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport
{
    public class ReportSectionsXML
    {
        public ReportSectionsXML()
        {
            // Starts empty so HasChanges can run Any on a section list that was never
            // deserialized; XmlSerializer replaces the array when section elements are present.
            this.Section = new ReportSectionXML[0];
        }

        [XmlElement("section")]
        public ReportSectionXML[] Section { get; set; }

        /// <summary>
        /// True if any section reports a change; an empty section array gives false.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                return this.Section.Any(s => s.HasChanges);
            }
        }
    }

    /// <summary>
    /// One report section, keyed by its numeric code attribute, holding the rows serialized as
    /// repeated row elements.
    /// </summary>
    public class ReportSectionXML
    {
        ReportRowXML[] _rows;
        public ReportSectionXML()
        {
            // Starts empty so HasChanges works before deserialization; the Rows setter stores null
            // as given, so a null assignment makes HasChanges throw.
            this._rows = new ReportRowXML[0];
        }

        [XmlAttribute("code")]
        public ulong Code { get; set; }

        [XmlElement("row")]
        public ReportRowXML[] Rows
        {
            get
            {
                return _rows;
            }
            set
            {
                this._rows = value;
            }
        }

        public bool HasChanges
        {
            get
            {
                return this.Rows.Any(r => r.HasChanges);
            }
        }
    }

    /// <summary>
    /// Столбец бланка отчета
    /// </summary>
    public class ReportColXML
    {
        //константа для проверки валидности значений столбца бланка отчета (числовое значение)
        const System.Globalization.NumberStyles validNumberStyles = System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint;

        //значение столбца отчета (приватное)
        string _value;
        //изначальное значение (для подсчета количества изменений)
        string _originalValue;
        //количество изменений значения в столбце
        int _valueChangesCount;
        public ReportColXML()
        {
            //устанавливаем количество изменений равным нулю
            _valueChangesCount = 0;
        }
        /// <summary>
        /// Код столбца отчета
        /// </summary>
        [XmlAttribute("code")]
        public string Code { get; set; }
        /// <summary>
        /// Значение содержимого столбца
        /// </summary>
        [XmlIgnore]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                // The first assignment, normally the one made by XmlSerializer on load, is kept as
                // the baseline that later values are compared against.
                if (_valueChangesCount == 0)
                {
                    //сохраняем первое значение
                    _originalValue = value;
                }
                //задаем новое значение ячейки
                this._value = value;
                //увеличиваем число изменений
                _valueChangesCount++;
            }
        }
        /// <summary>
        /// Текстовое содержимое элемента столбца
        /// </summary>
        [XmlText]
        public string ValueText
        {
            get
            {
                // Returns Value as is; a cell that was never assigned is written as an empty element.
                return Value;
            }
            set
            {
                // Loading the element text goes through Value, so the loaded text becomes the
                // original value.
                Value = value;
            }
        }
        /// <summary>
        /// Свойство указывающее были ли произведены хоть какие то ихменения в данных
        /// </summary>
        public bool HasChanges
        {
            // Compares against the first value, not the previous one: setting "5", then "7", then
            // "5" again reports no change.
            get
            {
                //проверяем количество изменений строк и первоначальоных данных
                return this._valueChangesCount > 0 && this._originalValue != this._value;
            }
        }
    }

    /// <summary>
    /// Строка бланка отчета
    /// </summary>
    public class ReportRowXML
    {
        #region Private fields
        //значение поля (приватное)
        UInt64 _code;
        //переменная хранит первоначальное значение кода (перед изменениями, если изменения были)
        UInt64 _orignalCode;
        //количество изменений кода
        int _codeChangesCount;

        //значение поля S1 (приватное)
        string _s1;
        //хранит первоначальное значение строки S1
        string _originalS1;
        //число изменений S1
        int _s1ChangesCount;

        //значение поля S2 (приватное)
        string _s2;
        //хранит первоначальное значение строки S2
        string _originalS2;
        //число изменений S2
        int _s2ChangesCount;

        //значение поля S3 (приватное)
        string _s3;
        //хранит первоначальное значение S3
        string _originalS3;
        //число изменений S3
        int _s3ChangesCount;

        //массив с ячейками строчки
        ReportColXML[] _cells;
        #endregion Private fields
        /// <summary>
        /// Each tracked field keeps the same three parts: current value, first value and assignment
        /// count.
        /// </summary>
        public ReportRowXML()
        {
            //обнуляем счетчики количества изменений
            _codeChangesCount = _s3ChangesCount = _s2ChangesCount = _s1ChangesCount = 0;
            _cells = new ReportColXML[0];
        }
        /// <summary>
        /// Код строки раздела отчета
        /// </summary>
        [XmlAttribute("code")]
        public UInt64 Code
        {
            get
            {
                return _code;
            }
            // The first assignment is the baseline; for a row created in code it is the first
            // value set, not the value loaded from XML.
            set
            {
                //у первоначальной строки отчета
                if (_codeChangesCount == 0)
                    //сохранения первоначального кода
                    _orignalCode = value;
                //задаем точно такое же значение свойства, что было бы, если бы мы сразу указали новое значение без фунции
                _code = value;
                //увеличиваем количество изменений кода
                _codeChangesCount++;
            }
        }
        /// <summary>
        /// Код строки раздела S1 (доп поле)
        /// </summary>
        [XmlAttribute("s1")]
        public string S1
        {
            get
            {
                return _s1;
            }
            set
            {
                //первый код
                if (_s1ChangesCount == 0)
                    //сохраняем значение вляющееся первоначальным
                    _originalS1 = value;
                //задаем точно такое же значение свойства, что было бы, если бы мы сразу указали новое значение без функции
                _s1 = value;
                //увеличиваем количество изменений значения
                _s1ChangesCount++;
            }
        }
        /// <summary>
        /// Код строки раздела S2 (доп поле)
        /// </summary>
        [XmlAttribute("s2")]
        public string S2
        {
            get
            {
                return _s2;
            }
            set
            {
                if (_s2ChangesCount == 0)
                    _originalS2 = value;
                //задаем точно такое же значение свойства, что было бы, если бы мы сразу указали новое значение без функции
                _s2 = value;
                _s2ChangesCount++;
            }
        }
        /// <summary>
        /// Код строки раздела S3 (доп поле)
        /// </summary>
        [XmlAttribute("s3")]
        public string S3
        {
            get
            {
                return _s3;
            }
            set
            {
                if (_s3ChangesCount == 0)
                    _originalS3 = value;
                //задаем точно такое же значение свойства, что было бы, если бы мы сразу указали новое значение без функции
                _s3 = value;
                _s3ChangesCount++;
            }
        }
        /// <summary>
        /// Коллекция ячеек (столбцов) бланка отчета
        /// </summary>
        [XmlElement("col")]
        public ReportColXML[] Cells
        {
            get
            {
                return _cells;
            }
            // Null is replaced by an empty array so HasChanges can call Any; _cells also starts
            // empty in the constructor, so a row with no cells assigned reports no cell changes.
            set
            {
                //если переданны значение то сохраняем в класс. если нет то сохраняем пустой массив
                _cells = value ?? new ReportColXML[0];
            }
        }

        #region Rulesets
        //свойство указывает на наличие изменений кода строки
        private Boolean HasCodeChanges
        {
            get
            {
                // An unassigned code has a count of 0 and reports no change even though its
                // default value is 0.
                return _codeChangesCount > 0 && _orignalCode != _code;
            }
        }
        //свойство указывает на наличие изменений в строке S1
        private Boolean HasS1Changes
        {
            get
            {
                // String != compares by value, so reassigning equal text produces no change.
                return _s1ChangesCount > 0 && _originalS1 != _s1;
            }
        }
        //свойство указывает на наличие изменений в строке S2
        private Boolean HasS2Changes
        {
            get
            {
                return _s2ChangesCount > 0 && _originalS2 != _s2;
            }
        }
        //свойство указывает на наличие изменений в строке S3
        private Boolean HasS3Changes
        {
            get
            {
                return _s3ChangesCount > 0 && _originalS3 != _s3;
            }
        }
        #endregion Rulesets
        /// <summary>
        /// Свойство указывающее были ли произведены хоть какие то ихменения в данных
        /// </summary>
        public bool HasChanges
        {
            get
            {
                // A row counts as changed if its code, any of S1 to S3, or any cell differs from
                // its first assigned value.
                return this.HasCodeChanges || this.HasS1Changes || this.HasS2Changes || this.HasS3Changes ||
                    //проверям имеется ли хоть где нибудь каие то изменения
                    this.Cells.Any(c => c.HasChanges);
            }

        }
    }

    /// <summary>
    /// Пара атрибутов шапки отчета
    /// </summary>
    public class ReportTitleItemXML
    {
        /// <summary>
        /// Name is not tracked; only Value takes part in change detection.
        /// </summary>
        public ReportTitleItemXML()
        {
        }
        /// <summary>
        /// Имя атрибута
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
        //значение атрибута (приватное)
        string _value;
        //изначальное значение
        string _originalValue;
        //число изменений
        int _valueChangesCount;
        /// <summary>
        /// Значение атрибута
        /// </summary>
        [XmlAttribute("value")]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                // The first assignment, usually the value attribute read on load, becomes the
                // baseline for HasChanges.
                if (_valueChangesCount == 0)
                    _originalValue = value;
                _value = value;
                //увеличиваем количество изменений на единицу
                _valueChangesCount++;
            }
        }
        public bool HasChanges
        {
            get
            {
                //число изменений не ноль и обработанное не равно неоработанному
                return _valueChangesCount > 0 && _originalValue != _value;
            }
        }
    }

    /// <summary>
    /// Шапка информационного блока отчета
    /// </summary>
    public class ReportTitleXML
    {
        public ReportTitleXML()
        {
            //при создании класса задаем адрес массиву с пустыми атрибутами
            this.Item = new ReportTitleItemXML[0];
        }
        /// <summary>
        /// Массив с информационными полями
        /// </summary>
        [XmlElement("item")]
        public ReportTitleItemXML[] Item { get; set; }
        /// <summary>
        /// Свойство указывающее были ли произведены хоть какие то ихменения в данных в массиве значений который у шапки
        /// </summary>
        public bool HasChanges
        {
            get
            {
                return this.Item.Any(i => i.HasChanges);
            }
        }
    }
}
