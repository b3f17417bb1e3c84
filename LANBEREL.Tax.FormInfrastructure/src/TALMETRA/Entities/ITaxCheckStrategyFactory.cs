using System.IO;
using LANBEREL.TalmetraCheck;

namespace LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities
{
    /// <summary>
    /// Builds the strategies that TaxTalmetraService combines according to each form's configured
    /// strategy.
    /// </summary>
    public interface ITaxCheckStrategyFactory
    {
        ICheckStrategy CreateXsdCheckStrategy(Stream xsdData);
        ICheckStrategy CreateEtalonCheckStrategy();
        ICheckStrategy CreateInCodeCheckStrategy();
    }
}
