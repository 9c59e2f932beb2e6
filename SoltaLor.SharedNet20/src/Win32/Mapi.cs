/*
 * Wraps the Simple MAPI functions of mapi32.dll behind a small stateful object. Logon stores the
 * session handle and owner window in fields, and Send and Logoff reuse them. Recipients collect in
 * a managed list until Send copies them into one unmanaged block, points the message at it and
 * frees the block afterwards. Reset empties the list so the same object can send again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SoltaLor.SharedNet20.Win32
{
    /// <summary>
    /// Sends a mail through the system's Simple MAPI client (mapi32). Logon opens a session,
    /// AddRecip collects recipients, Send hands the message over; failures throw.
    /// </summary>
    public class Mapi
    {
        /// <summary>
        /// MAPI_LOGON_UI and MAPI_DIALOG are flags for the calls; MAPI_TO and MAPI_CC are values
        /// for a recipient's RecipClass.
        /// </summary>
        private const int MAPI_LOGON_UI = 0x1;
        private const int MAPI_DIALOG = 0x8;
        private const int MAPI_TO = 1;
        private const int MAPI_CC = 2;

        /// <summary>
        /// Field order and ANSI strings give the native layout. Because it is a class, it is passed
        /// to MAPISendMail as a pointer to that structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int Reserved;
            public string Subject;
            public string NoteText;
            public string MessageType;
            public string DateReceived;
            public string ConversationID;
            public int Flags;
            public IntPtr Originator;
            public int RecipCount;
            public IntPtr Recips;
            public int FileCount;
            public IntPtr Files;
        }

        /// <summary>
        /// Send copies instances into unmanaged memory, where the strings become ANSI pointers that
        /// must be released with DestroyStructure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiRecipDesc
        {
            public int Reserved;
            public int RecipClass;
            public string Name;
            public string Address;
            public int EIDSize;
            public IntPtr EntryID;
        }

        [DllImport("mapi32.dll", CharSet = CharSet.Ansi)]
        private static extern int MAPILogon(IntPtr hwnd, string profileName, string password, int flags, int reserved, ref IntPtr session);

        [DllImport("mapi32.dll")]
        private static extern int MAPILogoff(IntPtr session, IntPtr hwnd, int flags, int reserved);

        [DllImport("mapi32.dll", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        private readonly List<MapiRecipDesc> recipients = new List<MapiRecipDesc>();
        private IntPtr session = IntPtr.Zero;
        private IntPtr window = IntPtr.Zero;

        public void Logon(IntPtr hwnd)
        {
            window = hwnd;
            // The session handle is returned through the ref argument. MAPI_LOGON_UI lets the
            // system show a logon dialog when one is needed.
            Check(MAPILogon(hwnd, null, null, MAPI_LOGON_UI, 0, ref session), "MAPILogon");
        }

        public void Reset()
        {
            recipients.Clear();
        }

        /// <summary>Adds a recipient; cc puts it on the copy line.</summary>
        public void AddRecip(string address, string name, bool cc)
        {
            MapiRecipDesc recipient = new MapiRecipDesc();
            recipient.RecipClass = cc ? MAPI_CC : MAPI_TO;
            // A null name falls back to the address.
            recipient.Name = name ?? address;
            recipient.Address = address;
            recipients.Add(recipient);
        }

        /// <summary>Sends the message; showDialog lets the user edit it first.</summary>
        public void Send(string subject, string body, bool showDialog)
        {
            int size = Marshal.SizeOf(typeof(MapiRecipDesc));
            // One contiguous block holds every recipient at offset i times size. With no
            // recipients it has size zero and RecipCount is 0.
            IntPtr recips = Marshal.AllocHGlobal(size * recipients.Count);
            try
            {
                // StructureToPtr is called with false because the block is fresh and holds no
                // earlier structure to free.
                for (int i = 0; i < recipients.Count; i++)
                    Marshal.StructureToPtr(recipients[i], new IntPtr(recips.ToInt64() + i * size), false);
                MapiMessage message = new MapiMessage();
                message.Subject = subject;
                message.NoteText = body;
                message.RecipCount = recipients.Count;
                message.Recips = recips;
                // With showDialog the mail client's compose window opens; with flags 0 the mail
                // goes out without any UI. A non-zero result throws, but the finally block still
                // runs.
                Check(MAPISendMail(session, window, message, showDialog ? MAPI_DIALOG | MAPI_LOGON_UI : 0, 0), "MAPISendMail");
            }
            finally
            {
                // Frees the ANSI strings allocated for each recipient before releasing the block
                // itself.
                for (int i = 0; i < recipients.Count; i++)
                    Marshal.DestroyStructure(new IntPtr(recips.ToInt64() + i * size), typeof(MapiRecipDesc));
                Marshal.FreeHGlobal(recips);
            }
        }

        public void Logoff()
        {
            // Calls MAPILogoff only when a session exists. The field is cleared in any case, so a
            // second Logoff does nothing.
            if (session != IntPtr.Zero)
                MAPILogoff(session, window, 0, 0);
            session = IntPtr.Zero;
        }

        /// <summary>
        /// Turns any non-zero return code into an ExternalException carrying that code. For
        /// example, MAPISendMail returning 1 gives "MAPISendMail failed with MAPI error 1."
        /// </summary>
        private static void Check(int result, string call)
        {
            if (result != 0)
                throw new ExternalException(string.Format("{0} failed with MAPI error {1}.", call, result), result);
        }
    }
}
