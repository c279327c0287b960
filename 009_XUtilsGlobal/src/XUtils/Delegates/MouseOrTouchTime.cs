/*
 * Detects a long press. A down call stores the sender and timestamp, and a matching up call after
 * at least Limit invokes delegateHigh. Any up call clears the stored press.
 */
using System;
using System.Windows.Input;

namespace XUtils.Delegates
{
    // Long press detection: a press held longer than Limit calls delegateHigh(sender) on release
    public class MouseOrTouchTime
    {
        public TimeSpan Limit { get; set; } = TimeSpan.FromSeconds(1);
        public DelegatesUniversal.DelegateUniversalObjectToVoid delegateHigh = null;

        object senderDown = null;
        int timeDown = 0;

        public void SenderDownOrUp(object sender, bool down, InputEventArgs e)
        {
            int time = e != null ? e.Timestamp : Environment.TickCount;
            if (down)
            {
                senderDown = sender;
                timeDown = time;
                return;
            }
            // The unchecked subtraction keeps the elapsed milliseconds correct when the tick
            // counter wraps past Int32.MaxValue.
            if (senderDown != null && senderDown == sender && TimeSpan.FromMilliseconds(unchecked(time - timeDown)) >= Limit)
            {
                delegateHigh?.Invoke(sender);
            }
            senderDown = null;
        }
    }
}
