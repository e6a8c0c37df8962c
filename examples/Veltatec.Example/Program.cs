// Does the phone pages' part through the real classes: signs in (or signs up), posts a text to the
// notebook and to every linked account, refreshes the history and prints its stories. Each step's
// message comes out through the MessageDialog stand-in.
using System;
using System.Linq;
using System.Threading.Tasks;
using Veltatec.Business;
using Veltatec.Business.ViewModel;
using Veltatec.Common.Model.Enums;

public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        if (args.Length != 3)
        {
            Console.WriteLine("usage: Veltatec.Example EMAIL PASSWORD TEXT");
            return 2;
        }
        var start = new StartContext(false) { Email = args[0], Password = args[1] };
        var status = start.Validate();
        if (!status.HasErrors)
            status = UserManager.SignIn(start.Email, start.Password);
        if (status.Code == MessageCodes.Users_InvalidEmailOrPassword)
        {
            start = new StartContext(true) { Name = args[0].Split('@')[0], Email = args[0], Password = args[1], PasswordConfirm = args[1] };
            status = start.Validate();
            if (!status.HasErrors)
                status = UserManager.Signup(start.Name, start.Email, start.Password);
        }
        await status.ShowMessageAsync(true);
        if (status.HasErrors)
            return 1;

        var share = ShareContext.Current;
        share.Text = args[2];
        share.IsNotebookSelected = share.IsNotebookAvailable;
        foreach (var account in share.Accounts)
            share.SelectAction(account);
        status = share.Publish();
        await status.ShowMessageAsync(true);

        var history = new HistoryContext();
        await history.RefreshAccounts().ShowMessageAsync(false);
        Console.WriteLine($"History: {history.Stories.Count()} stories");
        foreach (var story in history.Stories)
            Console.WriteLine($"{story.Date}  {story.Data.Text}  [{string.Join(", ", story.Results.Select(r => $"{r.Account.Name}: {r.Message}"))}]");
        return status.HasErrors ? 1 : 0;
    }
}
