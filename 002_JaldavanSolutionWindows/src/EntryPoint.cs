/*
 * Turns the build and revision parts of an assembly version into a date and time by counting build
 * as days and revision as two-second units from midnight on 1 January 2000. The single argument is
 * either a "digits.digits" pair, which is parsed directly, or a file path whose assembly version
 * supplies both numbers. The result or an error is shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Jaldavan.Solution.アセンブリ作成日時判定.Windows
{
    public sealed class EntryPoint
    {
        private EntryPoint()
        {
        }

        //[ファイル名]を「4400.11230」のように
        //バージョンの4桁の下2つを入力してください
        //
        //指定するとアセンブリ作成時の年月日と時分秒のカスタム書式での結果が返ります
        //
        //アセンブリのファイル名を指定した場合はアセンブリを読み込んでバージョンから調べます

        [STAThread]
        static void Main(string[] args) {
            try {
                // Zero arguments or more than one both end here with an error message.
                if(args.Length != 1) {
                    MessageBox.Show("値がありません。\n引数に4400.11230のようにバージョンの4桁の下2つを指定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                double days = 0, twoSecondUnits = 0;
                Regex r = new Regex("^[0-9]+\\.[0-9]+$");
                // Input matching digits, dot, digits is read as a version pair; anything else,
                // such as a path, is loaded as an assembly file.
                if(r.Match(args[0]).Success) {
                    string[] valueSplits = args[0].Split('.');
                    if(valueSplits.Length != 2) {
                        MessageBox.Show("値が.を含んでいません。\n引数に4400.11230のようにバージョンの4桁の下2つを指定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try {
                        // The Int32 conversion only checks range: digit strings too large for
                        // Int32 throw and are rejected, though the double is what gets kept.
                        Convert.ToInt32(valueSplits[0]);
                        days = Convert.ToDouble(valueSplits[0]);
                    } catch(Exception) {
                        MessageBox.Show("値が正しくありません。\n引数に4400.11230のようにバージョンの4桁の下2つを指定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try {
                        Convert.ToInt32(valueSplits[1]);
                        twoSecondUnits = Convert.ToDouble(valueSplits[1]);
                    } catch {
                        MessageBox.Show("値が正しくありません。\n引数に4400.11230のようにバージョンの4桁の下2つを指定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                } else {
                    try {
                        System.Reflection.Assembly asm = System.Reflection.Assembly.LoadFile(args[0]);
                        System.Reflection.AssemblyName name = asm.GetName();
                        // Build supplies the days and Revision supplies the two-second units.
                        days = name.Version.Build;
                        twoSecondUnits = name.Version.Revision;
                    } catch {
                        MessageBox.Show("指定されたファイルの読み込みに失敗しました。\n引数に4400.11230のようにバージョンの4桁の下2つを指定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                DateTime ResultDate = new DateTime(2000, 1, 1, 0, 0,0);
                try {
                    // Example: 4400.11230 adds 4400 days to reach 2012-01-18, then 22460 seconds,
                    // giving 2012/01/18 06:14:20.
                    ResultDate = ResultDate.AddDays(days);
                    ResultDate = ResultDate.AddSeconds(twoSecondUnits * 2);
                } catch(ArgumentOutOfRangeException) {
                    MessageBox.Show("値が大きすぎます。\n引数に4400.11230のようにバージョンの4桁の下2つを指定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // In custom format strings, "/" and ":" take the current culture's date and time
                // separators.
                MessageBox.Show(ResultDate.ToString("yyyy/MM/dd HH:mm:ss"), "結果", MessageBoxButtons.OK, MessageBoxIcon.None);
            } catch {
                MessageBox.Show("引数に4400.11230のようにバージョンの4桁の下2つを指定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
    }
}
