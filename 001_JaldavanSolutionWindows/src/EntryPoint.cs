/*
 * Reports whether a .NET assembly passed as the single command-line argument, typically by drag
 * and drop onto the executable, is a debug or release build. It loads the file, reads its
 * DebuggableAttribute, and shows the result or an error in a message box.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace Jaldavan.Solution.アセンブリ作成日時判定.Windows
{
	/// <summary>
	/// 起動クラスなのです。
	/// </summary>
	public sealed class EntryPoint
	{
		//インスタンス化不可（静的クラス）
		private EntryPoint(){}

		//エントリーポイント
		[STAThread]
		private static void Main(string[] args)
		{
			try
			{
				//DLLの読み取り
				if(args.Length != 1)
				{
					// Any argument count other than exactly one ends here, including dropping two
					// files at once.
					MessageBox.Show("単独で起動されました、アセンブリ(EXEかDLL)をドラッグアンドドロップしてください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				try
				{
					//指定した.NetアセンブリのAssemblyクラスを取得
					Assembly asm = Assembly.LoadFile(args[0]);

					//指定したアセンブリがDebuggable属性を持っているかを取得
					Object[] atr_ary = asm.GetCustomAttributes(typeof(DebuggableAttribute), true);

					// An assembly without a DebuggableAttribute is reported as a release build.
					if(atr_ary.Length == 0)
					{
						MessageBox.Show("リリースビルドです。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

					//デバッグビルド判定
					if(((DebuggableAttribute)(atr_ary[0])).IsJITTrackingEnabled)
					{
						// JIT tracking enabled in the attribute is what counts as a debug build.
						MessageBox.Show("デバッグビルドです。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					else
					{
						MessageBox.Show("リリースビルドです。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				}
				catch
				{
					// Any exception from loading the file or reading its attributes, such as a
					// file that is not a .NET assembly, shows this message.
					MessageBox.Show("指定されたファイルの読み込みに失敗しました。.Netアセンブリではないかもしれません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			catch
			{
				// This shows the same text as the wrong-argument-count case.
				MessageBox.Show("単独で起動されました、アセンブリ(EXEかDLL)をドラッグアンドドロップしてください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
