/*
 * Stand-in for the LSA account-rights policy of advapi32.dll,
 * built as libadvapi32.so for Mono, with the functions LsaWrapper imports as it declares them.
 * Accounts are this machine's local accounts (getpwnam); an account's SID is the one Samba gives
 * a Unix user, S-1-22-1-<uid>. Rights given are kept in the text file named by LSA_POLICY, a line
 * "<SID> <right>" each, once. A failed lookup sets its error code in errno, which is where Mono
 * reads the last error of a call declared with SetLastError.
 */
#include <ctype.h>
#include <errno.h>
#include <pwd.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NONE_MAPPED 1332
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MR_MID_NOT_FOUND 317
#define STATUS_ACCESS_DENIED 0xC0000022L
#define STATUS_INVALID_PARAMETER 0xC000000DL
#define SID_SIZE 16
#define SID_TYPE_USER 1

typedef struct {
	uint16_t Length;
	uint16_t MaximumLength;
	uint16_t *Buffer;
} LSA_UNICODE_STRING;

/* S-1-22-1-<uid>: revision, sub-authority count, identifier authority (6 bytes, big-endian), sub-authorities. */
static void make_sid(unsigned char *sid, uint32_t uid)
{
	uint32_t sub[2] = { 1, uid };
	memset(sid, 0, SID_SIZE);
	sid[0] = 1;
	sid[1] = 2;
	sid[7] = 22;
	memcpy(sid + 8, sub, sizeof(sub));
}

static int sid_to_string(const unsigned char *sid, char *text, size_t size)
{
	uint32_t sub[2];
	if (!sid || sid[0] != 1 || sid[1] != 2 || sid[7] != 22)
		return 0;
	memcpy(sub, sid + 8, sizeof(sub));
	snprintf(text, size, "S-1-22-%u-%u", sub[0], sub[1]);
	return 1;
}

int IsValidSid(const unsigned char *sid)
{
	char text[64];
	return sid_to_string(sid, text, sizeof(text));
}

/* The stand-in allocates no SID, so there is nothing of its own to free. */
void *FreeSid(void *sid)
{
	(void)sid;
	return NULL;
}

int LookupAccountName(const char *system, const char *account, unsigned char *sid, int *sid_size, char *domain, int *domain_size, int *use)
{
	(void)system;
	char host[256] = "";
	const char *name = account ? strrchr(account, '\\') : NULL;
	name = name ? name + 1 : account;
	struct passwd *pw = name ? getpwnam(name) : NULL;
	if (!pw || !sid_size || !domain_size) {
		errno = pw ? ERROR_INVALID_PARAMETER : ERROR_NONE_MAPPED;
		return 0;
	}
	/* A local account's domain is the computer's name. */
	gethostname(host, sizeof(host) - 1);
	for (char *c = host; *c; c++)
		*c = (char)toupper((unsigned char)*c);
	int host_size = (int)strlen(host) + 1;
	if (!sid || *sid_size < SID_SIZE || !domain || *domain_size < host_size) {
		*sid_size = SID_SIZE;
		*domain_size = host_size;
		errno = ERROR_INSUFFICIENT_BUFFER;
		return 0;
	}
	make_sid(sid, (uint32_t)pw->pw_uid);
	memcpy(domain, host, host_size);
	*sid_size = SID_SIZE;
	*domain_size = host_size - 1;
	if (use)
		*use = SID_TYPE_USER;
	return 1;
}

uint32_t LsaOpenPolicy(LSA_UNICODE_STRING *system, void *attributes, int access, void **policy)
{
	(void)system;
	(void)attributes;
	(void)access;
	if (!policy)
		return (uint32_t)STATUS_INVALID_PARAMETER;
	const char *path = getenv("LSA_POLICY");
	if (!path || !*path)
		return (uint32_t)STATUS_ACCESS_DENIED;
	*policy = strdup(path);
	return 0;
}

uint32_t LsaClose(void *policy)
{
	free(policy);
	return 0;
}

uint32_t LsaNtStatusToWinError(uint32_t status)
{
	switch (status) {
	case 0:
		return 0;
	case (uint32_t)STATUS_ACCESS_DENIED:
		return ERROR_ACCESS_DENIED;
	case (uint32_t)STATUS_INVALID_PARAMETER:
		return ERROR_INVALID_PARAMETER;
	default:
		return ERROR_MR_MID_NOT_FOUND;
	}
}

/* Records each right for the SID in the policy file, unless it is there already. */
uint32_t LsaAddAccountRights(const char *policy, const unsigned char *sid, const LSA_UNICODE_STRING *rights, uint32_t count)
{
	char sid_text[64];
	if (!policy || !sid_to_string(sid, sid_text, sizeof(sid_text)) || !rights || count < 1)
		return STATUS_INVALID_PARAMETER;
	for (uint32_t r = 0; r < count; r++) {
		char entry[512], line[512];
		size_t n = rights[r].Length / 2, o = strlen(sid_text) + 1;
		snprintf(entry, sizeof(entry), "%s ", sid_text);
		for (size_t i = 0; i < n && o < sizeof(entry) - 2; i++)
			entry[o++] = rights[r].Buffer[i] < 0x80 ? (char)rights[r].Buffer[i] : '?';
		entry[o++] = '\n';
		entry[o] = 0;
		int present = 0;
		FILE *f = fopen(policy, "r");
		while (f && !present && fgets(line, sizeof(line), f))
			present = strcmp(line, entry) == 0;
		if (f)
			fclose(f);
		if (!present) {
			f = fopen(policy, "a");
			if (!f)
				return STATUS_ACCESS_DENIED;
			fputs(entry, f);
			fclose(f);
		}
	}
	return 0;
}
