/*
 * Holds a statistics code's kind and its digit string as built by OkpoFactory, which gives
 * Individual to ten digits and Legal to eight. The constructor does not check its input, so an
 * Okpo made elsewhere may hold any text, even null.
 */
namespace LANBEREL.Repository.CommonTypes
{
    using System;
    using LANBEREL.Repository.Enums;
    using Resources = LANBEREL.Repository.Resources;

    /// <summary>
    /// Represents the general class for <c>Okpo</c>.
    /// </summary>
    internal class Okpo : IOkpo, IComparable
    {
        protected OkpoType _type;
        protected string _stringRepresentation;

        public Okpo(OkpoType type, string stringRepresentation)
        {
            _type = type;
            _stringRepresentation = stringRepresentation;
        }

        #region Getters and setters
        public OkpoType Type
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
        /// Exact, case-sensitive string match that ignores Type; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public bool IsEqualTo(IOkpo otherOkpo)
        {
            return _stringRepresentation.Equals(otherOkpo.StringRepresentation);
        }
        #endregion

        #region IComparable implementation
        /// <summary>
        /// Text ordering, not numeric: "12345678" sorts after "1000000000" because '2' follows '0'.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj == null)
                return 1;

            var otherOkpo = obj as IOkpo;
            
            if (otherOkpo != null)
                return _stringRepresentation.CompareTo(otherOkpo.StringRepresentation);
            else
                throw new ArgumentException("Object is not a Okpo");
        }
        #endregion
    }
}
