/*
 * Edits general settings: the constructor copies language, 24-hour display and KeepFieldValues
 * from SettingsManager into properties the view can change, IsChanged compares them with the
 * stored values, and Save writes them back and persists them.
 */
namespace Veltatec.Business.ViewModel
{
    #region REFERENCES

    using System;
    using System.Collections.Generic;

    using Veltatec.Business.Languages;
    using Veltatec.Common.Model;

    #endregion

    public class SettingsContext : DefaultContext
    {
        #region CONSTRUCTORS

        public SettingsContext()
        {
            // SelectedLanguage must stay non-null, since IsChanged and Save both read its Culture.
            SelectedLanguage = SettingsManager.General.SelectedLanguage;

            Use24HDisplay = SettingsManager.General.Use24HDisplay;
            KeepFieldValues = SettingsManager.General.KeepFieldValues;
        }

        #endregion

        #region PROPERTIES

        public IEnumerable<Language> Languages { get { return LanguageOptions.Languages; } }

        public Language SelectedLanguage { get; set; }

        public bool Use24HDisplay { get; set; }

        public bool KeepFieldValues { get; set; }

        public bool IsChanged
        {
            get
            {
                // The language is compared by culture against the stored SelectedCulture, not
                // against the stored language object.
                return (SettingsManager.General.Use24HDisplay != Use24HDisplay || SettingsManager.General.KeepFieldValues != KeepFieldValues || SelectedLanguage.Culture != SettingsManager.General.SelectedCulture);
            }
        }

        #endregion

        #region MÉTODOS

        public OperationStatus Save()
        {
            try
            {
                // Save selected language.
                SettingsManager.General.SelectedCulture = SelectedLanguage.Culture;

                // Save enable 24h.
                SettingsManager.General.Use24HDisplay = Use24HDisplay;

                // Save KeepFieldValues.
                SettingsManager.General.KeepFieldValues = KeepFieldValues;

                // Save settings.
                SettingsManager.SaveGeneralSettings(false);

                return new OperationStatus(false, default(Common.Model.Enums.MessageCodes), true);
            }
            catch (Exception ex)
            {
                // A failure while writing or saving is logged and reported with the
                // ExportSettingsError code, and assignments already made to the stored settings
                // are not undone.
                LogHelper.Error(ex);

                return new OperationStatus(true, Common.Model.Enums.MessageCodes.ExportSettingsError, true);
            }
        }

        #endregion
    }
}
