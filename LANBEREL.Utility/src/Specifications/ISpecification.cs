namespace LANBEREL.Utility.Specifications
{
    /// <summary>
    /// A rule that a candidate either satisfies or not. Rules are combined with And, Or and Not
    /// (see <see cref="SpecificationExtensions"/>).
    /// </summary>
    /// <typeparam name="T">Type of the checked candidate.</typeparam>
    public interface ISpecification<T>
    {
        bool IsSatisfiedBy(T candidate);
    }
}
