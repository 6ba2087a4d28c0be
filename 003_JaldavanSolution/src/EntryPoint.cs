/*
 * Turns the last two parts of a four-part version number into a date and time. The input is either
 * an argument like 4400.11230 or an assembly file, whose Build and Revision are used when the
 * argument doesn't match the digits-dot-digits pattern. Build counts days and Revision counts
 * two-second units from 2000/01/01 00:00:00.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;

namespace Jaldavan.Solution.アセンブリ作成日時判定.コンソール {
	/// <summary>
	/// アプリケーションのスタート地点となるクラスです。
	/// </summary>
	public sealed class EntryPoint { // sealed = 継承禁止
		private EntryPoint() { // コンストラクタ
		}

		/// <summary>
		/// アプリケーションのスタート地点となるメソッドです。
		/// </summary>
		[STAThread]
		private static void Main(string[] args) {
			try {
				if (args.Length != 1) {
					Console.Out.WriteLine("値がありません。\n引数に4400.11230のようにバージョンの4桁の下2つを指定してください。");
					return;
				}
				
				double days=0;
				double twoSecondUnits=0;
				// Only digits, one dot, digits match; anything else is tried as a file path.
				Regex regex=new Regex("^[0-9]+\\.[0-9]+$");
				Match match=regex.Match(args[0]);
				if(match.Success){
					string[] version=args[0].Split(new char[]{'.'});
					if(version.Length!=2){
						Console.Out.WriteLine("値が.を含んでいません。\n引数に4400.11230のようにバージョンの4桁の下2つを指定してください。");
						return;
					}
					try{
						// Rejects values beyond the int range before the double conversion.
						Convert.ToInt32(version[0]);
						days=Convert.ToDouble(version[0]);
					}catch(Exception){
						Console.Out.WriteLine("値が正しくありません。\n引数に4400.11230のようにバージョンの4桁の下2つを指定してください。");
						return;
					}
					
					try{
						Convert.ToInt32(version[1]);
						twoSecondUnits=Convert.ToDouble(version[1]);
					}catch(Exception){
						Console.Out.WriteLine("値が正しくありません。\n引数に4400.11230のようにバージョンの4桁の下2つを指定してください。");
						return;
					}
				}else{
					//正規表現にマッチしなかった場合はファイル名として受け取る
					try{
						// LoadFile needs an absolute path, so relative paths resolve against the
						// current directory.
						Assembly asm=Assembly.LoadFile(Path.GetFullPath(args[0]));
						AssemblyName name=asm.GetName();
						days=name.Version.Build;
						twoSecondUnits=name.Version.Revision;
					}catch(Exception){
						Console.Out.WriteLine("指定されたファイルの読み込みに失敗しました。\n引数に4400.11230のようにバージョンの4桁の下2つを指定してください。");
						return;
					}
				}
				DateTime date=new DateTime(2000,1,1,0,0,0);
				
				try{
					// Example: 4400 days gives 2012/01/18, and 11230×2 = 22460 seconds adds
					// 06:14:20.
					date=date.AddDays(days);
					date=date.AddSeconds(twoSecondUnits*2);
				}catch(ArgumentOutOfRangeException){
					Console.Out.WriteLine("値が大きすぎます。\n引数に4400.11230のようにバージョンの4桁の下2つを指定してください。");
					return;
				}
				
				Console.Out.WriteLine(date.ToString("yyyy/MM/dd HH:mm:ss"));
			}catch {
				Console.Out.WriteLine("引数に4400.11230のようにバージョンの4桁の下2つを指定してください。");
			}
		}
	}
}
