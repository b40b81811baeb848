/*
 * JSON body for a token resend; Message carries the server's reply.
 */
namespace LanneNex.Licensing
{
    public class ResendToken
    {
        public string Email { get; set; }
        public string ProductSku { get; set; }
        public string Message { get; set; }
    }
}
