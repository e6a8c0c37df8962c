/*
 * Singleton view model for uploading the images held by ImagesHelper to the selected accounts,
 * with an optional schedule. The schedule is static and kept apart from the share screen's, and it
 * lives until Reset or Clear. Upload requires images first and then at least one selected account.
 * It reads every image into memory and hands them to StoryManager.Upload, and returns an error
 * status for the first missing input. Clear resets the form only when KeepFieldValues is off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Veltatec.Common.Model;
using FileInfo = Veltatec.Common.Model.FileInfo;
using Veltatec.Common.Model.Enums;
using Microsoft.Practices.ObjectBuilder2;

namespace Veltatec.Business.ViewModel
{
    public class UploadContext : DefaultShareContext
    {
        #region Variables

        #region Fields

        /// <summary>
        /// The lazily created instance behind Current; Reset sets it back to null.
        /// </summary>
        private static UploadContext _current;

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// The default is ten minutes ahead; the pickers show an existing static schedule if there
        /// is one, otherwise that default.
        /// </summary>
        private UploadContext()
        {
            DefaultDateTime = DateTime.Now.AddMinutes(10);

            UpdateSchedule(CurrentSchedule);
        }

        #endregion

        #region Properties

        #region Public

        public static UploadContext Current => _current ?? (_current = new UploadContext());

        /// <summary>
        /// Static and separate from ShareContext's schedule; it changes only through
        /// UpdateSchedule, Clear and Reset.
        /// </summary>
        public static DateTime? CurrentSchedule { get; private set; }

        /// <summary>
        /// Detaches the instance's OnImagesChanged from ImagesHelper before dropping it, then
        /// clears the schedule.
        /// </summary>
        public static void Reset()
        {
            if (_current != null)
                ImagesHelper.ImagesChanged -= _current.OnImagesChanged;
            _current = null;

            CurrentSchedule = null;
        }

        public DateTime DefaultDateTime { get; set; }

        public DateTimeOffset Date { get; set; }

        public TimeSpan Time { get; set; }

        /// <summary>
        /// Null without a schedule; the format uses a 12-hour clock with an AM/PM marker.
        /// </summary>
        public string CurrentScheduleText => CurrentSchedule?.ToString("yyyy/MM/dd hh:mm tt");

        public bool IsScheduleAdded => CurrentSchedule != null;

        /// <summary>
        /// Null removes the schedule and resets Date and Time to DefaultDateTime.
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
        /// Images are checked before accounts, so with neither present the message asks for images.
        /// </summary>
        public OperationStatus Upload()
        {
            OperationStatus status = null;

            if (ImagesHelper.IsImagesAdded)
            {
                var selectedAccountIds = Accounts.Where(SelectFilter).Select(a => a.Data.Id).ToList();

                if (selectedAccountIds.Any())
                {
                    var files = new List<FileInfo>();

                    foreach (var fileInfo in ImagesHelper.ImageFiles)
                    {
                        var stream = new MemoryStream();

                        // Blocks on the async open and reads each image fully into memory before
                        // anything is sent; the opened stream is closed once copied.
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

                    // Unlike Publish, the file list here is always non-null and holds at least one
                    // image.
                    status = StoryManager.Upload(selectedAccountIds, files, false, CurrentSchedule);
                }
                else
                {
                    status = new OperationStatus(true, MessageCodes.Publish_SelectAccounts,
                        false);
                }
            }
            else
            {
                status = new OperationStatus(true, MessageCodes.Publish_AddImages, false);
            }

            return status;
        }

        /// <summary>
        /// Re-announces only the schedule-related properties.
        /// </summary>
        public override void Refresh()
        {
            FirePropertyChanged(nameof(IsScheduleAdded));
            FirePropertyChanged(nameof(CurrentSchedule));
            FirePropertyChanged(nameof(CurrentScheduleText));
        }

        /// <summary>
        /// With KeepFieldValues on, nothing is cleared; otherwise the upload selections, images and
        /// schedule are reset.
        /// </summary>
        public override void Clear()
        {
            if (!SettingsManager.General.KeepFieldValues)
            {
                Accounts.ForEach(a =>
                {
                    a.IsSelectedForUpload = false;

                    a.Refresh(nameof(a.IsSelectedForUpload));
                });

                ImagesHelper.Reset();

                CurrentSchedule = null;

                FirePropertyChanged(
                    nameof(IsScheduleAdded),
                    nameof(CurrentSchedule),
                    nameof(CurrentScheduleText));
            }
        }

        #endregion

        #region Private

        #endregion

        #endregion

        #region Methods

        #region Public

        #endregion

        #region Private

        #region Overrides

        /// <summary>
        /// Upload selection uses IsSelectedForUpload, so it does not disturb share selections; only
        /// accounts that can upload images are listed.
        /// </summary>
        public override Func<AccountModel, bool> SelectFilter => account => account.IsSelectedForUpload;

        public override Func<AccountModel, bool> AccountFilter => account => account.Data.CanUploadImages;

        public override Action<AccountModel> SelectAction => account => account.IsSelectedForUpload = true;

        #endregion

        #endregion

        #endregion
    }
}
