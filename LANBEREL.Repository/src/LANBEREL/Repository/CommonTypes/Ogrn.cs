/*
 * Holds a registration number's kind and its digit string as built by OgrnFactory, which picks
 * Individual for fifteen digits and Legal for thirteen. Equality is an exact match of the strings
 * and ordering compares them as text, and Type plays no part in either.
 */
namespace LANBEREL.Repository.CommonTypes
{
    using System;
    using LANBEREL.Repository.Enums;
    using Resources = LANBEREL.Repository.Resources;

    /// <summary>
    /// Represents the general class for <c>Ogrn</c>.
    /// </summary>
    internal class Ogrn : IOgrn, IComparable
    {
        protected OgrnType _type;
        protected string _stringRepresentation;

        public Ogrn(OgrnType type, string stringRepresentation)
        {
            _type = type;
            _stringRepresentation = stringRepresentation;
        }

        #region Getters and setters
        public OgrnType Type
        {
            get
            {
                return _type;
            }
        }

        public string StringRepresentation
        {
            get
            {
                return _stringRepresentation;
            }
        }
        #endregion

        #region Public methods
        public bool IsEqualTo(IOgrn otherInn)
        {
            return _stringRepresentation.Equals(otherInn.StringRepresentation);
        }
        #endregion

        #region IComparable implementation
        /// <summary>
        /// Null sorts first, and any other object that is not an IOgrn throws. A shorter prefix
        /// sorts before a longer string, so "1234567890123" precedes "123456789012345".
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj == null)
                return 1;

            var otherOgrn = obj as IOgrn;
            
            if (otherOgrn != null)
                return _stringRepresentation.CompareTo(otherOgrn.StringRepresentation);
            else
                throw new ArgumentException("Object is not a Inn");
        }
        #endregion
    }
}
