/*
 * Holds a tax number's kind and its digit string as built by InnFactory, which sets the kind from
 * the length. Equality and ordering both look only at the stored string, never at Type.
 */
namespace LANBEREL.Repository.CommonTypes
{
    using System;
    using LANBEREL.Repository.Enums;
    using Resources = LANBEREL.Repository.Resources;

    /// <summary>
    /// Represents the general class for <c>Inn</c>.
    /// </summary>
    internal class Inn : IInn, IComparable
    {
        protected InnType _type;
        protected string _stringRepresentation;

        /// <summary>
        /// No check is made here, so a null string would make IsEqualTo and CompareTo throw
        /// NullReferenceException.
        /// </summary>
        public Inn(InnType type, string stringRepresentation)
        {
            _type = type;
            _stringRepresentation = stringRepresentation;
        }

        #region Getters and setters
        public InnType Type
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
        /// <summary>
        /// Exact, case-sensitive comparison of the stored strings.
        /// </summary>
        public bool IsEqualTo(IInn otherInn)
        {
            return _stringRepresentation.Equals(otherInn.StringRepresentation);
        }
        #endregion

        #region IComparable implementation
        /// <summary>
        /// Null sorts before any number; a non-number argument throws.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj == null)
                return 1;

            // Any IInn implementation is accepted, not only Inn. Ordering is by text, not by
            // value: "1000000000" sorts before "999999999999" because '1' precedes '9'.
            var otherInn = obj as IInn;
            
            if (otherInn != null)
                return _stringRepresentation.CompareTo(otherInn.StringRepresentation);
            else
                throw new ArgumentException("Object is not a Inn");
        }
        #endregion
    }
}
