/*
 * Delegate type for handlers that pair a SecretQuestion with an answer string and return a bool.
 */
using FBLimiterShared.Controllers;

namespace FBLimiter.Forms
{
    public delegate bool CheckSecretAnswerHandler(
        object sender,
        SecretQuestion secretQuestion,
        string secretAnswer
    );
}
