namespace Draveno.Cyrovel.Velbevo.DalmeVia
{
    /// <summary>
    /// Значения левой и правой части невыполненного сравнения и их разность.
    /// </summary>
    public class ResultDetail
    {
        public double? Left { get; set; }
        public double? Right { get; set; }
        public double? Delta { get; set; }
    }
}
