using System;

namespace ZalleDor
{
    // The CQ repeat on the keyer.
    public static class CW
    {
        [NonSerialized] public static bool RepeatOn = false;
        public static double RepeatDelay = 2.5;
        // Empty: "CQ TEST" and the registered call.
        public static string CQMessage = "";

        public static void SendCQ()
        {
            Winkey.Send(CQMessage.Length > 0 ? CQMessage : Variables.userPasswordStatus == "12.5" ? "CQ TEST " + Variables.userCall : "CQ TEST");
            RepeatOn = true;
        }
    }
}
