/*
 * Exposes five fields of a wrapped НДССумУплНА as string properties whose InCameralCheckName
 * attributes carry the labels Строка060 to Строка100; each getter reads the record on every call
 * and returns "0" when the field is null.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class Раздел2
    {
        private НДССумУплНА _data;

        /// <summary>
        /// The reference is stored without a null check, so a null argument surfaces as a
        /// NullReferenceException on the first property read rather than here.
        /// </summary>
        public Раздел2(НДССумУплНА data)
        {
            this._data = data;
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Строка060")]
        public string Строка060
        {
            get { return _data.СумИсчисл ?? "0"; }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Строка070")]
        public string Строка070
        {
            get { return _data.КодОпер ?? "0"; }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Строка080")]
        public string Строка080
        {
            get { return _data.СумИсчислОтгр ?? "0"; }
        }

        [CameralCheckModel.Attributes.InCameralCheckName("Строка090")]
        public string Строка090
        {
            get { return _data.СумИсчислОпл ?? "0"; }
        }
     
        [CameralCheckModel.Attributes.InCameralCheckName("Строка100")]
        public string Строка100
        {
            get { return _data.СумИсчислНА ?? "0"; }
        }
    }
}
