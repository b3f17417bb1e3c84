/*
 * Binds the АрОснСр element inside Справка to XML: one НачКон child, АрОснСрЛиз, created up front
 * so it is never null on a new instance, plus СумНач and СумКон integer attributes stored as
 * strings.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF1_1_048_00_05_03_01
{
    using System.Xml.Serialization;

    public class ФайлДокументБалансНПФСправкаАрОснСр {
        
        private НачКон арОснСрЛизField;
        
        private string сумНачField;
        
        private string сумКонField;
        
        public ФайлДокументБалансНПФСправкаАрОснСр() {
            this.арОснСрЛизField = new НачКон();
        }
        
        public НачКон АрОснСрЛиз {
            get {
                return this.арОснСрЛизField;
            }
            set {
                this.арОснСрЛизField = value;
            }
        }
        
        /// <summary>
        /// Held as xs:integer text, so no Int32 limit applies here; a null value leaves the
        /// attribute out when writing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНач {
            get {
                return this.сумНачField;
            }
            set {
                this.сумНачField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумКон {
            get {
                return this.сумКонField;
            }
            set {
                this.сумКонField = value;
            }
        }
    }
}
