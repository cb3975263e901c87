/*
 * Publishes the activation tips window's localized text and closes the window after a delay. Load
 * sends the text and starts a 3-second timer. The timer's first tick stops it and raises
 * CloseWindowsEventHelper, so subscribers close the window about 3 seconds after Load.
 */
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Language.Login.Controls;

using System.Timers;

namespace Valnetor.PCsKeeper.Login.Logic
{
    public class SoftActivationTipsLogic
    {
        /// <summary>
        /// Elapsed fires on a thread-pool thread, so CloseWindowsEventHelper subscribers run off
        /// the UI thread.
        /// </summary>
        private static readonly Timer _CloseTimer = new Timer();

        public delegate void LoadLanguage(SoftActivationTips languageSoftActivationTips);

        public delegate void CloseWindows();

        public static event LoadLanguage LoadLanguageEvent;

        public static event CloseWindows CloseWindowsEventHelper;

        public static void Load()
        {
            LoadLanguageEvent?.Invoke(LanguageLogic.GetLanguage<SoftActivationTips>());
            StartTimer();
        }

        /// <summary>
        /// 倒计时信息拉关闭窗口
        /// </summary>
        private static void StartTimer()
        {
            _CloseTimer.Elapsed += new ElapsedEventHandler(TimersElapsedEventHandler);
            _CloseTimer.Interval = 3000;
            _CloseTimer.AutoReset = true;
            _CloseTimer.Enabled = true;
        }

        /// <summary>
        /// 停止定时器
        /// </summary>
        private static void StopTimer()
        {
            _CloseTimer.Elapsed -= new ElapsedEventHandler(TimersElapsedEventHandler);
            _CloseTimer.Interval = 3000;
            _CloseTimer.AutoReset = false;
            _CloseTimer.Enabled = false;
        }

        private static void TimersElapsedEventHandler(object source, ElapsedEventArgs e)
        {
            // Stopping first means the auto-resetting timer fires only this once per Load.
            StopTimer();
            CloseWindowsEventHelper?.Invoke();
        }
    }
}
