/*
 * Holds one name–value pair that the constructor sets once. Value is untyped, so readers must cast
 * it to the type they expect.
 */
namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    /// <summary>
    /// Именованный параметр, необходимый для создания фабрики
    /// </summary>
    public class FactoryParamInfo<TName>
    {
        public FactoryParamInfo(TName name, object value)
        {
            ParamName = name;
            Value = value;
        }

        public TName ParamName { get; private set; }

        public object Value { get; private set; }
    }
}
