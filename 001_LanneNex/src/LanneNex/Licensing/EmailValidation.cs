/*
 * Treats an address as valid exactly when MailAddress can parse it, and turns any exception,
 * including one from null or empty input, into false.
 */
using System;
using System.Net.Mail;

namespace LanneNex.Licensing
{
    internal static class EmailValidation
    {
        public static bool IsValidEmail(string email)
        {
            try
            {
                var addr = new MailAddress(email);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
