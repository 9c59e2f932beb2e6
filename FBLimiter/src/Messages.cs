namespace FBLimiter.Messages
{
    /// <summary>Texts of the screens of the other version (DurationControl, Forms/LoginForm).</summary>
    public static class AboutTexts
    {
        /// <summary>{0} is the number of minutes.</summary>
        public static string DurationSpentText()
        {
            return "Used today: {0} minutes";
        }

        public static string DurationUndefined()
        {
            return "No daily limit is set.";
        }

        public static string EnterPasswordText()
        {
            return "Please enter the password.";
        }

        public static string ProductTitle()
        {
            return "FBLimiter";
        }
    }
}
