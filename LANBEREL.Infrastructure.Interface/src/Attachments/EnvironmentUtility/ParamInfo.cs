/*
 * A mutable value type holding one environment parameter: its name, a type string and the value.
 * Each copy is independent, so changing a copy taken from a list leaves the list entry untouched.
 */
using System;

namespace LANBEREL.Infrastructure.Interface.Attachments.EnvironmentUtility
{
    struct ParamInfo
    {
        private string _name;
        private string _type;
        private object _value;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public object ParamValue
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
