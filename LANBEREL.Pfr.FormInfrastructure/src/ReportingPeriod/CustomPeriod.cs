/*
 * Holds a mutable custom reporting period made of a name, a numeric code and a numeric period
 * type, set through the constructor or through the properties.
 */
namespace LANBEREL.Pfr.FormInfrastructure.ReportingPeriod
{
    public class CustomPeriod : ICustomPeriod
    {
        private string _name;
        private int _code;
        private int _periodType;
        /// <summary>
        /// The type argument is stored as PeriodType, and none of the values are checked.
        /// </summary>
        public CustomPeriod(string name,int code,int type)
        {
            _name = name;
            _code = code;
            _periodType = type;
        }
        #region ICustomPeriod Members

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public int Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        public int PeriodType
        {
            get
            {
                return _periodType;
            }
            set
            {
                _periodType = value;
            }
        }

        #endregion

        /// <summary>
        /// Leaves the name null and both numbers zero until the properties are assigned.
        /// </summary>
        public CustomPeriod()
        {

        }
    }
}
