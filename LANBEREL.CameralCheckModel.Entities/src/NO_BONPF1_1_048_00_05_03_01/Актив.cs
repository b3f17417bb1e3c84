/*
 * Turns the asset section of the balance into named integer lines that the cameral check reads by
 * their InCameralCheckName labels. Each getter reads a string sum from the wrapped
 * ФайлДокументБалансНПФАктив on every call, treats null as "0" and parses the result with
 * XmlConvert.ToInt32. Nothing is cached, so values follow later changes to the wrapped object. On
 * plain lines the final digit picks the column: _1 reads СумНач and _2 reads СумКон. On the 340
 * lines the middle digit picks the column and the last digit picks the ДопНаим list: ВнеОбА for 1,
 * ОбА for 2.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF1_1_048_00_05_03_01
{
    using LANBEREL.CameralCheckModel.Attributes;
    using System.Xml;

    public class Актив
    {
        /// <summary>
        /// The constructor does not check this reference for null, so a null argument only fails
        /// once a line getter dereferences it.
        /// </summary>
        private ФайлДокументБалансНПФАктив _active;

        public Актив(ФайлДокументБалансНПФАктив active)
        {
            _active = active;
        }

        [InCameralCheckName("Строка110_1")]
        public int Строка110_1 => XmlConvert.ToInt32(_active.ВнеОбА.НематАкт.СумНач ?? "0");

        [InCameralCheckName("Строка110_2")]
        public int Строка110_2 => XmlConvert.ToInt32(_active.ВнеОбА.НематАкт.СумКон ?? "0");

        [InCameralCheckName("Строка120_1")]
        public int Строка120_1 => XmlConvert.ToInt32(_active.ВнеОбА.ОснСр.СумНач ?? "0");

        [InCameralCheckName("Строка120_2")]
        public int Строка120_2 => XmlConvert.ToInt32(_active.ВнеОбА.ОснСр.СумКон ?? "0");

        [InCameralCheckName("Строка125_1")]
        public int Строка125_1 => XmlConvert.ToInt32(_active.ВнеОбА.ВлМатЦен.СумНач ?? "0");

        [InCameralCheckName("Строка125_2")]
        public int Строка125_2 => XmlConvert.ToInt32(_active.ВнеОбА.ВлМатЦен.СумКон ?? "0");

        [InCameralCheckName("Строка130_1")]
        public int Строка130_1 => XmlConvert.ToInt32(_active.ВнеОбА.НезавСтр.СумНач ?? "0");

        [InCameralCheckName("Строка130_2")]
        public int Строка130_2 => XmlConvert.ToInt32(_active.ВнеОбА.НезавСтр.СумКон ?? "0");

        [InCameralCheckName("Строка140_1")]
        public int Строка140_1 => XmlConvert.ToInt32(_active.ВнеОбА.ДолгФинВл.СумНач ?? "0");

        [InCameralCheckName("Строка140_2")]
        public int Строка140_2 => XmlConvert.ToInt32(_active.ВнеОбА.ДолгФинВл.СумКон ?? "0");

        [InCameralCheckName("Строка145_1")]
        public int Строка145_1 => XmlConvert.ToInt32(_active.ВнеОбА.ОтлНалАкт.СумНач ?? "0");

        [InCameralCheckName("Строка145_2")]
        public int Строка145_2 => XmlConvert.ToInt32(_active.ВнеОбА.ОтлНалАкт.СумКон ?? "0");

        [InCameralCheckName("Строка150_1")]
        public int Строка150_1 => XmlConvert.ToInt32(_active.ВнеОбА.ПрочВнеОбА.СумНач ?? "0");

        [InCameralCheckName("Строка150_2")]
        public int Строка150_2 => XmlConvert.ToInt32(_active.ВнеОбА.ПрочВнеОбА.СумКон ?? "0");

        [InCameralCheckName("Строка340_1_1")]
        public int Строка340_1_1
        {
            get
            {
                int result = 0;
                // Sums СумНач over every extra ВнеОбА row. An empty list gives 0, and a row with a
                // null sum adds 0. For example, rows "100" and null give 100.
                foreach (var item in _active.ВнеОбА.ДопНаим)
                {
                    result += XmlConvert.ToInt32(item.СумНач ?? "0");
                }
                return result;
            }
        }

        [InCameralCheckName("Строка340_2_1")]
        public int Строка340_2_1
        {
            get
            {
                int result = 0;
                // Same walk over ВнеОбА.ДопНаим, but for СумКон.
                foreach (var item in _active.ВнеОбА.ДопНаим)
                {
                    result += XmlConvert.ToInt32(item.СумКон ?? "0");
                }
                return result;
            }
        }

        [InCameralCheckName("Строка190_1")]
        public int Строка190_1 => XmlConvert.ToInt32(_active.ВнеОбА.СумНач ?? "0");

        [InCameralCheckName("Строка190_2")]
        public int Строка190_2 => XmlConvert.ToInt32(_active.ВнеОбА.СумКон ?? "0");

        [InCameralCheckName("Строка210_1")]
        public int Строка210_1 => XmlConvert.ToInt32(_active.ОбА.Запасы.СумНач ?? "0");

        [InCameralCheckName("Строка210_2")]
        public int Строка210_2 => XmlConvert.ToInt32(_active.ОбА.Запасы.СумКон ?? "0");

        [InCameralCheckName("Строка220_1")]
        public int Строка220_1 => XmlConvert.ToInt32(_active.ОбА.НДСПриобрЦен.СумНач ?? "0");

        [InCameralCheckName("Строка220_2")]
        public int Строка220_2 => XmlConvert.ToInt32(_active.ОбА.НДСПриобрЦен.СумКон ?? "0");

        [InCameralCheckName("Строка230_1")]
        public int Строка230_1 => XmlConvert.ToInt32(_active.ОбА.ДебЗад12.СумНач ?? "0");

        [InCameralCheckName("Строка230_2")]
        public int Строка230_2 => XmlConvert.ToInt32(_active.ОбА.ДебЗад12.СумКон ?? "0");

        [InCameralCheckName("Строка240_1")]
        public int Строка240_1 => XmlConvert.ToInt32(_active.ОбА.ДебЗадТек.СумНач ?? "0");

        [InCameralCheckName("Строка240_2")]
        public int Строка240_2 => XmlConvert.ToInt32(_active.ОбА.ДебЗадТек.СумКон ?? "0");

        [InCameralCheckName("Строка250_1")]
        public int Строка250_1 => XmlConvert.ToInt32(_active.ОбА.КратФинанВлож.СумНач ?? "0");

        [InCameralCheckName("Строка250_2")]
        public int Строка250_2 => XmlConvert.ToInt32(_active.ОбА.КратФинанВлож.СумКон ?? "0");

        [InCameralCheckName("Строка260_1")]
        public int Строка260_1 => XmlConvert.ToInt32(_active.ОбА.ДенежнСр.СумНач ?? "0");

        [InCameralCheckName("Строка260_2")]
        public int Строка260_2 => XmlConvert.ToInt32(_active.ОбА.ДенежнСр.СумКон ?? "0");

        [InCameralCheckName("Строка270_1")]
        public int Строка270_1 => XmlConvert.ToInt32(_active.ОбА.ПрочОбА.СумНач ?? "0");

        [InCameralCheckName("Строка270_2")]
        public int Строка270_2 => XmlConvert.ToInt32(_active.ОбА.ПрочОбА.СумКон ?? "0");

        [InCameralCheckName("Строка340_1_2")]
        public int Строка340_1_2
        {
            get
            {
                int result = 0;
                // Sums СумНач over the ОбА extra rows, the same way as the ВнеОбА list above.
                foreach (var item in _active.ОбА.ДопНаим)
                {
                    result += XmlConvert.ToInt32(item.СумНач ?? "0");
                }
                return result;
            }
        }

        [InCameralCheckName("Строка340_2_2")]
        public int Строка340_2_2
        {
            get
            {
                int result = 0;
                // Same walk over ОбА.ДопНаим, but for СумКон.
                foreach (var item in _active.ОбА.ДопНаим)
                {
                    result += XmlConvert.ToInt32(item.СумКон ?? "0");
                }
                return result;
            }
        }

        [InCameralCheckName("Строка290_1")]
        public int Строка290_1 => XmlConvert.ToInt32(_active.ОбА.СумНач ?? "0");

        [InCameralCheckName("Строка290_2")]
        public int Строка290_2 => XmlConvert.ToInt32(_active.ОбА.СумКон ?? "0");

        [InCameralCheckName("Строка300_1")]
        public int Строка300_1 => XmlConvert.ToInt32(_active.СумНач ?? "0");

        [InCameralCheckName("Строка300_2")]
        public int Строка300_2 => XmlConvert.ToInt32(_active.СумКон ?? "0");
    }
}
