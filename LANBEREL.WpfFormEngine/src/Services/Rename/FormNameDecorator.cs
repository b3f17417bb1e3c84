/*
 * Wraps another IFormName and forwards every member to it, adding one check in Fill. After
 * parsing, if ControlHelper.GetOnlyName of the input differs from the parsed Name, a message box
 * shows the error text with the input.
 */
using System.Windows;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.Services.Rename
{
    public class FormNameDecorator : IFormName
    {
        #region privat
        const string ErrorString = "Ошибка в имени элемента формы {0}. Имена элементов формы не должны содержать '_'";
        IFormName _formName;

        #endregion

        public FormNameDecorator(IFormName formName)
        {
            _formName = formName;
        }

        #region IFormName Members

        public void Fill(string composeName)
        {
            _formName.Fill(composeName);
            // The check runs after the wrapped Fill, so the properties hold the parsed result even
            // when the message is shown.
            if (ControlHelper.GetOnlyName(composeName) != this.Name)
            {
                MessageBox.Show(string.Format(ErrorString, composeName));
            }
        }

        public string GenerateName
        {
            get
            {
                return _formName.GenerateName;
            }
            set
            {
                // Calls the wrapped Fill directly, so assigning GenerateName never shows the
                // message.
                _formName.Fill(value);
            }
        }

        public string Name
        {
            get
            {
                return _formName.Name;
            }
            set
            {
                _formName.Name = value;
            }
        }

        public string Parent
        {
            get
            {
                return _formName.Parent;
            }
            set
            {
                _formName.Parent = value;
            }
        }

        public string Position
        {
            get
            {
                return _formName.Position;
            }
            set
            {
                _formName.Position = value;
            }
        }

        #endregion
    }
}
