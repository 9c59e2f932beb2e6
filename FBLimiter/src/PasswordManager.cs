/*
 * Keeps a single account record (user name, password, email, secret question and lowercased
 * answer) as a binary-serialized LoginInfo. The record is encrypted with Rijndael into one file
 * under the common application data folder, and credentials are checked against it. Apart from
 * Register, each public account operation rereads and decrypts the file through ReadLoginInfo, so
 * account data is not cached between calls. Writing goes serialize, encrypt, overwrite; reading
 * goes decrypt, rewind, deserialize through a binder that admits only LoginInfo. A missing file,
 * or one that fails to decrypt or deserialize, reads as null, which callers treat as no registered
 * account.
 */
using System;
using System.Linq;

using FBLimiterShared.Source;
using FBLimiterShared.Helpers;
using System.IO;
using System.Runtime.CompilerServices;

namespace FBLimiter
{
    public class PasswordManager
    {
        private const string PasswordsFileName = "System.opt";

        private static PasswordManager instance;
        /// <summary>
        /// Key and vector must match the ones a file was written with, or decryption throws and
        /// ReadLoginInfo reports no account.
        /// </summary>
        private byte[] key;
        private byte[] vector;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PasswordManager()
        {
            // 32 bytes gives a 256-bit Rijndael key; the 16-byte vector below matches the default
            // 128-bit block size that CreateEncryptor requires of the IV.
            key = new byte[]
            {
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            };

            vector = new byte[]
            {
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CreatePasswordFolders()
        {
            // Builds CommonApplicationData, then a fixed folder, then the calling assembly's name,
            // then "Version <major>", creating each missing level; only the major number is used,
            // so versions 2.0 and 2.5 share one file while 3.0 starts without one.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SoltaLor");

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            folder = Path.Combine(folder, System.Reflection.Assembly.GetCallingAssembly().GetName().Name);

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            folder = Path.Combine(folder, string.Format("Version {0}", System.Reflection.Assembly.GetCallingAssembly().GetName().Version.Major.ToString()));
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }


        /// <summary>
        /// Each read re-runs CreatePasswordFolders, so even checking whether the file exists
        /// creates the folder chain.
        /// </summary>
        private string PasswordFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string folder = CreatePasswordFolders();

                folder = Path.Combine(folder, PasswordManager.PasswordsFileName);

                return folder;
            }

        }

        /// <summary>
        /// Deletes the file only when the stored user name matches exactly (case-sensitive) and the
        /// lowercased answer equals the stored answer, which Register saved lowercased; a typed
        /// "Blue" matches a stored "blue". A null answer throws once the user name has matched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteRegistration(string userName, string answer)
        {
            LoginInfo info = ReadLoginInfo();

            if (info != null && info.UserName == userName)
            {
                if (info.SecretAnswer == answer.ToLower())
                {
                    if (File.Exists(this.PasswordFile))
                        File.Delete(this.PasswordFile);
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// The constructor is private, so this getter is the only way to obtain the instance; it is
        /// created on first read and reused afterwards.
        /// </summary>
        public static PasswordManager Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (instance == null)
                {
                    instance = new PasswordManager();
                }

                return instance;
            }
        }

        /// <summary>
        /// Returns null when the file is absent, when decryption throws, or when deserialization
        /// throws; both exceptions are logged first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LoginInfo ReadLoginInfo()
        {

            if (File.Exists(this.PasswordFile) )
            {
                FileStream stream = null;

                // The open is outside any try, so an error opening an existing file reaches the
                // caller instead of yielding null.
                stream = new FileStream(PasswordFile, FileMode.Open, FileAccess.Read);

                System.IO.MemoryStream encrypedStream;
                try
                {
                    encrypedStream = DecryptMemoryStream(stream);
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                    return null;
                }
                finally
                {
                    // The file can be closed before deserializing because the decrypted bytes are
                    // already held in memory.
                    stream.Close();
                }

                // DecryptMemoryStream leaves the position at the end; without rewinding,
                // Deserialize would find no data and throw.
                encrypedStream.Position = 0;

                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Any type in the stream other than LoginInfo makes the binder throw, and the
                // catch below turns that into a null result.
                formatter.Binder = new LoginInfoBinder();

                try
                {
                    LoginInfo info = (LoginInfo)formatter.Deserialize(encrypedStream);

                    return info;
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                }

            }

            return null;
        }

        /// <summary>
        /// Matches on the full type name only and ignores assemblyName, so a file written by
        /// another build of the assembly still binds.
        /// </summary>
        private sealed class LoginInfoBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(LoginInfo).FullName)
                    return typeof(LoginInfo);

