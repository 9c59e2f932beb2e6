using System;
using System.Collections.Specialized;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace SoltaLor.MelneNor
{
    /// <summary>
    /// Asks the product's licence server for this machine's licence state. A product gives its
    /// id, the server's address and password and the trial length. The server answers
    /// "state|trialExpirationDate|activationExpirationDate"; when it cannot be asked, or answers
    /// anything else, the state is ActivationError.
    /// </summary>
    public abstract class ActivationManager
    {
        private const int RequestTimeout = 15000;

        protected abstract string ProductID { get; }
        protected abstract string ServerAddress { get; }
        protected abstract string ServerPassword { get; }
        protected abstract int ProductTrialDaysCount { get; }

        /// <summary>This machine's id: a hash of its name, user, system and processor count.</summary>
        public static string HardwareID
        {
            get { return Group(Hash(string.Join("|", Environment.MachineName, Environment.UserName, Environment.OSVersion.VersionString, Environment.ProcessorCount.ToString())), 16); }
        }

        /// <summary>The serial number of this product on this machine.</summary>
        public string SerialNumber
        {
            get { return Group(Hash(ProductID + "|" + HardwareID), 20); }
        }

        public ActivationState CheckActivation()
        {
            ActivationState state = new ActivationState();
            try
            {
                NameValueCollection request = new NameValueCollection();
                request["product"] = ProductID;
                request["password"] = ServerPassword;
                request["hardware"] = HardwareID;
                request["serial"] = SerialNumber;
                request["trialdays"] = ProductTrialDaysCount.ToString();
                using (TimedWebClient client = new TimedWebClient())
                {
                    string[] answer = Encoding.UTF8.GetString(client.UploadValues(new Uri(ServerAddress, UriKind.Absolute), request)).Trim().Split('|');
                    AcitvationStateEnum status = (AcitvationStateEnum)int.Parse(answer[0]);
                    if (answer.Length == 3 && Enum.IsDefined(typeof(AcitvationStateEnum), status))
                    {
                        state.status = status;
                        state.trialExpirationDate = answer[1];
                        state.activationExpirationDate = answer[2];
                    }
                }
            }
            catch (Exception ex)
            {
                if (!(ex is WebException || ex is UriFormatException || ex is FormatException || ex is OverflowException || ex is NotSupportedException))
                    throw;
            }
            return state;
        }

        private static string Hash(string text)
        {
            using (SHA1 sha = SHA1.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }

        /// <summary>The first length characters in groups of four: ABCD-EF01-...</summary>
        private static string Group(string hex, int length)
        {
            StringBuilder grouped = new StringBuilder();
            for (int i = 0; i < length; i += 4)
                grouped.Append(i == 0 ? "" : "-").Append(hex, i, 4);
            return grouped.ToString();
        }

        private class TimedWebClient : WebClient
        {
            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest request = base.GetWebRequest(address);
                request.Timeout = RequestTimeout;
                return request;
            }
        }
    }
}
