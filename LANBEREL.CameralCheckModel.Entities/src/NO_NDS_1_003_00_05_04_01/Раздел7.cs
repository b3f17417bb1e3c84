/*
 * Presents a section-7 declaration node as a sequence of rows, one per СумОпер7 entry. Each row
 * exposes the entry's code and two amounts as attribute-named strings, with "0" for null fields.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class Раздел7
    {
        НДСОперНеНал _data;

        public Раздел7(НДСОперНеНал data)
        {
            _data = data;
        }

        [InCameralCheckName("Строки")]
        public IEnumerable<Раздел7Строка> Строки
        {
            get
            {
                // If IsNull reports the list as null, the sequence is empty. Rows are built lazily
                // and created fresh on each enumeration.
                if (_data.СумОпер7.IsNull())
                    yield break;
                foreach (var item in _data.СумОпер7)
                {
                    yield return new Раздел7Строка(item);
                }
            }
        }
    }

    /// <summary>
    /// Wraps a single entry, and each Графа property reads that entry when it is accessed.
    /// </summary>
    public class Раздел7Строка
    {
        НДСОперНеНалСумОпер7 _data;

        public Раздел7Строка(НДСОперНеНалСумОпер7 data)
        {
            _data = data;
        }

        [InCameralCheckName("Графа1")]
        public string Графа1 { get { return (_data.КодОпер ?? "0"); } }

        [InCameralCheckName("Графа2")]
        public string Графа2 { get { return (_data.СтРеалТов ?? "0"); } }

        [InCameralCheckName("Графа4")]
        public string Графа4 { get { return (_data.НалНеВыч ?? "0"); } }
    }
}
