/*
 * Delegate type for handlers that receive a sender and a boolean enableLock flag.
 */
namespace FBLimiter.Controls
{
    public delegate void NormalLockEventHandler(object sender, bool enableLock);
}
