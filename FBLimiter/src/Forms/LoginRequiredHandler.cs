/*
 * Delegate type for handlers that take a sender and a password string, returning a bool.
 */
namespace FBLimiter.Forms
{
    public delegate bool LoginRequiredHandler(object sender, string password);
}
