/*
 * Runs each built program with one argument or none and checks what it shows: the 001 and 002
 * programs through the caption and text of a message box, and 003 through its standard output.
 */
using Xunit;

namespace JaldavanSolution.Tests;

public class DebugOrReleaseTests
{
    const string Folder = "001_JaldavanSolutionWindows";

    [Fact]
    public void DebugBuiltExeIsDebug() =>
        Assert.Equal(("情報", "デバッグビルドです。"), Programs.MessageBox(Folder, Programs.Exe("003_JaldavanSolution")));

    [Fact]
    public void OptimizedAssemblyIsRelease() =>
        Assert.Equal(("情報", "リリースビルドです。"), Programs.MessageBox(Folder, Programs.Fixture));

    [Theory]
    [InlineData("README.md", "指定されたファイルの読み込みに失敗しました。.Netアセンブリではないかもしれません。")]
    [InlineData(null, "単独で起動されました、アセンブリ(EXEかDLL)をドラッグアンドドロップしてください。")]
    public void ErrorsAreShown(string? file, string text) =>
        Assert.Equal(("エラー", text), Programs.MessageBox(Folder, file is null ? null : Path.Combine(Programs.Root, file)));
}

public class VersionDateWindowsTests
{
    const string Folder = "002_JaldavanSolutionWindows";

    [Fact]
    public void VersionPairGivesDate() =>
        Assert.Equal(("結果", "2012/01/18 06:14:20"), Programs.MessageBox(Folder, "4400.11230"));

    [Fact]
    public void AssemblyVersionGivesDate() =>
        Assert.Equal(("結果", "2013/09/09 00:03:20"), Programs.MessageBox(Folder, Programs.Fixture));

    [Theory]
    [InlineData("99999999.1", "値が大きすぎます。")]
    [InlineData(null, "値がありません。")]
    public void ErrorsAreShown(string? arg, string error) =>
        Assert.Equal(("エラー", error + "\n" + VersionDateConsoleTests.Usage), Programs.MessageBox(Folder, arg));
}

public class VersionDateConsoleTests
{
    public const string Usage = "引数に4400.11230のようにバージョンの4桁の下2つを指定してください。";

    [Fact]
    public void VersionPairGivesDate() =>
        Assert.Equal("2012/01/18 06:14:20\n", Programs.Console("4400.11230"));

    [Fact]
    public void RelativeAssemblyPathGivesDate() =>
        Assert.Equal("2013/09/09 00:03:20\n", Programs.Console(Path.GetRelativePath(Programs.Root, Programs.Fixture)));

    [Theory]
    [InlineData("3000000000.1", "値が正しくありません。")]
    [InlineData("missing.dll", "指定されたファイルの読み込みに失敗しました。")]
    public void ErrorsArePrinted(string arg, string error) =>
        Assert.Equal(error + "\n" + Usage + "\n", Programs.Console(arg));
}
