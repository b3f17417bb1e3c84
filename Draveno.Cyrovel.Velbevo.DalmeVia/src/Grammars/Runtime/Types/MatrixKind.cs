/*
 * Three matrix kinds; Scalar is pinned to 0, so default(MatrixKind) and an unset field both read
 * as Scalar.
 */
namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types
{
    /// <summary>Вид матрицы</summary>
    public enum MatrixKind
    {
        Scalar = 0,
        Vector,
        Matrix
    }
}
