/* Stands in for advapi32.dll's security-descriptor calls of the named mutex (Calbelia Module): the
   structures are filled as Windows lays them out; this machine applies no DACL to the mutex. */
#include "common.h"

EXPORT int InitializeSecurityDescriptor(uint8_t *sd, uint32_t revision)
{
    if (revision != 1)
        return fail(1338); /* ERROR_INVALID_SECURITY_DESCR */
    memset(sd, 0, 40);
    sd[0] = 1;
    return 1;
}

/* SECURITY_DESCRIPTOR (absolute): Revision, Sbz1, Control, Owner, Group, Sacl, Dacl. */
EXPORT int SetSecurityDescriptorDacl(uint8_t *sd, int present, void *dacl, int defaulted)
{
    uint16_t control = *(uint16_t *)(sd + 2) & ~(0x0004 | 0x0008);
    if (present)
        control |= 0x0004 | (defaulted ? 0x0008 : 0);
    *(uint16_t *)(sd + 2) = control;
    *(void **)(sd + 32) = present ? dacl : NULL;
    return 1;
}

/* SID: Revision 1, SubAuthorityCount, IdentifierAuthority[6], SubAuthority[] left to the caller. */
EXPORT int InitializeSid(uint8_t *sid, const uint8_t *authority, uint8_t count)
{
    if (count > 15)
        return fail(87);
    sid[0] = 1;
    sid[1] = count;
    memcpy(sid + 2, authority, 6);
    memset(sid + 8, 0, count * 4);
    return 1;
}
