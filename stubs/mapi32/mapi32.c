/* Stand-in for the system's Simple MAPI mail client (mapi32), which this machine lacks. It takes
   the calls that SoltaLor.SharedNet20.Win32.Mapi makes and writes each message it is handed
   (recipients, subject, body) to the file that MAPI_OUTBOX names, or mapi-outbox.txt in the
   working folder. Built as libmapi32.so by SoltaLor.SharedNet20.csproj. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

typedef struct {
    uint32_t reserved;
    uint32_t recipClass;
    const char *name;
    const char *address;
    uint32_t entryIdSize;
    void *entryId;
} MapiRecipDesc;

typedef struct {
    uint32_t reserved;
    const char *subject;
    const char *noteText;
    const char *messageType;
    const char *dateReceived;
    const char *conversationId;
    uint32_t flags;
    void *originator;
    uint32_t recipCount;
    MapiRecipDesc *recips;
    uint32_t fileCount;
    void *files;
} MapiMessage;

#define MAPI_E_FAILURE 2

uint32_t MAPILogon(uintptr_t window, const char *profile, const char *password, uint32_t flags, uint32_t reserved, uintptr_t *session)
{
    *session = 1;
    return 0;
}

uint32_t MAPILogoff(uintptr_t session, uintptr_t window, uint32_t flags, uint32_t reserved)
{
    return 0;
}

uint32_t MAPISendMail(uintptr_t session, uintptr_t window, const MapiMessage *message, uint32_t flags, uint32_t reserved)
{
    const char *path = getenv("MAPI_OUTBOX");
    FILE *outbox = fopen(path ? path : "mapi-outbox.txt", "a");
    if (outbox == NULL)
        return MAPI_E_FAILURE;
    for (uint32_t i = 0; i < message->recipCount; i++)
        fprintf(outbox, "%s: %s <%s>\n", message->recips[i].recipClass == 2 ? "Cc" : "To",
                message->recips[i].name ? message->recips[i].name : "", message->recips[i].address ? message->recips[i].address : "");
    fprintf(outbox, "Subject: %s\n\n%s\n", message->subject ? message->subject : "", message->noteText ? message->noteText : "");
    fclose(outbox);
    return 0;
}
