namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime
{
    /// <summary>
    /// Настройки сравнения: точность округления и допустимая величина рассогласования.
    /// </summary>
    public interface IArithmeticSetup
    {
        int Precision { get; }
        double Fault { get; }
    }
}
