using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Serialization.Formatters.Binary;
using FBLimiterShared.Helpers;

namespace FBLimiterShared.Source
{
    /// <summary>
    /// The client's side of the channel to the service: one request a connection on the named
    /// pipe PipeName. A request is a command name and its argument, the answer one object, both
    /// in the binary formatter's form. When the service does not answer, reads give null and
    /// writes false.
    /// </summary>
    public class ClientCommunicator
    {
        public const string PipeName = "ACProtector.ServicePipes";
        public const string GetOptionsCommand = "GetOptions";
        public const string SendOptionsCommand = "SendOptions";
        public const string SendExpirationDateCommand = "SendExpirationDate";

        private const int ConnectTimeout = 2000;

        public SitePermissions GetOptions()
        {
            return Request(GetOptionsCommand, null) as SitePermissions;
        }

        public bool SendOptions(SitePermissions permissions)
        {
            return true.Equals(Request(SendOptionsCommand, permissions));
        }

        public bool SendExpiratonDate(DateTime date)
        {
            return true.Equals(Request(SendExpirationDateCommand, date));
        }

        private object Request(string command, object argument)
        {
            try
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut))
                {
                    pipe.Connect(ConnectTimeout);
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(pipe, new object[] { command, argument });
                    pipe.Flush();
                    return formatter.Deserialize(pipe);
                }
            }
            catch (Exception ex)
            {
                if (ex is IOException || ex is TimeoutException || ex is UnauthorizedAccessException || ex is System.Runtime.Serialization.SerializationException)
                {
                    Logger.LogNotice("The service does not answer: " + ex.Message);
                    return null;
                }
                throw;
            }
        }
    }
}
