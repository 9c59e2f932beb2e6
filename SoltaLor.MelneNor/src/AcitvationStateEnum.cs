/*
 * Lists activation states with fixed integer values, from trial and extension through activation,
 * blacklisting, errors and expiry.
 */
namespace SoltaLor.MelneNor

{
public enum AcitvationStateEnum:int

    {

        Trial = 0,

        TrialExtended = 1,

        Activated = 2,

        BlackListed = 3,

        ActivationError = 4,

        ActivationExpired = 5,

        TrialExpired = 6,

        ExtendedExpired = 7

    }
}
