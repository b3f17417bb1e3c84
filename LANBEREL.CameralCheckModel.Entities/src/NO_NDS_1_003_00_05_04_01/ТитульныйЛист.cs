/*
 * Wraps a ФайлДокумент and exposes its ОтчетГод as ОтчетныйГод, passing a null value through
 * unchanged, unlike the "0" fallback in Раздел2.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class ТитульныйЛист
    {
        ФайлДокумент _data;

        public ТитульныйЛист(ФайлДокумент data)
        {
            this._data = data;
        }

        [CameralCheckModel.Attributes.InCameralCheckName("ОтчетныйГод")]
        public string ОтчетныйГод
        {
            get { return _data.ОтчетГод; }
        }
    }
}
