/*
 * Keeps one static handle to the game process and shares it with the whole application. The first
 * Open asks Tool.Process for a handle to the process named by _Name. It then records the process
 * ID, the file version, the entry-point address and the private memory size, and copies the
 * version string into Reference.Version. Later calls reuse that handle while the process reports
 * that it is still running. Close releases the handle and sets it back to zero, so the next Open
 * acquires it again and refreshes all the recorded values.
 */
using System;

namespace N14
{
    internal static class Process
    {
        private const string _Name = "NOBU14";            //大文字小文字が違うとProcess IDが取れない
        private const uint   _STILL_ACTIVE = 0x00000104;

        /// <summary>
        /// このアプリケーションが参照しているプロセスのハンドル
        /// </summary>
        public static IntPtr Handle { get; private set; }

        public static int ID { get; private set; }
        /// <summary>
        /// This is the only property here with a public setter, and CheckN14Version reads whatever
        /// value it holds at the time of the call.
        /// </summary>
        public static int VersionInt { get; set; }
        private static string Version { get; set; }

        /// <summary>
        /// 実行ファイルのエントリーポイントアドレス
        /// </summary>
        public static int EntryPointAddress { get; private set; }

        /// <summary>
        /// プライベート メモリの使用量
        /// </summary>
        public static int PrivateMemorySize { get; private set; }

        /// <summary>
        /// Returns IntPtr.Zero when no matching process could be opened, so callers must test for
        /// zero before reading memory.
        /// </summary>
        public static IntPtr Open()
        {
            uint exitCode;
            // When the exit code cannot be read, neither branch runs. A nonzero handle is then
            // returned unchanged by the final return, without any recheck.
            if (Tool.Process.GetExitCodeProcess(Process.Handle, out exitCode))
            {
                //終了コードを取得できたときは、このアプリケーションが参照しているプロセスがまだ動いているかどうかを確認する
                if (exitCode == 0x00000103)
                {
                    //まだ動いているときは今のハンドルを返す
                    return Process.Handle;
                }
                else
                {
                    //動いてないときはとりあえず閉じる
                    Close();
                }
            }

            //未取得のとき
            if (Process.Handle == IntPtr.Zero)
            {
                // Only runs when no handle is held, either on first use or after Close has cleared
                // a handle to an exited process.
                Process.Handle = Tool.Process.OpenProcessByName(Tool.Process.OpenMode.ReadWriteQueryInformation, _Name);

                if (Process.Handle == IntPtr.Zero)
                {
                    //取得できなかったら終わる
                    return IntPtr.Zero;
                }

                //プロセスが見つかったらプロセスの情報を取得する
                Process.ID = Tool.Process.GetProcessId(_Name);
                // VersionInt must be set before CheckN14Version runs a few steps below, because
                // that check reads it.
                Process.VersionInt = Tool.Process.GetProcessFileVersionInt(_Name);
                Process.Version = Tool.Process.GetProcessFileVersion(_Name);
                // Reference.Version receives the same text as the private Version, so other code
                // can read the game version without reaching into this class.
                Reference.Version = Process.Version;

                Process.EntryPointAddress = (int)Tool.Process.GetProcessEntryPointAddress(_Name);
                Process.PrivateMemorySize = Tool.Process.GetProcessPrivateMemorySize(_Name);
                // Failing the check only shows a warning. The handle is still kept and returned,
                // so an untested game version can still be read and edited.
                if (!CheckN14Version())
                {
                    System.Windows.MessageBox.Show(
                        "バージョン:"+ Version + " では動作確認していません。" + "\n" +
                        "データの表示や編集が正しく機能しない可能性があります。",
                        "Warning",
                        System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Exclamation);
                }
            }

            return Process.Handle;
        }

        /// <summary>
        /// プロセスを閉じる
        /// </summary>
        /// <returns></returns>
        public static bool Close()
        {
            // Whatever CloseProcess returns, Handle is set to zero in the else branch, so the next
            // Open always acquires a new handle.
            bool result = false;
            if (Handle == IntPtr.Zero)
            {
                result = true;
                //取得していなかったら何もしない
            }
            else
            {
                //取得アクセス権を解除する
                if (Tool.Process.CloseProcess(Process.Handle))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                //プロセスアドレスをクリアする
                Process.Handle = IntPtr.Zero;
            }
            return result;
        }

        /// <summary>
        /// このアプリケーションを使用可能なN14のバージョンかどうかをチェックする
        /// </summary>
        /// <returns></returns>
        private static bool CheckN14Version()
        {
            bool result = false;

            // Accepts exactly the versions 1000 to 1005. Any other value, such as 1006 or an unset
            // 0, gives false and triggers the warning in Open.
            switch (VersionInt)
            {
                case 1000:
                case 1001:
                case 1002:
                case 1003:
                case 1004:
                case 1005:
                    result = true;
                    break;

                default:
                    result = false;
                    break;
            }

            return result;
        }

    }
}
