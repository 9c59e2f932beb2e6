namespace FBLimiterShared.Controllers
{
    /// <summary>The secret questions a password can be recovered with.</summary>
    public enum SecretQuestion
    {
        FavouriteColor,
        MotherMaidenName,
        FirstPetName,
        BirthCity
    }
}
