/*
 * Models the root element ("Файл") of one XML declaration file and exposes six page views over the
 * balance section of its document for the cameral check. The constructor creates the document, and
 * each page property walks from Документ down through БалансБдж on every read. ИдФайл, ВерсПрог
 * and ВерсФорм are plain stored values that stay null until they are set.
 */
using System;

using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOBUDG_1_147_00_05_01_01
{
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("Файл")]
    [InCameralCheckName("ФАЙЛ")]
    public class NO_BOBUDG_1_147_00_05_01_01 : AbstractDeclarationProxy<NO_BOBUDG_1_147_00_05_01_01>
    {
        private ФайлДокумент документField;

        private string идФайлField;

        private string версПрогField;

        private ФайлВерсФорм версФормField;

        [InCameralCheckName("Страница1")]
        public Страница1 Страница1
        {
            // With is from LANBEREL.Utility.Extensions; each access builds a new Страница1 over the
            // current БалансБдж, so a replaced Документ is seen at once, but state kept on a page
            // object is lost between reads.
            get { return this.Документ.БалансБдж.With(s => new Страница1(s)); }
        }

        [InCameralCheckName("Страница2")]
        public Страница2 Страница2
        {
            get { return this.Документ.БалансБдж.With(s => new Страница2(s)); }
        }

        [InCameralCheckName("Страница3")]
        public Страница3 Страница3
        {
            get { return this.Документ.БалансБдж.With(s => new Страница3(s)); }
        }

        [InCameralCheckName("Страница4")]
        public Страница4 Страница4
        {
            // Pages 1 to 3 wrap the whole БалансБдж, while pages 4 to 6 wrap a nested part: Актив,
            // Пассив.Обязат or Пассив. Only the final link goes through With, so a null Документ,
            // БалансБдж or Пассив makes the member access itself throw.
            get { return this.Документ.БалансБдж.Актив.With(s => new Страница4(s)); }
        }

        [InCameralCheckName("Страница5")]
        public Страница5 Страница5
        {
            get { return this.Документ.БалансБдж.Пассив.Обязат.With(s => new Страница5(s)); }
        }

        [InCameralCheckName("Страница6")]
        public Страница6 Страница6
        {
            get { return this.Документ.БалансБдж.Пассив.With(s => new Страница6(s)); }
        }

        public NO_BOBUDG_1_147_00_05_01_01()
        {
            // A new instance can be filled through Документ without assigning it first; the setter
            // can still replace it with null.
            this.документField = new ФайлДокумент();
        }

        public ФайлДокумент Документ
        {
            get
            {
                return this.документField;
            }
            set
            {
                this.документField = value;
            }
        }

        public string ИдФайл
        {
            get
            {
                return this.идФайлField;
            }
            set
            {
                this.идФайлField = value;
            }
        }

        public string ВерсПрог
        {
            get
            {
                return this.версПрогField;
            }
            set
            {
                this.версПрогField = value;
            }
        }

        /// <summary>
        /// No default is created here, unlike Документ, so code reading ВерсФорм must allow for
        /// null on a fresh instance.
        /// </summary>
        public ФайлВерсФорм ВерсФорм
        {
            get
            {
                return this.версФормField;
            }
            set
            {
                this.версФормField = value;
            }
        }
    }
}
