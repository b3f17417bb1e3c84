namespace LANBEREL.Utility.Transforms
{
    /// <summary>
    /// A step that turns an entity into its transformed form; steps chain with Next.
    /// </summary>
    public interface ITransform<T>
    {
        T Transform(T entity);

        /// <summary>
        /// A transform that applies this step and then <paramref name="next"/> to the result.
        /// </summary>
        ITransform<T> Next(ITransform<T> next);
    }
}
