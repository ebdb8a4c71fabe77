/*
 * Converts invitation codes between a hyphen-separated form for storage or transport and a
 * space-separated form for display.
 */
namespace Nortenia.CyvoBex.Data
{
    public static class InvitationCodeFormat
    {
        public static string ForDisplay( string invitationCode )
        {
            return invitationCode.Replace("-", " ");
        }

        public static string ForStorageOrTransport(string invitationCode)
        {
            return invitationCode.Replace(" ", "-");
        }
    }
}
