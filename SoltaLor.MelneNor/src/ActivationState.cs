namespace SoltaLor.MelneNor
{
    /// <summary>
    /// The licence server's answer: the state and, where it has them, the trial and activation
    /// expiry dates as "yyyy-MM-dd".
    /// </summary>
    public class ActivationState
    {
        public AcitvationStateEnum status = AcitvationStateEnum.ActivationError;
        public string trialExpirationDate;
        public string activationExpirationDate;
    }
}
