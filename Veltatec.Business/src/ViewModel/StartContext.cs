/*
 * Holds the sign-in or registration form fields and validates them, returning an error status for
 * the first failing check. A null IsRegisteration skips every check. False checks that the email
 * is present and valid and that a password is given. True also requires a name, a strong password
 * and a matching confirmation.
 */
using System;
using Veltatec.Common.Helpers;
using Veltatec.Common.Model;

namespace Veltatec.Business.ViewModel
{
    public class StartContext : DefaultContext
    {
        #region Constructors

        /// <summary>
        /// All text fields start as empty strings rather than null.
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
            if (IsRegisteration != null)
            {
                if (string.IsNullOrEmpty(Email))
                {
                    return new OperationStatus(true, Common.Model.Enums.MessageCodes.Users_MissingEmail);
                }
                if (!ValidationHelper.IsValidEmail(Email))
                {
                    return new OperationStatus(true, Common.Model.Enums.MessageCodes.Users_InvalidEmail);
                }
                if (string.IsNullOrEmpty(Password))
                {
                    return new OperationStatus(true, Common.Model.Enums.MessageCodes.Users_MissingPassword);
                }

                // The checks below apply only to registration.
                if (IsRegisteration.Value)
                {
                    if (string.IsNullOrEmpty(Name))
                    {
                        return new OperationStatus(true, Common.Model.Enums.MessageCodes.Users_MissingName);
                    }
                    // Strength is checked before the confirmation, so a weak password is reported
                    // even when the confirmation is missing.
                    if (!ValidationHelper.IsValidPassword(Password))
                    {
                        return new OperationStatus(true, Common.Model.Enums.MessageCodes.Users_WeakPassword);
                    }
                    if (string.IsNullOrEmpty(PasswordConfirm))
                    {
                        return new OperationStatus(true, Common.Model.Enums.MessageCodes.Users_MissingPasswordConfirm);
                    }
                    // string.Equals here is an ordinal, case-sensitive comparison.
                    if (!Password.Equals(PasswordConfirm))
                    {
                        return new OperationStatus(true, Common.Model.Enums.MessageCodes.Users_PasswordsNotMatch);
                    }
                }
            }

            // Success is an OperationStatus with the error flag false and the default message
            // code.
            return new OperationStatus(false, default(Common.Model.Enums.MessageCodes));
        }

        #endregion

        #endregion
    }
}
