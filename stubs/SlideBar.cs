// Stand-in for the hook of the slide bar device, which cannot be had here; on Windows the real hook
// takes its place. It turns typed lines "slidebar A P S" into events for its callback and shows
// each status it is given.
using System;
using Stubs;

namespace SBarHook
{
    /// <summary>
    /// Stand-in for the slide bar device hook.
    /// </summary>
    public class SlideBar
    {
        /// <summary>
        /// Event data of the slide bar.
        /// </summary>
        public struct SlideBarData
        {
            public byte bAction;
            public byte bPosition;
            public byte bCurrentSpeed;
        }

        /// <summary>
        /// Actions of the slide bar.
        /// </summary>
        public enum SlideBarAction
        {
            OnSlideBar,
            LeaveSlideBar,
            MoveOnSlideBar,
            HoverOnSlideBar,
            ClickOnSlideBar
        }

        /// <summary>
        /// Callback for the events of the slide bar.
        /// </summary>
        /// <param name="sbData">Event data.</param>
        public delegate void SlideBarEventHandler(SlideBarData sbData);

        /// <summary>
        /// Hand each typed "slidebar A P S" line, three numbers from 0 to 255, to callback.
        /// </summary>
        /// <param name="callback">Callback for the events.</param>
        public SlideBar(SlideBarEventHandler callback)
        {
            StandardInput.Listen("slidebar", words =>
            {
                SlideBarData data;
                if (byte.TryParse(words[1], out data.bAction) && byte.TryParse(words[2], out data.bPosition) && byte.TryParse(words[3], out data.bCurrentSpeed))
                {
                    callback(data);
                }
            });
        }

        /// <summary>
        /// Show the status that the slide bar is given.
        /// </summary>
        public void SetSlideBarStatus(byte bType, byte bValue)
        {
            Console.WriteLine("SetSlideBarStatus(" + bType + ", " + bValue + ")");
        }
    }
}
