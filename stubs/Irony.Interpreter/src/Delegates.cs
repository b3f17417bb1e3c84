// Replacement for part of the Irony interpreter (Irony.Interpreter): the delegates of the operator tables.
namespace Irony.Interpreter
{
    /// <summary>Implementation of a binary operator for one pair of argument types.</summary>
    public delegate object BinaryOperatorMethod(object arg1, object arg2);

    /// <summary>Converts a value to another type.</summary>
    public delegate object TypeConverter(object arg);
}
