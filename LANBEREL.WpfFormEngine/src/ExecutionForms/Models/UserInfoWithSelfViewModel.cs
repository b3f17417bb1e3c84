
/*
 * Adds a "self" mark to the user info model, kept both as the text "он же" in SelfIndicator and as
 * the IsSelf flag, with each side updating the other. Marking self clears every name and address
 * field; unmarking runs ActualizeDataCommand.
 */
namespace LANBEREL.WpfFormEngine.ExecutionForms.Models {
    public class UserInfoWithSelfViewModel : UserInfoViewModel {
        #region private fields

        private string _selfIndicator;
        private bool _isSelf;

        #endregion

        public string SelfIndicator {
            get {
                return _selfIndicator;
            }
            set {
                if (SetProperty(ref _selfIndicator, value, () => SelfIndicator)) {
                    if (IsSynchronization) {
                        // The text drives the flag only while IsSynchronization is true, and only
                        // the exact text "он же" counts as self; any other text, null included,
                        // unmarks.
                        IsSelf = _selfIndicator == "он же";
                    }
                }
            }
        }

        public override bool IsSynchronization {
            get {
                return _isSynchronization;
            }
            set {
                if (SetProperty(ref _isSynchronization, value, () => IsSynchronization)) {
                    // IsSelf is recomputed before the organization and foreign flags, which follow
                    // the base rules.
                    IsSelf = SelfIndicator == "он же";
                    IsOrganization = string.IsNullOrEmpty(OrganizationName) == false;
                    IsForeignAddress = string.IsNullOrEmpty(ForeignCountryCode) == false;
                }
            }
        }

        public bool IsSelf {
            get {
                return _isSelf;
            }
            set {
                if (SetProperty(ref _isSelf, value, () => IsSelf)) {
                    if (value) {
                        ClearProperties();
                    } else {
                        ActualizeDataCommand.Execute(null);
                    }
                    // Written to the backing field so the SelfIndicator setter is not re-entered;
                    // the text is normalized to "он же" or an empty string.
                    _selfIndicator = _isSelf ? "он же" : string.Empty;
                    RaisePropertyChanged(() => SelfIndicator);
                }
            }
        }

        /// <summary>
        /// Goes through the setters, so each address part also updates the address box data and a
        /// set foreign code clears the country adapter.
        /// </summary>
        private void ClearProperties() {
            OrganizationName = null;
            LastName = null;
            FirstName = null;
            MiddleName = null;
            PostIndex = null;
            Region = null;
            District = null;
            City = null;
            Locality = null;
            Street = null;
            House = null;
            Housing = null;
            Flat = null;
            ForeignCountryCode = null;
            ForeignAddress = null;
        }
    }
}
