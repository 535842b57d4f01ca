/*
 * Static fields for the current user, rights, branches and default unit, shared by the whole
 * process.
 */
namespace FA.Global
{
    public class Session
    {
        public static string DfUnit = "";
        public static int CurrUserId;
        public static string UserName = "";
        public static bool Is_Admin;
        public static string Rights = "";
        public static string Branches = "";
    }
}
