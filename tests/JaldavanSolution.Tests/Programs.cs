using System.Diagnostics;
using System.Text;
using Xunit;

// One message box on the screen at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JaldavanSolution.Tests;

/// <summary>Runs the built programs under Mono, as their users start them, and reads what they show.</summary>
static class Programs
{
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));
    public static readonly string Fixture = Path.Combine(Root, "tests/Fixture/bin/Debug/net48/Fixture.dll");

    public static string Exe(string folder) => Path.Combine(Root, folder, "bin/Debug/net48", folder + ".exe");

    /// <summary>The standard output of 003, given one argument or none.</summary>
    public static string Console(string? arg) => Run("mono", Arguments(Exe("003_JaldavanSolution"), arg));

    /// <summary>The caption and text of the message box that the program shows; closes it and checks that the program ends.</summary>
    public static (string Caption, string Text) MessageBox(string folder, string? arg)
    {
        using var program = Start("mono", Arguments(Exe(folder), arg));
        try
        {
            string window = Run("xdotool", "search", "--sync", "--onlyvisible", "--name", ".").Split('\n')[0];
            string[] lines = [];
            for (int tries = 0; lines.Length < 4 && tries < 50; tries++, Thread.Sleep(100))
            {
                Run("xdotool", "windowfocus", window, "key", "ctrl+c");
                lines = Run("xclip", "-o", "-selection", "clipboard").Split('\n');
            }
            Run("xdotool", "key", "Return");
            Assert.True(program.WaitForExit(30000), folder + " did not end after its message box closed");
            return (lines[1], string.Join("\n", lines.Skip(3).TakeWhile(line => !line.StartsWith("---"))));
        }
        finally
        {
            if (!program.HasExited) program.Kill();
        }
    }

    static string[] Arguments(string exe, string? arg) => arg is null ? [exe] : [exe, arg];

    static Process Start(string file, params string[] args)
    {
        var info = new ProcessStartInfo(file, args) { WorkingDirectory = Root, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
        info.Environment["LANG"] = "C.UTF-8";
        return Process.Start(info)!;
    }

    static string Run(string file, params string[] args)
    {
        using var process = Start(file, args);
        var output = process.StandardOutput.ReadToEndAsync();
        if (!process.WaitForExit(30000))
        {
            process.Kill();
            Assert.Fail(file + " did not end");
        }
        return output.Result;
    }
}
