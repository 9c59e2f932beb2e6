/*
 * Holds one user's registration as five strings. Being serializable, the object can be written and
 * read as a single unit.
 */
using System;

namespace FBLimiterShared.Source
{
    /// <summary>The one registration PasswordManager keeps in its encrypted file.</summary>
    [Serializable]
    public class LoginInfo
    {
        public string UserName;
        public string Password;
        public string Email;
        public string SecretQuestion;
        public string SecretAnswer;

        /// <summary>
        /// Stores each argument as given, in parameter order, without checking for null or empty
        /// values.
        /// </summary>
        public LoginInfo(string userName, string password, string email, string secretQuestion, string secretAnswer)
        {
            UserName = userName;
            Password = password;
            Email = email;
            SecretQuestion = secretQuestion;
            SecretAnswer = secretAnswer;
        }
    }
}
