/*
 * Snapshots a TextBox's text, caret position and selection into an object whose properties cannot
 * be changed from outside. Every setter is private, so the private constructor is the only way the
 * four values get set. Clone uses it to copy them into a new snapshot.
 */
namespace LANBEREL.PresentationLibrary.Primitives
{
    using System;
    using System.Windows.Controls;


    internal class CachedTextInfo : ICloneable
    {

        private CachedTextInfo(string text, int caretIndex, int selectionStart, int selectionLength)
        {
            this.Text = text;
            this.CaretIndex = caretIndex;
            this.SelectionStart = selectionStart;
            this.SelectionLength = selectionLength;
        }

        /// <summary>
        /// Reads all four values once at construction; later edits to the TextBox do not change
        /// this snapshot.
        /// </summary>
        public CachedTextInfo(TextBox textBox)
            : this(textBox.Text, textBox.CaretIndex, textBox.SelectionStart, textBox.SelectionLength)
        { }

        public string Text
        {
            get;
            private set;
        }

        public int CaretIndex
        {
            get;
            private set;
        }

        public int SelectionStart
        {
            get;
            private set;
        }

        public int SelectionLength
        {
            get;
            private set;
        }



        #region ICloneable Members

        public object Clone()
        {
            return new CachedTextInfo(this.Text, CaretIndex, SelectionStart, SelectionLength);
        }

        #endregion
    }
}
