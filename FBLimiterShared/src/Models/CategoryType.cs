namespace FBLimiterShared.Models
{
    /// <summary>The kinds of sites a category control switches between.</summary>
    public enum CategoryType
    {
        Social,
        Music
    }
}
