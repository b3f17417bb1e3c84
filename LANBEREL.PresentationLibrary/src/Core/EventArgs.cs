/*
 * Two event-argument types each carry a value and a text, for converting one into the other. A
 * handler reads the fixed input (Value or Text) and writes its result into the settable side. The
 * text-to-value form also lets a handler flag a failed parse through HasParsingError, which starts
 * as false.
 */
namespace LANBEREL.PresentationLibrary.Core
{
    using System;


    public class QueryTextFromValueEventArgs : EventArgs
    {
        private object m_value;
        private string m_text;


        public QueryTextFromValueEventArgs(object value, string text)
        {
            m_value = value;
            m_text = text;
        }

        public object Value
        {
            get { return m_value; }
        }

        /// <summary>
        /// Starts as the text passed to the constructor, so a handler that leaves it alone keeps
        /// that text.
        /// </summary>
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }
    }


    public class QueryValueFromTextEventArgs : EventArgs
    {

        private string m_text;
        private object m_value;
        private bool m_hasParsingError;


        public QueryValueFromTextEventArgs(string text, object value)
        {
            m_text = text;
            m_value = value;
        }

        public string Text
        {
            get { return m_text; }
        }

        public object Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public bool HasParsingError
        {
            get { return m_hasParsingError; }
            set { m_hasParsingError = value; }
        }
    }
}
