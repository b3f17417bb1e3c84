using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.ENVD
{
    /// <summary>
    /// Расчет ЕНВД
    /// </summary>
    class РасчетЕНВД:ИРасчетЕНВД
    {
        /// <summary>
        /// These backing fields exist so that setting ВФП or К2 immediately recomputes СумНал.
        /// </summary>
        private double? _вфп;
        private double? _к2;

        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        /// <param name="компания">Компания</param>
        /// <param name="год">Год</param>
        /// <param name="впд">ВПД - Код вида деятельности</param>
        /// <param name="бд">БД - базовая доходность</param>
        /// <param name="фп">ФП - Физический показатель</param>
        /// <param name="к1">К1 - Коэффициент-дефлятор</param>
        public РасчетЕНВД(ICompany компания, int год, byte впд, int бд, string фп, double к1)
        {
            Компания = компания;
            Год = год;
            ВПД = впд;
            БД = бд;
            ФП = фп;
            К1 = к1;
        }

        /// <summary>
        /// Компания
        /// </summary>
        public ICompany Компания { get; private set; }

        /// <summary>
        /// Год
        /// </summary>
        public int Год { get; private set; }

        /// <summary>
        /// Код вида деятельности
        /// </summary>
        public byte ВПД { get; private set; }

        /// <summary>
        /// Базовая доходность
        /// </summary>
        public int БД { get; private set; }
        
        /// <summary>
        /// Физический показатель
        /// </summary>
        public string ФП { get; private set; }

        /// <summary>
        /// Величина физического показателя (ВФП)
        /// </summary>
        public double? ВФП
        {
            get { return _вфп; }
            set
            {
                _вфп = value;
                // The tax is recomputed on every assignment. Until both ВФП and К2 are set, the
                // nullable arithmetic leaves СумНал null.
                Расчитать();
            }
        }

        /// <summary>
        /// Коэффициент-дефлятор К1
        /// </summary>
        public double К1 { get; private set; }

        /// <summary>
        /// Коэффициент К2
        /// </summary>
        public double? К2
        {
            get { return _к2; }
            set
            {
                _к2 = value;
                Расчитать();
            }
    }
        public double? СумНал { get; private set; }

        /// <summary>
        /// Расчитать сумму ЕНВД
        /// </summary>
        private void Расчитать()
        {
            // The formula is base yield × K1 × K2 × physical indicator × 3 months × 15%. For
            // example, 1000 × 1.5 × 0.8 × 2 × 3 × 15 / 100 gives 1080. If any nullable factor is
            // null, the result is null.
            var rez = БД * К1 * К2 * ВФП * 3 * 15 / 100;
            СумНал = rez;
               
        }

    }
}
