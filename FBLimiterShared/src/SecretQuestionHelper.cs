/*
 * Maps each SecretQuestion value to the fixed English question text that is shown to the user.
 */
using FBLimiterShared.Controllers;

namespace FBLimiterShared.Helpers
{
    public static class SecretQuestionHelper
    {
        /// <summary>The question as it is put to the user.</summary>
        public static string GetSecretQuestion(SecretQuestion question)
        {
            switch (question)
            {
                case SecretQuestion.MotherMaidenName:
                    return "What is your mother's maiden name?";
                case SecretQuestion.FirstPetName:
                    return "What was the name of your first pet?";
                case SecretQuestion.BirthCity:
                    return "In which city were you born?";
                // Any value not matched above, including a number cast to SecretQuestion outside
                // its members, gets the colour question, so the method never returns null.
                default:
                    return "What is your favourite colour?";
            }
        }
    }
}
