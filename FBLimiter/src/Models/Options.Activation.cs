/*
 * Holds the activation flags for the pro version, the trial period and whether the trial start was
 * asked. All three are false when constructed and serializable with the rest of Options.
 */
#pragma warning disable
using System;

namespace FBLimiter.Models
{
    [Serializable]
    public partial class Options
    {
        public bool ProVersionActivated { get; set; }

        public bool TrialPeriodActivated { get; set; }

        public bool TrialPeriodStartAsked { get; set; }

        public Options()
        {
            this.TrialPeriodStartAsked = false;
            this.TrialPeriodActivated = false;
            this.ProVersionActivated = false;
        }
    }
}
