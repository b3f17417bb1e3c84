/*
 * Turns one ITalmetraError into display data for an error-description dialog. The constructor
 * copies the error's description and then follows one of two paths by error source. A Schematron
 * error gets an element index prefixed to the description. An XSD error gets a list of readable
 * path components built from its tag chain, and HasPath tells the view whether that list has
 * entries. The Close command only sets CanCloseDialog to true.
 */
namespace LANBEREL.Infrastructure.Module.Views
{
    using System.Collections.ObjectModel;
    using System.Linq;

    using LANBEREL.TalmetraCore.Entities;
    using LANBEREL.TalmetraCore.Enums;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    using Microsoft.Practices.Prism.Commands;
    using System.Text.RegularExpressions;

    using LANBEREL.Utility.Extensions;

    public class TalmetraErrorDescriptionViewModel : WithCommandsViewModel, ITalmetraErrorDescriptionViewModel
    {
        #region Private fields

        private bool _canClose;

        private ITalmetraError _talmetraError;

        private string _description = string.Empty;

        private ObservableCollection<string> _talmetraPathComponents = new ObservableCollection<string>();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TalmetraErrorDescriptionViewModel class.
        /// </summary>
        public TalmetraErrorDescriptionViewModel(ITalmetraError error)
        {
            this._talmetraError = error;
            this.SetupViewModel();
            this.ConfigureCommands();
        }

        #endregion

        #region Public properties

        public bool CanCloseDialog
        {
            get
            {
                return this._canClose;
            }
            set
            {
                this._canClose = value;
                this.RaisePropertyChanged(() => this.CanCloseDialog);
            }
        }

        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
                this.RaisePropertyChanged(() => this.Description);
            }
        }

        public ObservableCollection<string> TalmetraErrorPathComponents
        {
            get
            {
                return this._talmetraPathComponents;
            }
            set
            {
                this._talmetraPathComponents = value;
                this.RaisePropertyChanged(() => this.TalmetraErrorPathComponents);
            }
        }

        /// <summary>
        /// Set once in SetupViewModel, without a change notification; it stays false for non-XSD
        /// errors because that branch returns before any path is built.
        /// </summary>
        public bool HasPath { get; private set; }

        #endregion

        #region Private methods

        private void ConfigureCommands()
        {
            this._commands["CloseCommand"] = new DelegateCommand(this.CloseView);
        }

        private void CloseView()
        {
            this.CanCloseDialog = true;
        }

        private void SetupViewModel()
        {
            this.Description = this._talmetraError.Description;

            // Every non-XSD source takes this branch; an error that isn't an
            // ISchematronTalmetraError keeps its description unchanged.
            if (this._talmetraError.TalmetraErrorSource != TalmetraErrorSource.CommonByXSD)
            {
                var schematronError = this._talmetraError as ISchematronTalmetraError;
                if (schematronError != null)
                {
                    // Captures a number in brackets at the very end of Context: "/Doc/Item[3]"
                    // gives "(3) ", so the description becomes "(3) text". A Context without a
                    // trailing bracket adds nothing.
                    var regex = new Regex(@"\[(\d+)\]$");
                    var matches = regex.Matches(schematronError.Context);

                    var attrNumber = (matches.Count > 0) ? "(" + matches[0].Groups[1].Value + ") " : "";
                    this.Description = attrNumber + this.Description;
                }
                return;
            }

            // Assumes every XSD-source error implements IXsdTalmetraError; otherwise the cast yields
            // null and this throws. Only the first tag path is followed, through its NextTag
            // chain.
            var then = (this._talmetraError as IXsdTalmetraError).TagPathes.FirstOrDefault();
            while (then != null)
            {
                // Array elements get a 1-based index with no space before the name, so Position 2
                // with Annotation "Item" gives "(3)Item". Annotation is preferred, and Tag is used
                // only when Annotation is null, empty or whitespace.
                var intend = then.IsArrayType ? '(' + (then.Position + 1).ToString() + ')' : string.Empty;
                var tagProperty = then.Annotation.IsNullEmptyOrWhiteSpace() ? then.Tag : then.Annotation;
                var errorProperty = intend + tagProperty ;
                // Components are added in chain order, from the first tag down through each
                // NextTag.
                this.TalmetraErrorPathComponents.Add(errorProperty);
                then = then.NextTag;
            }
            this.HasPath = this.TalmetraErrorPathComponents.Count > 0;
        }

        #endregion
    }
}
