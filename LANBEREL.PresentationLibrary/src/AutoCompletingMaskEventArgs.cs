/*
 * Carries the data for one cancelable auto-completion step on masked text input. The
 * MaskedTextProvider, the start of the edit, the selected length and the typed input are fixed
 * when the object is built. A handler may fill AutoCompleteStartPosition and AutoCompleteText with
 * the completion to apply, or set Cancel, which comes from CancelEventArgs.
 */
using System.ComponentModel;

namespace LANBEREL.PresentationLibrary
{
    public class AutoCompletingMaskEventArgs : CancelEventArgs
    {
        private MaskedTextProvider m_maskedTextProvider;
        private int m_startPosition;
        private int m_selectionLength;
        private string m_input;
        private int m_autoCompleteStartPosition;
        private string m_autoCompleteText;

        public AutoCompletingMaskEventArgs(MaskedTextProvider maskedTextProvider, int startPosition, int selectionLength, string input)
        {
            // Starts at -1 until a handler assigns a position; AutoCompleteText stays null until
            // it is set.
            m_autoCompleteStartPosition = -1;
            m_maskedTextProvider = maskedTextProvider;
            m_startPosition = startPosition;
            m_selectionLength = selectionLength;
            m_input = input;
        }

        public MaskedTextProvider MaskedTextProvider
        {
            get
            {
                return this.m_maskedTextProvider;
            }
        }

        public int StartPosition
        {
            get
            {
                return m_startPosition;
            }
        }

        public int SelectionLength
        {
            get
            {
                return m_selectionLength;
            }
        }

        public string Input
        {
            get
            {
                return m_input;
            }
        }

        /// <summary>
        /// Writable so an event handler can report back where the completion text begins.
        /// </summary>
        public int AutoCompleteStartPosition
        {
            get
            {
                return this.m_autoCompleteStartPosition;
            }
            set
            {
                this.m_autoCompleteStartPosition = value;
            }
        }

        public string AutoCompleteText
        {
            get
            {
                return m_autoCompleteText;
            }
            set
            {
                m_autoCompleteText = value;
            }
        }
    }
}