                throw new System.Runtime.Serialization.SerializationException("Unexpected type in login file.");
            }
        }

        /// <summary>
        /// Serializes, then encrypts the whole buffer, then FileMode.Create truncates or creates
        /// the file. Only the file write is guarded: a write failure returns false, while a
        /// serialization or encryption failure propagates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WriteLoginInfo(LoginInfo login)
        {
            MemoryStream ms = new MemoryStream();
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Serialize(ms, login);

            ms.Position = 0;

            byte[] passwords;

            passwords = EncryptMemoryStream(ms);

            try
            {
                using (FileStream stream = new FileStream(PasswordFile, FileMode.Create))
                {
                    stream.Write(passwords, 0, passwords.Length);
                    stream.Flush();
                }
            }
            catch
            {
                return false;
            }


            return true;

        }

        /// <summary>
        /// Both comparisons are exact and case-sensitive; with no readable account file this is
        /// always false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Login(string username, string password)
        {
            LoginInfo info = ReadLoginInfo();

            if (info != null && username == info.UserName)
            {
                if (password == info.Password)
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Overwrites any existing account without checking it. The answer is lowercased here so
        /// that DeleteRegistration can match it case-insensitively. A null answer throws before
        /// anything is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Register(string username, string password, string email, string question, string answer)
        {
            return WriteLoginInfo(new LoginInfo(username, password, email, question, answer.ToLower()));

        }



        /// <summary>
        /// A corrupt or undecryptable file also counts as a first start, so the next registration
        /// overwrites it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool FirstTimeStarting()
        {
            if( (this.ReadLoginInfo() == null)  )
                return true;
            return false;
        }


        /// <summary>
        /// Requires both the user name and the old password to match, then rewrites the record
        /// through Register, keeping the stored question and answer. The name is reused as checked,
        /// so it cannot change here. Lowercasing the stored answer again leaves it unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ChangeAccountSettings(string userName, string oldPassword, string newPassword, string eMail)
        {
            LoginInfo login = ReadLoginInfo();

            if (login != null)
            {
                if (oldPassword == login.Password && login.UserName == userName)
                {
                    return Register(userName, newPassword, eMail, login.SecretQuestion, login.SecretAnswer);
                }
            }

            return false;

        }

        /// <summary>
        /// Never returns the password or the answer; without an account all three outputs are empty
        /// and the result is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetAccountSettings(out string userName, out string email, out string question)
        {
            LoginInfo login = ReadLoginInfo();

            if (login != null)
            {
                userName = login.UserName;
                email = login.Email;
                question = login.SecretQuestion;
                return true;
            }
            else
            {
                userName = string.Empty;
                email = string.Empty;
                question = string.Empty;
                return false;
            }

        }

        /// <summary>
        /// Same lookup as the three-output overload, with the question discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetAccountSettings(out string userName, out string email)
        {
            string q = string.Empty;
            return GetAccountSettings(out userName, out email, out q);
        }


        /// <summary>
        /// Write-only; replacing the key or vector after a file exists makes later reads fail to
        /// decrypt it, so that file reads as no account.
        /// </summary>
        private byte[] Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                key = value;
            }
        }

        private byte[] Vector
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                vector = value;
            }
        }

        /// <summary>
        /// Uses RijndaelManaged defaults (CBC mode, PKCS7 padding), so the output is padded to the
        /// next 16-byte multiple: 100 input bytes give 112, and 96 bytes give 112 as well, because
        /// a full pad block is added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] EncryptMemoryStream(MemoryStream inputStream)
        {

            System.Security.Cryptography.ICryptoTransform cryptor = null;
            System.Security.Cryptography.RijndaelManaged cryptographicProvider = new System.Security.Cryptography.RijndaelManaged();

            MemoryStream outputStream = new MemoryStream();

            cryptor = cryptographicProvider.CreateEncryptor(key, this.vector);

            // Neue CryptoStream bauen 
            System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(outputStream, cryptor, System.Security.Cryptography.CryptoStreamMode.Write);

            //MemoryBuffer unseren Text geben (als Byte-Array) 
            cryptoStream.Write(inputStream.ToArray(), 0, (int)inputStream.Length);

            //CryptoStream "leeren" + schließen 
            cryptoStream.Flush();
            // Closing writes the final padded block; reading the output before this would lose the
            // last block. ToArray still works on the MemoryStream after the CryptoStream has
            // closed it.
            cryptoStream.Close();

            //Liefert das verschlüsselte Ergebnis zurück 
            return outputStream.ToArray();
        }

        /// <summary>
        /// Copies decrypted bytes one at a time until Read returns 0, and the padding is stripped
        /// at the end. A key mismatch or a truncated file raises a CryptographicException during
        /// reading, which ReadLoginInfo catches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MemoryStream DecryptMemoryStream(Stream inputStream)
        {
            MemoryStream outputStream = new MemoryStream();

            System.Security.Cryptography.ICryptoTransform cryptor = null;
            System.Security.Cryptography.RijndaelManaged cryptographicProvider = new System.Security.Cryptography.RijndaelManaged();

            cryptor = cryptographicProvider.CreateDecryptor(key, this.vector);

            System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(inputStream, cryptor, System.Security.Cryptography.CryptoStreamMode.Read);

            byte[] buf = new byte[1];

            int res = 1;

            while (res == 1)
            {
                res = cryptoStream.Read(buf, 0, 1);

                if (res == 1)
                    outputStream.Write(buf, 0, 1);
            }

            outputStream.Flush();
            // Closing the CryptoStream also closes the input stream, so ReadLoginInfo's own Close
            // on the same FileStream has nothing left to do.
            cryptoStream.Close();
            return outputStream;
        }


    }


}
