using System.IO;

namespace LANBEREL.TalmetraCheck
{
    /// <summary>
    /// Creates the check strategies of a module.
    /// </summary>
    public interface ICheckStrategyFactory
    {
        /// <summary>
        /// A check of the document against the given XSD schema.
        /// </summary>
        ICheckStrategy CreateXsdCheckStrategy(Stream xsdData);
    }
}
