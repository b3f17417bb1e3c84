namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    /// <summary>
    /// Обработка входящего письма 1.03
    /// </summary>
    public class ParceInLetter_1_3 : ParceInLetter_1_2
    {
        #region Properties (1)

        protected override decimal TargetLetterVersion
        {
            get
            {
                return 1.03m;
            }
        }

        #endregion
    }
}
