namespace LANBEREL.Fsgs.LogicLayer.Infrastructure
{
    /// <summary>
    /// Предоставляет информацию о параметре, необходимом для создания фабрики
    /// </summary>
    public class UpdatersFactoryParamInfo : FactoryParamInfo<UpdatersParamName>
    {
        /// <summary>
        /// Only passes the name and value on to the base class; the value's expected type depends
        /// on the name.
        /// </summary>
        public UpdatersFactoryParamInfo(UpdatersParamName name, object value)
            : base(name, value)
        {
            
        }
    }
}
