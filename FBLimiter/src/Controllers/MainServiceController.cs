/*
 * Exposes the admin, user and lock operations of the shared permission store through one lazily
 * created instance, forwarding each call to PermissionController.Instance. Nearly every member
 * first calls PermissionController.Instance.Load() so it acts on freshly read state rather than on
 * what an earlier call left in memory. Members that change state then call Save() so the change is
 * written back straight away. Reads such as AdminPassword or GetDefaultUser just reload and return
 * the value. Callers therefore need no Load/Save order of their own, except around AddNewUser and
 * Logout, which do not save here.
 */
using System.Collections.Generic;
using FBLimiterShared.Controllers;
using FBLimiterShared.Models.Permission;
using FBLimiterShared.Helpers;
using FBLimiterShared.Models;

namespace FBLimiter.Controllers
{
    public class MainServiceController : IMainService
    {
        #region Public Properties

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// </summary>
        public static MainServiceController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MainServiceController();
                }

                return _instance;
            }
        }

        public string AdminPassword
        {
            // Reloads, then hands out the stored admin password only once an admin exists,
            // otherwise an empty string.
            get
            {
                PermissionController.Instance.Load();
                if (AdminRegistered())
                {
                    return PermissionController.Instance.AdminPassword;
                }
                return string.Empty;
            }
        }

        public SecretQuestion AdminSecretQuestion
        {
            // Like AdminPassword, falls back to SecretQuestion.FavouriteColor when no admin is
            // registered, so callers always get a question value.
            get
            {
                PermissionController.Instance.Load();
                if (AdminRegistered())
                {
                    return PermissionController.Instance.SecretQuestion;
                }
                return SecretQuestion.FavouriteColor;
            }
        }

        #endregion

        #region Public Methods

        public void Load()
        {
            PermissionController.Instance.Load();
        }


        public void Save()
        {
            PermissionController.Instance.Save();
        }

        /// <summary>
        /// Reloads, clears every lock through the permission controller, then persists the result.
        /// </summary>
        public void RemoveAllLocks()
        {
            PermissionController.Instance.Load();
            PermissionController.Instance.RemoveAllLocks();
            PermissionController.Instance.Save();
        }

        /// <summary>
        /// Clears the time locks only for the default user, and only in the Blocked and
        /// BlockedSafeSearch categories.
        /// </summary>
        public void RemoveAllTimeLocks()
        {
            PermissionController.Instance.Load();

            // The dictionary indexer throws KeyNotFoundException if DefaultUser is not a key of
            // UserPermissions.
            UserPermission userPermission = PermissionController.Instance.UserPermissions[PermissionController.Instance.DefaultUser];

            CategoryPermission categoryPermission = userPermission.FindCategoryPermission(CategoryType.Blocked);
            categoryPermission.TimeLockPermissions.RemoveLock();

            categoryPermission = userPermission.FindCategoryPermission(CategoryType.BlockedSafeSearch);
            categoryPermission.TimeLockPermissions.RemoveLock();

            PermissionController.Instance.Save();
        }

        /// <summary>
        /// Same path as RemoveAllTimeLocks, but clears the duration locks of the two blocked
        /// categories.
        /// </summary>
        public void RemoveAllDurationLocks()
        {
            PermissionController.Instance.Load();

            UserPermission userPermission = PermissionController.Instance.UserPermissions[PermissionController.Instance.DefaultUser];

            CategoryPermission categoryPermission = userPermission.FindCategoryPermission(CategoryType.Blocked);
            categoryPermission.DurationPermissions.RemoveLock();

            categoryPermission = userPermission.FindCategoryPermission(CategoryType.BlockedSafeSearch);
            categoryPermission.DurationPermissions.RemoveLock();

            PermissionController.Instance.Save();
        }

        /// <summary>
        /// Total locks are read from the controller-wide TotalLockPermissions, not from any user
        /// entry, so this affects every user.
        /// </summary>
        public void RemoveAllTotalLocks()
        {
            PermissionController.Instance.Load();

            PermissionTotalLock totalLockPermission = PermissionController.Instance.TotalLockPermissions.FindTotalLock(CategoryType.Blocked);
            totalLockPermission.RemoveLock();

            totalLockPermission = PermissionController.Instance.TotalLockPermissions.FindTotalLock(CategoryType.BlockedSafeSearch);
            totalLockPermission.RemoveLock();

            PermissionController.Instance.Save();
        }

        /// <summary>
        /// If an admin exists, the new password is encoded before storing, and the question and
        /// answer are overwritten. Otherwise the three values go to Register, which does the
        /// first-time setup.
        /// </summary>
        public void ChangeAdminSettings(string newPassword, SecretQuestion secretQuestion, string secretAnswer)
        {
            PermissionController.Instance.Load();
            if (PermissionController.Instance.AdminRegistered())
            {
                string newPasswordEncoded = PasswordsHelper.EncodePassword(newPassword);
                PermissionController.Instance.AdminPassword = newPasswordEncoded;
                PermissionController.Instance.SecretQuestion = secretQuestion;
                PermissionController.Instance.SecretAnswer = secretAnswer;
                PermissionController.Instance.Save();
            }
            else
            {
                PermissionController.Instance.Register(newPassword, secretQuestion, secretAnswer);
            }
        }

        /// <summary>
        /// Returns false when no admin exists or when oldPassword differs from the stored value.
        /// The comparison and the assignment use the strings exactly as passed; no PasswordsHelper
        /// call happens here.
        /// </summary>
        public bool ChangeAdminPassword(string oldPassword, string newPassword)
        {
            PermissionController.Instance.Load();
            if (PermissionController.Instance.AdminRegistered())
            {
                if (PermissionController.Instance.AdminPassword == oldPassword)
                {
                    PermissionController.Instance.AdminPassword = newPassword;
                    PermissionController.Instance.Save();
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        public SecretQuestion GetSecretQuestion()
        {
            PermissionController.Instance.Load();
            return PermissionController.Instance.SecretQuestion;
        }

        /// <summary>
        /// Whether the answer matches and what the password becomes are decided by
        /// PermissionController.ResetAdminPassword.
        /// </summary>
        public bool ResetAdminPassword(string secretAnswer)
        {
            PermissionController.Instance.Load();
            return PermissionController.Instance.ResetAdminPassword(secretAnswer);
        }

        /// <summary>
        /// Refuses with false if an admin already exists, so this cannot replace an existing admin;
        /// ChangeAdminSettings does that.
        /// </summary>
        public bool RegisterAdmin(string password, SecretQuestion secretQuestion, string secretAnswer)
        {
            PermissionController.Instance.Load();
            if (!PermissionController.Instance.AdminRegistered())
            {
                return PermissionController.Instance.Register(password, secretQuestion, secretAnswer);
            }
            return false;
        }

        public bool AdminRegistered()
        {
            PermissionController.Instance.Load();
            return PermissionController.Instance.AdminRegistered();
        }

        public bool Login(string username, string password)
        {
            PermissionController.Instance.Load();
            return PermissionController.Instance.Login(username, password);
        }

        public bool LoginAdministrator(string hardwareId, string password)
        {
            PermissionController.Instance.Load();
            return PermissionController.Instance.AdminLogin(hardwareId, password);
        }

        public void Logout()
        {
            PermissionController.Instance.Load();
            PermissionController.Instance.Logout();
        }

        /// <summary>
        /// Replaces the whole user dictionary in one step, so any user left out of userPermissions
        /// is dropped on Save.
        /// </summary>
        public void SetPermissions(Dictionary<string, UserPermission> userPermissions)
        {
            PermissionController.Instance.Load();
            PermissionController.Instance.UserPermissions = userPermissions;
            PermissionController.Instance.Save();
        }

        /// <summary>
        /// Only replaces an entry whose Username is already a key; an unknown user is ignored
        /// without error and nothing is saved. Pass encodePassword false when Password already
        /// holds an encoded value, or it would be encoded twice.
        /// </summary>
        public void UpdatePermissions(UserPermission userPermission, bool encodePassword)
        {
            PermissionController.Instance.Load();
            if (PermissionController.Instance.UserPermissions.ContainsKey(userPermission.Username))
            {
                if (encodePassword)
                {
                    userPermission.Password = PasswordsHelper.EncodePassword(userPermission.Password);
                }
                PermissionController.Instance.UserPermissions[userPermission.Username] = userPermission;
                PermissionController.Instance.Save();
            }
        }

        public Dictionary<string, UserPermission> GetUserPermissions()
        {
            PermissionController.Instance.Load();
            return PermissionController.Instance.UserPermissions;
        }

        /// <summary>
        /// Stores the name without checking it against UserPermissions, while the RemoveAll*Locks
        /// methods later index the dictionary with it.
        /// </summary>
        public void SetDefaultUser(string username)
        {
            PermissionController.Instance.Load();
            PermissionController.Instance.DefaultUser = username;
            PermissionController.Instance.Save();
        }

        public string GetDefaultUser()
        {
            PermissionController.Instance.Load();
            return PermissionController.Instance.DefaultUser;
        }

        public void AddNewUser(string username, string password, string description, bool requiresPassword)
        {
            PermissionController.Instance.Load();
            PermissionController.Instance.AddNewUser(username, password, description, requiresPassword);
        }

        /// <summary>
        /// Returns false for an unknown name. If the user being removed is the one logged in,
        /// Logout runs first so CurrentUser does not stay set to a removed entry.
        /// </summary>
        public bool RemoveUser(string username)
        {
            PermissionController.Instance.Load();
            if (PermissionController.Instance.UserPermissions.ContainsKey(username))
            {
                if (username == (GetCurrentUser() != null ? GetCurrentUser().Username : string.Empty))
                {
                    PermissionController.Instance.Logout();
                }
                PermissionController.Instance.UserPermissions.Remove(username);
                PermissionController.Instance.Save();
                return true;
            }
            return false;
        }

        public void SetDefaults()
        {
            PermissionController.Instance.Load();
            PermissionController.Instance.SetDefaults();
            PermissionController.Instance.Save();
        }

        public UserPermission GetCurrentUser()
        {
            PermissionController.Instance.Load();
            return PermissionController.Instance.CurrentUser;
        }

        /// <summary>
        /// Reloads on every get and returns the controller-wide total lock settings used by
        /// RemoveAllTotalLocks.
        /// </summary>
        public TotalLockPermissions TotalLockPermission
        {
            get
            {
                PermissionController.Instance.Load();
                return PermissionController.Instance.TotalLockPermissions;
            }
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// Backing field for Instance; stays null until the first access.
        /// </summary>
        private static MainServiceController _instance;

        #endregion

        #region Public Constructors

        public MainServiceController()
        { }
        #endregion
    }
}
