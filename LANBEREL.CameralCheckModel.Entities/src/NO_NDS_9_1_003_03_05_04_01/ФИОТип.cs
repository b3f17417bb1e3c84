/*
 * Keeps three strings in private backing fields, with no XML attributes. XmlSerializer therefore
 * maps each one to a child element named after its property.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_04_01
{
    // тип "ФИОТип"
    
    public class ФИОТип 
    {
        private string фамилияField;

        private string имяField;

        private string отчествоField;

        public string Фамилия
        {
            get
            {
                return this.фамилияField;
            }
            set
            {
                фамилияField = value;
            }
        }

        public string Имя
        {
            get
            {
                return this.имяField;
            }
            set
            {
                имяField = value;
            }
        }

        /// <summary>
        /// Any of the three values may be null when its element is absent, since nothing here
        /// requires them.
        /// </summary>
        public string Отчество
        {
            get
            {
                return this.отчествоField;
            }
            set
            {
                отчествоField = value;
            }
        }
    }
}
