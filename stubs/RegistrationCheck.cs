// Stand-in for the maker's registration check, which cannot be had here. It always refuses:
// no password is valid, so the program stays unregistered and its 30-contact limit stays in force.
namespace ZalleDor
{
    public static class RegistrationCheck
    {
        public static bool IsValid(string call, string password)
        {
            return false;
        }
    }
}
