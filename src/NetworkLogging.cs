namespace ZalleDor
{
    // Network logging settings: on or off, this station as client or server, the server's address.
    public static class NetworkLogging
    {
        public static bool TCPNetworkLogging = false;
        public static bool TCPNetworkClient = false;
        public static string ServerAddress = "127.0.0.1";
        public static int ServerPort = 1101;
    }
}
