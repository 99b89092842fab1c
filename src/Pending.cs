using System;
using System.Windows.Forms;

namespace ZalleDor
{
    public static class CW { [NonSerialized] public static bool RepeatOn = false; public static double RepeatDelay = 2.5; }
    public static class Winkey { public static int WKStatus = 0; }
    public static class SuperCheckPartial { public static bool SCPEnabled, showResultsOnSeperateForm; [NonSerialized] public static bool currentlyShowingForm; }
    public static class DarkMode { public static bool VerifyResetMessage(Label l) { return false; } public static void ResetLightThemeColors() { } public static void ResetDarkThemeColors() { } }
    public static class FormResize
    {
        public static void UserManualResizeBegin(Form f) { }
        public static void UserManualResizeEnd(Form f, bool a, bool b, bool c, bool d) { }
        public static void FormMaximizeButtonEvent(Form f, MouseButtons m, bool a, bool b, bool c) { }
        public static void FormDoubleClickEvent(Form f, bool a) { }
        public static void PositionControlOnControlVerticalOffset(Control c, Control a, int o, bool b) { }
        public static void ScaleDownFontToContrlSize(MenuStrip m) { }
    }
    public class frmSuperCPSettings : Form { }
    public class frmSCP : Form { public frmSCP(TextBox t) { } }
    public static partial class MainWorkerPending { }
    public partial class Form1
    {
        private void AssignColors(bool save) { }
        private void ColorSectionsWorkedOnLoad() { }
    }
}
