/*
 * Turns raw key and mouse callbacks into public events and recognises three Ctrl+Alt hotkeys. The
 * hook_Main* handlers pass each event on to its subscribers, except while
 * GlobaVariable.IsCaptureImage is true. KeyDown also drives a small state machine in two shared
 * static fields: _KeyCont counts modifier presses and _KeyCalculationResults sums their weights
 * (Ctrl 1, Alt 2) plus the weight of the final letter (A 4, H 8, S 16). After two modifiers, the
 * letter completes the sum, and OnCombinatorialKey fires only for an exact total; any key release
 * clears the state.
 */
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Logic
{
    /// <summary>
    /// hoK帮助类
    /// </summary>
    public static class HooKHelper
    {
        /// <summary>
        /// Ctrl键
        /// </summary>
        private const int _Ctrl = 1;
        /// <summary>
        /// Alt键
        /// </summary>
        private const int _Alt = 2;
        /// <summary>
        /// A键
        /// </summary>
        private const int _A = 4;
        /// <summary>
        /// H键
        /// </summary>
        private const int _H = 8;
        /// <summary>
        /// S键
        /// </summary>
        private const int _S = 16;
        /// <summary>
        /// 按键统计数量
        /// </summary>
        private static int _KeyCont = 0;
        /// <summary>
        /// 按键计算结果
        /// </summary>
        private static int _KeyCalculationResults = 0;
        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        public static event MouseEventHandler OnMouseActivity;
        /// <summary>
        /// 按下keyDown事件
        /// </summary>
        public static event KeyEventHandler OnKeyDown;
        /// <summary>
        /// 按下keyPress事件
        /// </summary>
        public static event KeyPressEventHandler OnKeyPress;
        /// <summary>
        /// 组合按键的事件
        /// </summary>
        public static event CombinatorialKeyEventHelper OnCombinatorialKey;
        /// <summary>
        /// 键盘抬起事件
        /// </summary>
        public static event KeyEventHandler OnKeyUp;
        /// <summary>
        /// 是否开启全局 keDown事件
        /// </summary>
        public static bool IsInitialize = false;
        /// <summary>
        /// Handlers receive which hotkey group was recognised: Screenshot, ShowWinodw or
        /// HideWinodw.
        /// </summary>
        public delegate void CombinatorialKeyEventHelper(KeyGropType keyGropType);

        /// <summary>
        /// 显示窗体
        /// </summary>
        public static void ShowMail()
        {
            // Raises the same show event that Ctrl+Alt+S produces, without going through the key
            // tracking.
            OnCombinatorialKey?.Invoke(KeyGropType.ShowWinodw);
        }

        public static void hook_MainKeyDown(object sender, KeyEventArgs e)
        {
            if (OnKeyDown != null && !GlobaVariable.IsCaptureImage)
            {
                OnKeyDown(sender, e);
            }
            // Combination tracking runs even during screen capture; only the forwarding to
            // subscribers is suppressed.
            KeyCombination(e);
        }

        public static void hook_MainKeyPress(object sender, KeyPressEventArgs e)
        {
            if (OnKeyPress != null && !GlobaVariable.IsCaptureImage)
            {
                OnKeyPress(sender, e);
            }
        }

        public static void hook_MainKeyUp(object sender, KeyEventArgs e)
        {
            // Releasing any key discards a partial combination, so both modifiers and the letter
            // must all be held down before anything is released.
            _KeyCont = 0;
            _KeyCalculationResults = 0;
            if (OnKeyUp != null && !GlobaVariable.IsCaptureImage)
            {
                OnKeyUp(sender, e);
            }
        }

        public static void hook_MainMouseMove(object sender, MouseEventArgs e)
        {
            if (OnMouseActivity != null && !GlobaVariable.IsCaptureImage)
            {
                OnMouseActivity(sender, e);
            }
        }

        /// <summary>
        /// 组合按键逻辑
        /// </summary>
        private static void KeyCombination(KeyEventArgs e)
        {
            // Phase one: collect exactly two modifier presses; any other key here restarts the
            // count.
            if (_KeyCont < 2)
            {
                if (e.KeyCode == Keys.LControlKey || e.KeyCode == Keys.RControlKey || e.KeyCode == Keys.LMenu || e.KeyCode == Keys.RMenu)
                {
                    // The increments of 1 for Ctrl and 2 for Alt match the _Ctrl and _Alt weights,
                    // so Ctrl then Alt gives a count of 2 and a sum of 3.
                    _KeyCont++;
                    if (e.KeyCode == Keys.LControlKey || e.KeyCode == Keys.RControlKey)
                    {
                        _KeyCalculationResults++;
                    }
                    else
                    {
                        _KeyCalculationResults += 2;
                    }
                }
                else
                {
                    _KeyCont = 0;
                    _KeyCalculationResults = 0;
                }
            }
            else
            {
                // Phase two: only a third key of A, S or H continues; any other key, or a count
                // above 2, resets.
                if (_KeyCont == 2)
                {
                    if (e.KeyCode == Keys.A || e.KeyCode == Keys.S || e.KeyCode == Keys.H)
                    {
                        _KeyCont++;
                        switch (e.KeyCode)
                        {
                            case Keys.A:
                                _KeyCalculationResults += _A;
                                // For example, Ctrl+Alt+A gives 3 + 4 = 7; Ctrl+Ctrl+A gives 2 + 4
                                // = 6, and Alt+Alt+A gives 4 + 4 = 8, so neither matches.
                                CombinatorialImplementation(e, _KeyCalculationResults);
                                break;
                            case Keys.S:
                                _KeyCalculationResults += _S;
                                CombinatorialImplementation(e, _KeyCalculationResults);
                                break;
                            case Keys.H:
                                _KeyCalculationResults += _H;
                                CombinatorialImplementation(e, _KeyCalculationResults);
                                break;
                            default:
                                _KeyCont = 0;
                                _KeyCalculationResults = 0;
                                break;
                        }
                    }
                    else
                    {
                        _KeyCont = 0;
                        _KeyCalculationResults = 0;
                    }
                }
                else
                {
                    _KeyCont = 0;
                    _KeyCalculationResults = 0;
                }
            }
        }

        /// <summary>
        /// 组合按键逻辑
        /// </summary>
        private static void CombinatorialImplementation(KeyEventArgs e, int intKeyCalculationResults)
        {
            switch (e.KeyCode)
            {
                case Keys.A:
                    // 7 is Ctrl 1 + Alt 2 + A 4, the screenshot hotkey.
                    if (intKeyCalculationResults == 7)
                    {
                        OnCombinatorialKey?.Invoke(KeyGropType.Screenshot);
                    }
                    else
                    {
                        _KeyCont = 0;
                        _KeyCalculationResults = 0;
                    }
                    break;
                case Keys.S:
                    // 19 is Ctrl 1 + Alt 2 + S 16, the show-window hotkey.
                    if (intKeyCalculationResults == 19)
                    {
                        OnCombinatorialKey?.Invoke(KeyGropType.ShowWinodw);
                    }
                    else
                    {
                        _KeyCont = 0;
                        _KeyCalculationResults = 0;
                    }
                    break;
                case Keys.H:
                    // 11 is Ctrl 1 + Alt 2 + H 8, the hide-window hotkey.
                    if (intKeyCalculationResults == 11)
                    {
                        OnCombinatorialKey?.Invoke(KeyGropType.HideWinodw);
                    }
                    else
                    {
                        _KeyCont = 0;
                        _KeyCalculationResults = 0;
                    }
                    break;
            }

            // The state is cleared whether or not the event fired, so each hotkey fires once and
            // the next one must start again from the modifiers.
            _KeyCont = 0;
            _KeyCalculationResults = 0;
        }
    }
}
