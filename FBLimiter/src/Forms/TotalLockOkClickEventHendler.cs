/*
 * Delegate type for handlers that receive a sender and an integer blockingTime and return nothing.
 */
namespace FBLimiter.Forms
{
    public delegate void TotalLockOkClickEventHendler(object sender, int blockingTime);
}
