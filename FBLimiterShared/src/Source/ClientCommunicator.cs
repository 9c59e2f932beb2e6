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

        /// <summary>Writes one message: its length, then the object in the binary formatter's form.</summary>
        public static void WriteMessage(Stream stream, object message)
        {
            using (MemoryStream buffer = new MemoryStream())
            {
                new BinaryFormatter().Serialize(buffer, message);
                stream.Write(BitConverter.GetBytes((int)buffer.Length), 0, 4);
                buffer.WriteTo(stream);
                stream.Flush();
            }
        }

        /// <summary>Reads one message that WriteMessage wrote.</summary>
        public static object ReadMessage(Stream stream)
        {
            byte[] data = ReadExactly(stream, BitConverter.ToInt32(ReadExactly(stream, 4), 0));
            using (MemoryStream buffer = new MemoryStream(data))
                return new BinaryFormatter().Deserialize(buffer);
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] data = new byte[count];
            for (int read = 0, n; read < count; read += n)
            {
                n = stream.Read(data, read, count - read);
                if (n == 0)
                    throw new EndOfStreamException();
            }
            return data;
        }

        private object Request(string command, object argument)
        {
            try
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut))
                {
                    pipe.Connect(ConnectTimeout);
                    WriteMessage(pipe, new object[] { command, argument });
                    return ReadMessage(pipe);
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
