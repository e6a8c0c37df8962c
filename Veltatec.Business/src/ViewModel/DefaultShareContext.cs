/*
 * Base for share-style contexts. It filters the user's accounts, keeps the selection across
 * refreshes, and tracks the post length against the tightest limit among the selected accounts.
 * Subclasses supply the filters and the select action. Editing the text and changing the images
 * both raise the length-related notifications. The all-accounts list is static and shared, and
 * Reset drops it for every context at once.
 */
using Veltatec.Business.ViewModel.Entities;
using Microsoft.Practices.ObjectBuilder2;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.ApplicationModel.Resources;
using Windows.UI;
using Windows.UI.Xaml.Media;

namespace Veltatec.Business.ViewModel
{
  public abstract class DefaultShareContext : DefaultContext
  {
    public const string UNLIMITED_TEXT= "∞";

    /// <summary>
    /// Shared by every instance. AllAccounts builds it lazily, and only Reset clears it.
    /// </summary>
    protected static IEnumerable<AccountModel> _allAccounts;
    protected IEnumerable<AccountModel> _accounts;
    protected string _text;
    protected int _textLength;
    protected int? _maxTextLength;

    protected DefaultShareContext()
    {
      ImagesHelper.ImagesChanged += OnImagesChanged;
    }

    /// <summary>
    /// Subscribed for the instance's life; a subclass's Reset unsubscribes the instance it drops.
    /// </summary>
    protected void OnImagesChanged( object sender, EventArgs args )
    {
      RefreshLength();
    }

    /// <summary>
    /// Clears the cached account list, then resets each of the three context classes.
    /// </summary>
    public static void Reset()
    {
      _allAccounts= null;

      CheckinContext.Reset();
      ShareContext.Reset();
      UploadContext.Reset();
    }

    public static IEnumerable<AccountModel> AllAccounts
    {
      get {
        // Stores a deferred, name-ordered query rather than a list, so each enumeration reads
        // SettingsManager.User.Accounts again.
        if( _allAccounts == null )
          _allAccounts= SettingsManager.User.Accounts.OrderBy(a => a.Data.Name);

        return _allAccounts;
      }
    }

    public abstract void Clear();

    public abstract Func<AccountModel, bool> SelectFilter { get; }

    public abstract Func<AccountModel, bool> AccountFilter { get; }

    public abstract Action<AccountModel> SelectAction { get; }

    protected virtual void RefreshAccounts()
    {
      // The IDs of the selected accounts are taken from the previous list before it is replaced.
      // SelectAction is then applied to the accounts in the new list that have the same IDs, which
      // carries the selection over a refresh.
      var selectedAccounts= _accounts?.Where(SelectFilter).Select(a => a.Data.Id);
      _accounts= AllAccounts.Where(AccountFilter);

      if( selectedAccounts != null )
        _accounts.Where(a => selectedAccounts.Contains(a.Data.Id)).ForEach(SelectAction);
    }

    public virtual bool HaveAccounts => Accounts.Any();

    #region Accounts
    public IEnumerable<AccountModel> Accounts
    {
      get {
        if( _accounts == null )
          RefreshAccounts();

        return _accounts;
      }
    }
    #endregion

    #region Text
    public string Text
    {
      get {
        return _text;
      }
      set {
        if( _text != value )
        {
          _text= value;
          RefreshLength();
        }
      }
    }

    public int Length
    {
      get {
        // Stores the result for IsTextLengthAccepted. For example, text estimated at 100 plus an
        // image cost of 24 gives 124.
        _textLength= TextHelper.EstimateLength( Text ) + ImageLength;
        return _textLength;
      }
    }

    public int ImageLength
    {
      get {
        if( ImagesHelper.IsImagesAdded )
        {
          // Uses the largest image cost among the selected accounts that declare one. Costs of 23
          // and 24 give 24, and no cost at all gives 0.
          var account= Accounts.Where(SelectFilter).Where(a => a.Data.ImageTextLength != null).OrderByDescending(a => a.Data.ImageTextLength).FirstOrDefault();

          return account == null ? 0 : account.Data.ImageTextLength.Value;
        }

        return 0;
      }
    }

    public int? MaxLength
    {
      get {
        _maxTextLength= null;
        // Takes the smallest MaxTextLength among the selected accounts, so the strictest one wins:
        // 140 and 280 give 140. When no account sets a limit the result stays null, which
        // MaxLengthText shows as ∞.
        var account= Accounts.Where(SelectFilter).Where(a => a.Data.MaxTextLength != null).OrderBy(a => a.Data.MaxTextLength).FirstOrDefault();

        if( account != null )
          _maxTextLength= account.Data.MaxTextLength;

        return _maxTextLength;
      }
    }

    public string LengthText
    {
      get {
        return Length.ToString();
      }
    }

    public string MaxLengthText
    {
      get {
        var maxLength= MaxLength;
        return maxLength == null ? UNLIMITED_TEXT : maxLength.ToString();
      }
    }

    public SolidColorBrush TextColor
    {
      get {
        try
        {
          return new SolidColorBrush( IsTextLengthAccepted ? Colors.DarkGreen : Colors.DarkRed );
        }
        catch( Exception ex )
        {
          LogHelper.Error(ex);
          return null;
        }
      }
    }

    public bool IsTextLengthAccepted
    {
      get {
        // Compares the values stored by the last reads of Length and MaxLength, so it is current
        // only after those getters have run. RefreshLength lists LengthText and MaxLengthText
        // ahead of TextColor. With 124 against 140 the result is true.
        return _maxTextLength == null || _textLength <= _maxTextLength.Value;
      }
    }

    public void RefreshLength()
    {
      FirePropertyChanged(nameof(LengthText), nameof(MaxLengthText), nameof(TextColor));
    }
    #endregion

    public override void Refresh()
    {
      base.Refresh();

      RefreshAccounts();
      FirePropertyChanged(nameof(Accounts));
    }
  }
}
