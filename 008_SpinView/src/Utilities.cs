using System.Net.Mail;
using System.Net.NetworkInformation;

namespace SpinView
{
    /// <summary>
    /// Checks the feedback windows use.
    /// </summary>
    public static class Utilities
    {
        /// <summary>True when a network connection is up; no address is contacted.</summary>
        public static bool InternetConnected()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>True for an empty field (the e-mail address is optional) or a well-formed address.</summary>
        public static bool EmailValid(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return true;
            }
            try
            {
                return new MailAddress(email).Address == email;
            }
            catch (System.FormatException)
            {
                return false;
            }
        }
    }
}
