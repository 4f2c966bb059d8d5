using SBarHook;
using SlidebarNotifierLib;
using System;
using System.Windows.Forms;

namespace SlidebarDriverSimulation
{
    /// <summary>
    /// Driver to drive the simple form application.
    /// </summary>
    public partial class SlidebarMain : Form
    {
        #region Slidebar hook.
            /// <summary>
            /// Slidebar hardware hook.
            /// </summary>
            private SlideBar slideBar;
        #endregion

        #region COM object for receiving notification.
            /// <summary>
            /// Notification COM object. 
            /// </summary>
            private NotifierClass notifierClass;
        #endregion

        #region Constructor.
            /// <summary>
            /// Create the hidden window and join it to the slidebar hook and the notification COM object.
            /// </summary>
            public SlidebarMain()
            {
                InitializeComponent();
                slideBar = new SlideBar(ParseWMIEventData);
                notifierClass = new NotifierClass();
                notifierClass.NotifyGeneralMessageEvent += notifierClass_NotifyGeneralMessageEvent;
            }
        #endregion

        #region Events and callbacks of the form.
            /// <summary>
            /// Notification COM object event.
            /// </summary>
            /// <param name="wParam">An array of notification ID.</param>
            /// <param name="lParam">Value of present feature.</param>
            /// <param name="vParam">Not used, reserved for future use.</param>
            private void notifierClass_NotifyGeneralMessageEvent(int wParam, int lParam, int vParam)
            {
                // Only category 0 is acted on; any other category is ignored without error, so a
                // new category needs its own case here.
                switch (wParam)
                {
                    case 0: //NOTIFY_CATEGORY_SPECIAL_FUNCTION
                        switch (lParam)
                        {
                            case 0://ENABLE_SLIDEBAR_FEATURE
                                // The first argument is always 1 in this handler; only the second
                                // byte changes, 1 to turn the slider on and 0 to turn it off.
                                slideBar.SetSlideBarStatus(1, 1);
                                break;

                            case 1://DISABLE_SLIDEBAR_FEATURE
                                slideBar.SetSlideBarStatus(1, 0);
                                break;

                            // Reset is a disable followed by an enable, in that order; swapping
                            // the calls would leave the slider off.
                            case 2://RESET_SLIDEBAR_FEATURE
                                slideBar.SetSlideBarStatus(1, 0);
                                slideBar.SetSlideBarStatus(1, 1);
                                break;

                            // Unknown feature values are ignored, so the slider state stays as it
                            // was.
                            default:
                                break;
                        }
                        break;

                    default:
                        break;
                }
            }

            /// <summary>
            /// Set the form invisible so that it won't be displayed.
            /// </summary>
            /// <param name="sender">N/A</param>
            /// <param name="e">N/A</param>
            private void SlidebarMain_Shown(object sender, EventArgs e)
            {
                // Setting Visible here, after the form is first shown, keeps the window hidden
                // while it still exists to receive messages.
                this.Visible = false;
            }
        #endregion

        #region Public methods.
            /// <summary>
            /// Parse slidebar event data from driver.
            /// </summary>
            /// <param name="sbData">Event data structure defined by driver.</param>
            public void ParseWMIEventData(SlideBar.SlideBarData sbData)
            {
                // The raw action byte is cast to the enum; a value with no matching member falls
                // to default and is still reported below.
                switch((SlideBar.SlideBarAction)sbData.bAction)
                {
                    case SlideBar.SlideBarAction.OnSlideBar:
                        Console.WriteLine("On event");
                        break;
                    case SlideBar.SlideBarAction.LeaveSlideBar:
                        Console.WriteLine("Leave event");
                        break;
                    case SlideBar.SlideBarAction.MoveOnSlideBar:
                        Console.WriteLine("Move event");
                        break;
                    case SlideBar.SlideBarAction.HoverOnSlideBar:
                        Console.WriteLine("Hover event");
                        break;
                    case SlideBar.SlideBarAction.ClickOnSlideBar:
                        Console.WriteLine("Click event");
                        break;
                    default:
                        break;
                }

                // The padding widths assume small values, e.g. action 2, position 7, speed 5 print
                // as "2   007   05"; larger values print in full rather than being cut.
                Console.WriteLine("Slide Bar (Event):   " + sbData.bAction.ToString("D1") + "   " + sbData.bPosition.ToString("D3") + "   " + sbData.bCurrentSpeed.ToString("D2"));

                // Every event is forwarded, including unrecognised actions, as the action code and
                // the position only; the speed is not sent.
                notifierClass.NotifyMessageMethod(sbData.bAction, sbData.bPosition);
            }

        #endregion
    }
}
