/*
 * Singleton view model for content shared into the app. It reads the pending share data once into
 * Text and ImagesHelper images, lets the user pick accounts, the notebook and a schedule, and then
 * posts through StoryManager. The schedule and the share operation are static, so they outlive an
 * instance until Reset or Clear drops them. Publish checks its inputs in a fixed order and returns
 * an error OperationStatus for the first one that fails. Clear blanks the form only when the
 * KeepFieldValues setting is off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Windows.ApplicationModel.DataTransfer;
using Windows.ApplicationModel.DataTransfer.ShareTarget;
using Windows.Storage;
using Veltatec.Common.Model;
using FileInfo = Veltatec.Common.Model.FileInfo;
using Veltatec.Common.Model.Enums;
using Microsoft.Practices.ObjectBuilder2;

namespace Veltatec.Business.ViewModel
{
    public class ShareContext : DefaultShareContext
    {
        #region Variables

        #region Fields

        /// <summary>
        /// The lazily created instance returned by Current; Reset sets it back to null so the next
        /// Current access builds a fresh one.
        /// </summary>
        private static ShareContext _current;

        /// <summary>
        /// Set once the share data has been read and ReportStarted has been called, so later
        /// UpdateShareOperation calls on this instance do nothing; a new instance after Reset
        /// starts with it false again.
        /// </summary>
        bool _isOperationStarted;

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// The default is ten minutes from now; UpdateSchedule with the static schedule fills Date
        /// and Time from a schedule kept from earlier, or from the default if there is none. For
        /// example, at 14:00 with no schedule, Date is today and Time is 14:10.
        /// </summary>
        private ShareContext()
        {
            DefaultDateTime = DateTime.Now.AddMinutes(10);

            UpdateSchedule(CurrentSchedule);
        }

        #endregion

        #region Properties

        #region Public

        /// <summary>
        /// Creates the instance on first access and returns the same one until Reset is called.
        /// </summary>
        public static ShareContext Current => _current ?? (_current = new ShareContext());

        /// <summary>
        /// Static, so it survives instance replacement; it changes only through UpdateSchedule,
        /// Clear and Reset.
        /// </summary>
        public static DateTime? CurrentSchedule { get; private set; }

        /// <summary>
        /// Assigned from outside; UpdateShareOperation does nothing while it is null.
        /// </summary>
        public static ShareOperation ShareOperation { get; set; }

        /// <summary>
        /// Unhooks the current instance's OnImagesChanged from ImagesHelper before dropping it,
        /// then clears the static schedule and share operation.
        /// </summary>
        public static void Reset()
        {
            if (_current != null)
                ImagesHelper.ImagesChanged -= _current.OnImagesChanged;
            _current            = null;
            CurrentSchedule     = null;
            ShareOperation      = null;
        }

        public DateTime DefaultDateTime { get; set; }

        public DateTimeOffset Date { get; set; }

        public TimeSpan Time { get; set; }

        public bool IsNotebookSelected { get; set; }

        /// <summary>
        /// Null when no schedule is set; uses a 12-hour clock with an AM/PM marker, so 14:10 shows
        /// as 02:10 PM after the date.
        /// </summary>
        public string CurrentScheduleText => CurrentSchedule?.ToString("yyyy/MM/dd hh:mm tt");

        public bool IsNotebookAvailable => SettingsManager.User.Subscription.IsNotebookEnabled;

        public bool IsScheduleAdded => CurrentSchedule != null;

        /// <summary>
        /// Passing null removes the schedule and puts the date and time pickers back to
        /// DefaultDateTime.
        /// </summary>
        public void UpdateSchedule(DateTime? value)
        {
            CurrentSchedule = value;

            Date = CurrentSchedule?.Date ?? DefaultDateTime.Date;
            Time = CurrentSchedule?.TimeOfDay ?? DefaultDateTime.TimeOfDay;

            FirePropertyChanged(
                nameof(IsScheduleAdded),
                nameof(CurrentSchedule),
                nameof(CurrentScheduleText));
        }

        /// <summary>
        /// Because this is async void, callers cannot await it, and Text is filled only after the
        /// share data has been fetched. The link is taken from the first format present, in this
        /// order: web link, application link, plain URI.
        /// </summary>
        public async void UpdateShareOperation()
        {
            if(ShareOperation != null)
                if (!_isOperationStarted)
                {
                    if (ShareOperation.Data.Contains(StandardDataFormats.StorageItems))
                    {
                        var items = await ShareOperation.Data.GetStorageItemsAsync();

                        // Only file items are passed on; folders in the shared items are dropped.
                        ImagesHelper.UpdateImages(items.Where(i => i.IsOfType(StorageItemTypes.File)).Select(i => i as StorageFile));
                    }

                    var title = "";

                    if (ShareOperation.Data.Contains(StandardDataFormats.WebLink))
                    {
                        var uri = await ShareOperation.Data.GetWebLinkAsync();

                        if (uri != null)
                        {
                            title = uri.AbsoluteUri;
                        }
                    }
                    else if (ShareOperation.Data.Contains(StandardDataFormats.ApplicationLink))
                    {
                        var uri = await ShareOperation.Data.GetApplicationLinkAsync();

                        if (uri != null)
                        {
                            title = uri.AbsoluteUri;
                        }
                    }
                    else if (ShareOperation.Data.Contains(StandardDataFormats.Uri))
                    {
                        var uri = await ShareOperation.Data.GetUriAsync();

                        if (uri != null)
                        {
                            title = uri.AbsoluteUri;
                        }
                    }

                    var text = "";

                    if (ShareOperation.Data.Contains(StandardDataFormats.Text))
                    {
                        text = await ShareOperation.Data.GetTextAsync();

                        // Drops the text when it is just the link again, so the link does not
                        // appear twice.
                        if (text == title)
                        {
                            text = "";
                        }
                    }

                    var message = ShareOperation.Data.Properties.Title;
                    if (text != message)
                    {
                        text = $"{message} {text}";
                    }

                    // Trim removes the outer spaces left when the text or the link part is empty.
                    Text = $"{text} {title}".Trim();

                    FirePropertyChanged(nameof(Text));

                    // Reported only after all data has been read; the flag is then set so this
                    // block runs once per instance.
                    ShareOperation.ReportStarted();

                    _isOperationStarted = true;
                }
        }

        /// <summary>
        /// The checks run in order: the text must not be blank, then at least one account or the
        /// notebook must be selected, then the length must be accepted. The first failure returns
        /// an error status with its message code; otherwise the result of StoryManager.Post is
        /// returned.
        /// </summary>
        public OperationStatus Publish()
        {
            OperationStatus status = null;

            if (!string.IsNullOrWhiteSpace(Text))
            {
                var selectedAccounts = Accounts.Where(SelectFilter).ToList();

                var selectedAccountIds = selectedAccounts.Select(a => a.Data.Id).ToList();

                if (selectedAccountIds.Any() || IsNotebookSelected)
                {
                    if (IsTextLengthAccepted)
                    {
                        // Stays null when no images were added and is passed to Post as null.
                        List<FileInfo> files = null;

                        if (ImagesHelper.IsImagesAdded)
                        {
                            files = new List<FileInfo>();

                            foreach (var fileInfo in ImagesHelper.ImageFiles)
                            {
                                var stream = new MemoryStream();

                                // Blocks on the async open and copies each whole image into memory
                                // before posting.
                                using (var source = fileInfo.Data.OpenStreamForReadAsync().Result)
                                    source.CopyTo(stream);

                                files.Add(new FileInfo
                                {
                                    Name = fileInfo.Data.Name,
                                    FileType = fileInfo.Data.FileType,
                                    ContentType = fileInfo.Data.ContentType,
                                    Binary = stream.ToArray()
                                });
                            }
                        }

                        status = StoryManager.Post(selectedAccountIds, Text, IsNotebookSelected, files, CurrentSchedule);
                    }
                    else
                    {
                        // Lists only selected accounts whose limit is set and below _textLength,
                        // one bullet line each with the name, the type and the limit.
                        var messageList =
                            selectedAccounts.Where(a => a.Data.MaxTextLength != null && a.Data.MaxTextLength < _textLength)
                                .Select(a => $"● {a.Name} ({a.Type.Name} - {a.Data.MaxTextLength})")
                                .ToList();

                        // The message template is looked up by the numeric value of
                        // Publish_LongText as a string, then filled with the list joined by
                        // newlines.
                        var messageString = string.Format(ResourceHelper.Messages.GetString(((int)MessageCodes.Publish_LongText).ToString()), string.Join("\n", messageList));

                        status = new OperationStatus(true, messageString, false);
                    }
                }
                else
                {
                    status = new OperationStatus(true, MessageCodes.Publish_SelectAccounts, false);
                }
            }
            else
            {
                status = new OperationStatus(true, MessageCodes.Publish_EnterText, false);
            }

            return status;
        }

        /// <summary>
        /// With KeepFieldValues on, nothing is cleared. Otherwise the text, images, account
        /// selections, schedule and notebook choice are reset and every bound property is
        /// re-announced.
        /// </summary>
        public override void Clear()
        {
            if (!SettingsManager.General.KeepFieldValues)
            {
                Text = "";

                ImagesHelper.Reset();

                Accounts.ForEach(a =>
                {
                    a.IsSelectedForShare = false;

                    // Each account is refreshed on its own so that its bound selection state
                    // updates.
                    a.Refresh(nameof(a.IsSelectedForShare));
                });

                CurrentSchedule = null;

                IsNotebookSelected = false;

                FirePropertyChanged(
                    nameof(Text),
                    nameof(IsScheduleAdded),
                    nameof(CurrentSchedule),
                    nameof(CurrentScheduleText),
                    nameof(IsNotebookSelected),
                    nameof(Accounts));
            }
        }

        /// <summary>
        /// Announces the text and schedule properties, then lets the base refresh run.
        /// </summary>
        public override void Refresh()
        {
            FirePropertyChanged(
                nameof(Text),
                nameof(IsScheduleAdded),
                nameof(CurrentSchedule),
                nameof(CurrentScheduleText));

            base.Refresh();
        }

        #endregion

        #region Private

        #endregion

        #endregion

        #region Methods

        #region Public

        #region Overrides

        /// <summary>
        /// Share selection uses IsSelectedForShare, separate from the upload flag, so the share and
        /// upload screens keep their own choices. Only accounts with CanShare are listed.
        /// </summary>
        public override Func<AccountModel, bool> SelectFilter => account => account.IsSelectedForShare;
        public override Func<AccountModel, bool> AccountFilter => account => account.Data.CanShare;
        public override Action<AccountModel> SelectAction => account => account.IsSelectedForShare = true;

        /// <summary>
        /// True even with no accounts when the notebook is available, since the notebook alone is a
        /// valid target.
        /// </summary>
        public override bool HaveAccounts => Accounts.Any() || IsNotebookAvailable;

        #endregion

        #endregion

        #region Private


        #endregion

        #endregion
    }
}
