using System;
using Veltatec.Business.Managers;
using Veltatec.Business.Utilities;
using Veltatec.Common.Helpers;
using Veltatec.Common.Model;

namespace Veltatec.Business.ViewModel
{
    /// <summary>
    /// Input and checks for the sign-in and registration screens.
    /// </summary>
    public class StartContext : DefaultContext
    {
        #region Constructors

        /// <summary>
        /// Null means neither mode is chosen yet; true is registration, false is sign-in. Fields
        /// start empty rather than null, so the checks below never see null.
        /// </summary>
        public StartContext(bool? isRegisteration = null)
        {
            IsRegisteration = isRegisteration;

            Name = Email = Password = PasswordConfirm = "";
        }

        #endregion

        #region Properties

        #region Public

        public bool? IsRegisteration { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public string PasswordConfirm { get; set; }

        public OperationStatus Validate()
        {
            // With no mode chosen there is nothing to check and the input passes.
            if (IsRegisteration != null)
            {
                if (string.IsNullOrEmpty(Email))
                {
                    return new OperationStatus(true, Common.Model.Enums.MessageCodes.BUSINESS_EMAIL_IS_REQUIRED);
                }
                // Emptiness is checked first so an empty email reports "required" rather than "not
                // valid".
                if (!ValidationHelper.IsValidEmail(Email))
                {
                    return new OperationStatus(true, Common.Model.Enums.MessageCodes.BUSINESS_EMAIL_NOT_VALID);
                }
                if (string.IsNullOrEmpty(Password))
                {
                    return new OperationStatus(true, Common.Model.Enums.MessageCodes.BUSINESS_PASSWORD_IS_REQUIRED);
                }

                // Password strength, name and confirmation are only checked when registering;
                // sign-in only needs a non-empty password.
                if (IsRegisteration.Value)
                {
                    if (string.IsNullOrEmpty(Name))
                    {
                        return new OperationStatus(true, Common.Model.Enums.MessageCodes.BUSINESS_NAME_IS_REQUIRED);
                    }
                    if (!ValidationHelper.IsValidPassword(Password))
                    {
                        return new OperationStatus(true, Common.Model.Enums.MessageCodes.BUSINESS_PASSWORD_NOT_VALID);
                    }
                    if (string.IsNullOrEmpty(PasswordConfirm))
                    {
                        return new OperationStatus(true, Common.Model.Enums.MessageCodes.BUSINESS_PASSWORD_CONFIRM_IS_REQUIRED);
                    }
                    // Ordinal, case-sensitive comparison.
                    if (!Password.Equals(PasswordConfirm))
                    {
                        return new OperationStatus(true, Common.Model.Enums.MessageCodes.BUSINESS_PASSWORD_CONFIRM_IS_WRONG);
                    }
                }
            }

            return new OperationStatus(false);
        }

        #endregion

        #endregion
    }
}
