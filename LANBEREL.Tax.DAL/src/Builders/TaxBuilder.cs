/*
 * Builds a tax entity for a document. The KND is taken from the document, the year defaults to the
 * current year and a fresh identifier is assigned. Build attaches a copy of these values to the
 * document and returns the builder's own entity.
 */
using System;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Entities.Tax;

namespace LANBEREL.Tax.DAL.Builders
{
    public class TaxBuilder : ITaxBuilder
    {
        private ITax entity;
        private IDocument _document;

        public TaxBuilder(IDocument document)
        {
            entity = new TaxEntity();
            entity.Identifier = Guid.NewGuid();
            _document = document;
            entity.Knd = document.Knd;
            // The current local year is used unless Year is called; the KND is read once here, so
            // later changes to the document's Knd are not picked up.
            entity.Year = DateTime.Now.Year;
        }

        public ITaxBuilder Name(string name)
        {
            entity.Name = name;
            return this;
        }

        public ITaxBuilder CorrectionNumber(int number)
        {
            entity.CorrectionNumber = number;
            return this;
        }

        public ITaxBuilder Order693PeriodCode(string periodCode)
        {
            entity.Order693PeriodCode = periodCode;
            return this;
        }

        public ITaxBuilder Year(int year)
        {
            entity.Year = year;
            return this;
        }

        public ITax Build()
        {
            // document.Tax receives a new TaxEntity with copied values, distinct from the returned
            // entity. Editing one afterwards does not change the other, and calling Build again
            // replaces document.Tax.
            _document.Tax = new TaxEntity();
            _document.Tax.CorrectionNumber = entity.CorrectionNumber;
            _document.Tax.Identifier = entity.Identifier;
            _document.Tax.Knd = entity.Knd;
            _document.Tax.Name = entity.Name;
            _document.Tax.Order693PeriodCode = entity.Order693PeriodCode;
            _document.Tax.Year = entity.Year;

            return this.entity;
        }
    }
}
