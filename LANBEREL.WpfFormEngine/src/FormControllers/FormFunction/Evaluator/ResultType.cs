/*
 * Result categories; Single is zero, so it is the default value.
 */
namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    enum ResultType
    {
        Single,
        List,
        Empty,
        Error
    }
}
