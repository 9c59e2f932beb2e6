/*
 * Delegate type for handlers that take a sender and an activation key string, returning a bool.
 */
namespace FBLimiter.Forms
{
    public delegate bool ActivateClickHandler(object sender, string activationKey);
}
