/*
 * Holds one section of a report, keyed by an integer code, with its rows and the matching section
 * of the report template. It is built either from a template section or from an XML section
 * element; in the XML case the template section is looked up by code and may stay null when
 * structure errors are ignored. Adding or removing rows needs that template. Change notifications
 * go to local subscribers first and then to the owning report. SaveToXml writes the section
 * element with its code and its rows.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Draveno.Cyrovel.Velbevo.Reports.Templates;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    public class WsrSection
    {
        /// <summary>
        /// SaveToXml writes these names and the XML-reading constructor reads them, so both must
        /// stay the same.
        /// </summary>
        internal const string _XML_ELEMENT_NAME = "section";
        internal const string _XML_CODE_ATTRIBUTE_NAME = "code";
        private readonly int _code;
        private readonly WsrReport _ownerReport;
        private readonly WsrtSection _templateSection;
        private readonly WsrSectionRowList _rows;

        public event ValueChangedEventHandler ValueChanged;

        public WsrReport OwnerReport
        {
            get
            {
                return _ownerReport;
            }
        }

        public WsrtSection TemplateSection
        {
            get
            {
                return _templateSection;
            }
        }

        public int Code
        {
            get
            {
                return _code;
            }
        }

        public WsrSectionRowList Rows
        {
            get
            {
                return _rows;
            }
        }

        /// <summary>
        /// Rows and this section call this. After local handlers run, the same sender and args are
        /// always passed on to the owner report, so the report hears about changes in every
        /// section.
        /// </summary>
        internal void NotifyValueChanged(object sender, ValueChangedEventArgs ea)
        {
            if (ValueChanged != null)
            {
                ValueChanged(sender, ea);
            }
            _ownerReport.NotifyValueChanged(sender, ea);
        }

        /// <summary>
        /// Accepts only a MultipleInput row template that belongs, by reference, to this section's
        /// own template. Each column of the new row runs UpdateMasterCell before the row is
        /// appended, and the new row is returned.
        /// </summary>
        public WsrSectionRow AddRow(WsrtSectionRow templateRow)
        {
            if (templateRow == null)
            {
                throw new System.ArgumentNullException("templateRow", "Не передан обязательный шаблон строки");
            }
            if (_templateSection == null)
            {
                throw new System.InvalidOperationException("Нельзя модифицировать секцию без шаблона");
            }
            if (!object.ReferenceEquals(templateRow.OwnerSection, _templateSection))
            {
                throw new ArgumentException("Шаблон строки задан в шаблоне секции, отличном от установленного для данной секции", "templateRow");
            }
            if (!object.Equals(templateRow.RowType, WsrtSectionRowType.MultipleInput))
            {
                throw new System.ArgumentException("Шаблон строки не допускает создание дополнительных строк");
            }

            WsrSectionRow newRow = new WsrSectionRow(this, templateRow);

            foreach (WsrSectionCol col in newRow.Cols)
            {
                col.UpdateMasterCell();
            }

            _rows.Add(newRow);

            return newRow;
        }

        /// <summary>
        /// Removal raises a change notification with this section as sender and empty args, and
        /// that notification also reaches the owner report.
        /// </summary>
        public void RemoveRow(WsrSectionRow row)
        {
            if (_templateSection == null)
            {
                throw new System.InvalidOperationException("Нельзя модифицировать секцию без шаблона");
            }
            _rows.Remove(row);
            NotifyValueChanged(this, new ValueChangedEventArgs());
        }

        public void Clear()
        {
            _rows.Clear();
        }

        internal void SaveToXml(XmlWriter writer, bool addEmptyMultilines)
        {
            writer.WriteStartElement(_XML_ELEMENT_NAME);
            writer.WriteAttributeString(_XML_CODE_ATTRIBUTE_NAME, _code.ToString());

            // если есть шаблон и нам задано явное добавление пустых строк многострочного блока, то добавляем
            if ((_templateSection != null) & (addEmptyMultilines))
            {    
                // Goes through template rows in template order. For each template row that has a
                // code, the stored rows with that code are written, or one empty row when none
                // exist. Template rows without a code are not written in this branch.
                foreach(WsrtSectionRow oTmplRow in _templateSection.Rows)
                {
                    // уникальные для шаблона отчета строки
                    if (oTmplRow.Code.HasValue)
                    {
                        WsrSectionRow[] oRows = _rows.GetByCode(oTmplRow.Code.Value);
                        // если такой строки еще нет, то добавляем ее как пустую
                        if (oRows.Length == 0)
                        {
                            // This placeholder row is built only for output and is never added to
                            // _rows.
                            new WsrSectionRow(this, oTmplRow).SaveToXml(writer, false);
                        }
                        else
                        {
                            foreach(WsrSectionRow oRow in oRows)
                            {
                                oRow.SaveToXml(writer, false);
                            }
                        }
                    }
                }
            }
            else
            {
                // With no template, or when the flag is off, the stored rows are written in the
                // order the list keeps them, one group after another.
                foreach (List<WsrSectionRow> unlimitedRow in _rows)
                {
                    foreach (WsrSectionRow row in unlimitedRow)
                    {
                        row.SaveToXml(writer, false);
                    }
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// The template section must belong to the very same template object as the owner report,
        /// compared by reference. The section code is copied from it.
        /// </summary>
        internal WsrSection
        (
            WsrReport ownerReport, WsrtSection templateSection
        )
        {
            if (ownerReport == null)
            {
                throw new System.ArgumentNullException("ownerReport", "Не передан родительский отчёт");
            }
            if (templateSection == null)
            {
                throw new System.ArgumentNullException("templateSection", "Не передан шаблон секции");
            }
            if (!object.ReferenceEquals(ownerReport.Template, templateSection.OwnerTemplate))
            {
                throw new ArgumentException("Шаблон секции задан в шаблоне отчёта, отличном от шаблона родительского отчёта");
            }

            _ownerReport = ownerReport;
            _templateSection = templateSection;
            _code = templateSection.Code;
            _rows = new WsrSectionRowList(this);
        }

        /// <summary>
        /// Reads from the reader's current section element. A code that is missing, blank or not a
        /// number throws. When ignoreStructureErrors is set, a code the template does not describe
        /// leaves the template section null instead of throwing. Rows are then read from the same
        /// reader.
        /// </summary>
        internal WsrSection
        (
            WsrReport ownerReport, XmlReader reader, bool ignoreStructureErrors = false
        )
        {
            if (ownerReport == null)
            {
                throw new System.ArgumentNullException("ownerReport", "Не передан родительский отчёт");
            }
            if (reader == null)
            {
                throw new System.ArgumentNullException("reader", "Не переданы данные для загрузки");
            }

            _ownerReport = ownerReport;
            
            // Example: code=" 12 " trims to "12" and parses to 12, while code="" or a missing
            // attribute throws before any parsing.
            string codeAttr = (reader.GetAttribute(_XML_CODE_ATTRIBUTE_NAME) ?? string.Empty).Trim();
            if (codeAttr == string.Empty)
            {
                throw new System.ArgumentException("Данные для загрузки раздела не содержат кода раздела");
            }

            if (!Int32.TryParse(codeAttr, out _code))
            {
                throw new System.ArgumentException("У данных, переданных для загрузки, значение атрибута @code не является числом: " + codeAttr);
            }
            
            // A report without a template leaves _templateSection null, and such a section then
            // rejects AddRow and RemoveRow.
            if (_ownerReport.Template != null)
            {
                _templateSection = _ownerReport.Template.Sections.GetByCode(_code);
                if ((_templateSection == null) && !ignoreStructureErrors)
                {
                    throw new System.Exception("Раздел отчёта с кодом " + _code + " не описан в шаблоне");
                }
            }
            
            _rows = new WsrSectionRowList(this, reader, ignoreStructureErrors);
        }
    }
}
