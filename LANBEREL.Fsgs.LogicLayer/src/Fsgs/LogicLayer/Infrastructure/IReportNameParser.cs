/*
 * Stateful parser: Parse returns nothing, so IsValid, Okud, Idf and Idp are read after calling it.
 */
namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    public interface IReportNameParser
    {
        bool IsValid { get; }

        string Okud { get; }

        string Idf { get; }

        string Idp { get; }

        void Parse(string parceString);
    }
}
