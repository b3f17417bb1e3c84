namespace LANBEREL.Utility.Common
{
    /// <summary>
    /// Key made of a prefix (e.g. the regulator) and a key within it.
    /// </summary>
    public interface ICompoundKey<T>
    {
        string Prefix { get; }

        T Key { get; }

        /// <summary>
        /// True when both keys have the same prefix and key.
        /// </summary>
        bool Compare(ICompoundKey<T> other);
    }
}
