// Stand-in for the COM notifier server that other programs talk to, which cannot be had here; on
// Windows the real server takes its place. It turns typed lines "notify W L V" into general
// messages and shows each message that the driver sends it.
using System;
using Stubs;

namespace SlidebarNotifierLib
{
    /// <summary>
    /// Handler of the notifier's general messages.
    /// </summary>
    public delegate void NotifyGeneralMessageEventHandler(int wParam, int lParam, int vParam);

    /// <summary>
    /// Stand-in for the notification COM object.
    /// </summary>
    public class NotifierClass
    {
        /// <summary>
        /// Raised for each typed "notify W L V" line.
        /// </summary>
        public event NotifyGeneralMessageEventHandler NotifyGeneralMessageEvent;

        /// <summary>
        /// Start taking typed general messages.
        /// </summary>
        public NotifierClass()
        {
            StandardInput.Listen("notify", words =>
            {
                int wParam, lParam, vParam;
                if (int.TryParse(words[1], out wParam) && int.TryParse(words[2], out lParam) && int.TryParse(words[3], out vParam))
                {
                    NotifyGeneralMessageEvent?.Invoke(wParam, lParam, vParam);
                }
            });
        }

        /// <summary>
        /// Show the message that the driver sends.
        /// </summary>
        public void NotifyMessageMethod(int wParam, int lParam)
        {
            Console.WriteLine("NotifyMessageMethod(" + wParam + ", " + lParam + ")");
        }
    }
}
