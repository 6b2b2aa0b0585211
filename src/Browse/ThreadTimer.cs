/*
 * Runs a once-a-second background callback which, whenever the game process can be opened, builds
 * a TimerMethod and runs ProcA. Creating an instance starts the timer at once.
 */
namespace N14.Browse
{
    using System;
    using System.Threading;
    using Tool;

    /// <summary>
    /// スレッド用タイマークラス
    /// </summary>
    public class ThreadTimer
    {
        private const int _period = 1000; // チェックする間隔[ミリ秒]を指定。0はダメ。Timeout.Infiniteは一回だけの実行。

        /// <summary>
        /// タイマーインスタンス
        /// </summary>
        private Timer _timer { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThreadTimer()
        {
            this.Run();
        }

        /// <summary>
        /// 実行
        /// </summary>
        public void Run()
        {
            // Run does nothing when a timer already exists.
            if (_timer == null)
            {
                TimerCallback timerCallback = new TimerCallback(MyTimerMethod);
                // A due time of 0 fires the first callback immediately; callbacks run on
                // thread-pool threads, not the UI thread.
                _timer = new Timer(timerCallback, null, 0, _period);
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Dispose();
            }
        }

        /// <summary>
        /// 指定間隔で実行するメソッド
        /// </summary>
        /// <param name="o"></param>
        public void MyTimerMethod(object o)
        {
            // Skips this tick when no process handle is obtained and tries again next period.
            if (N14.Process.Open() == System.IntPtr.Zero)
            {
                return;
            }

            TimerMethod tm = new TimerMethod();
            tm.ProcA();
        }
    }
}
