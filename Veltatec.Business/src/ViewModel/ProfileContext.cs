/*
 * Edits the user profile: the constructor wraps the stored user info and subscription in models,
 * Countries builds a lookup list for selection, and Validate checks the edited name and email
 * before saving.
 */
namespace Veltatec.Business.ViewModel
{
    #region REFERENCES

    using System.Collections.ObjectModel;
    using System.Linq;
    using Microsoft.Practices.ObjectBuilder2;
    using Veltatec.Common.Model.Helpers;

    #endregion

    public class ProfileContext : DefaultContext
    {
        #region VARIABLES

        private ObservableCollection<Common.Model.Country> _countries;
        #endregion

        #region CONSTRUCTOR

        public ProfileContext()
        {
            User = new UserModel(SettingsManager.User.Info);
            Subscription = new SubscriptionModel(SettingsManager.User.Subscription);
        }

        #endregion

        #region PROPERTIES

        public UserModel User { get; set; }

        public SubscriptionModel Subscription { get; set; }

        public ObservableCollection<Common.Model.Country> Countries
        {
            get
            {
                // Built once on first access and reused afterwards.
                if (_countries == null)
                {
                    _countries = new ObservableCollection<Common.Model.Country>();

                    // An entry with an empty code and the localized not-specified label comes
                    // first, ahead of the countries sorted by name.
                    _countries.Insert(0, new Common.Model.Country { Code = "", Name = ResourceHelper.Lookup.GetString(Common.Model.Constants.NOT_SPECIFIED) });

                    DataHelper.GetCountries().OrderBy(c => c.Name).ForEach(c => _countries.Add(c));
                }

                return _countries;
            }
        }

        #endregion

        #region METHODS

        public OperationStatus Validate()
        {
            // Checks run in order and the first failure is returned: missing name, then missing
            // email, then a malformed email.
            if (string.IsNullOrEmpty(User.Name))
            {
                return new OperationStatus(true, Common.Model.Enums.MessageCodes.Users_MissingName, true);
            }

            if (string.IsNullOrEmpty(User.Email))
            {
                return new OperationStatus(true, Common.Model.Enums.MessageCodes.Users_MissingEmail, true);
            }

            if (!Common.Helpers.ValidationHelper.IsValidEmail(User.Email))
            {
                return new OperationStatus(true, Common.Model.Enums.MessageCodes.Users_InvalidEmail, true);
            }

            // A first flag of false marks the success case, unlike the failure statuses above.
            return new OperationStatus(false, default(Common.Model.Enums.MessageCodes), true);
        }

        #endregion
    }
}
