// Stand-in for the native dialog plug-in: the dialog is a prompt on standard output, answered by
// one line of standard input.
using System;

public class DialogManager
{
    public static DialogManager Instance { get; } = new DialogManager();

    string decide = "Yes";
    string cancel = "No";

    public void SetLabel(string decide, string cancel, string close)
    {
        this.decide = decide;
        this.cancel = cancel;
    }

    /// <summary>Calls back true when the answer is the decide label, else false.</summary>
    public void ShowSelectDialog(string message, Action<bool> callback)
    {
        Console.WriteLine($"[dialog] {message} ({decide} / {cancel})");
        callback(Console.ReadLine()?.Trim() == decide);
    }
}
