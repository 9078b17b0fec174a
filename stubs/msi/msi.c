/*
 * Stand-in for the Windows Installer engine (msi.dll), built as libmsi.so for Mono.
 * It holds the engine's part that DTF (Microsoft.Deployment.WindowsInstaller) reaches
 * for the custom actions of this project: a session with a property table (the package
 * file is not read), records and the log, MsiDoAction (prints the action, runs nothing),
 * and the installed products, kept in the text file named by MSI_PRODUCTS: one product
 * a line, "upgrade-code product-code version" (spaces, tabs or commas between them).
 * The engine's log goes to the file named by MSI_LOG, else to standard output.
 * Strings are UTF-16, as DTF passes them with CharSet.Unicode.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR;

#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_UNKNOWN_PRODUCT 1605
#define ERROR_UNKNOWN_PROPERTY 1608
#define INSTALLSTATE_ABSENT 2
#define IDOK 1

enum kind { KIND_SESSION = 1, KIND_RECORD };

struct property {
	WCHAR *name;
	WCHAR *value;
	struct property *next;
};

struct object {
	enum kind kind;
	struct property *properties; /* session */
	unsigned int field_count;    /* record */
	WCHAR **fields;              /* record: fields 0..field_count */
};

static struct object **handles;
static int handle_count;

static size_t wlen(const WCHAR *s)
{
	size_t n = 0;
	while (s && s[n])
		n++;
	return n;
}

static WCHAR *wdup(const WCHAR *s)
{
	size_t n = wlen(s);
	WCHAR *d = malloc((n + 1) * sizeof(WCHAR));
	if (n)
		memcpy(d, s, n * sizeof(WCHAR));
	d[n] = 0;
	return d;
}

static int wequal(const WCHAR *a, const WCHAR *b)
{
	size_t n = wlen(a);
	return n == wlen(b) && (n == 0 || memcmp(a, b, n * sizeof(WCHAR)) == 0);
}

/* UTF-16 to a new UTF-8 string. */
static char *to_utf8(const WCHAR *s)
{
	size_t n = wlen(s), o = 0;
	char *d = malloc(n * 3 + 1);
	for (size_t i = 0; i < n; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80)
			d[o++] = (char)c;
		else if (c < 0x800) {
			d[o++] = (char)(0xC0 | c >> 6);
			d[o++] = (char)(0x80 | (c & 0x3F));
		} else if (c < 0x10000) {
			d[o++] = (char)(0xE0 | c >> 12);
			d[o++] = (char)(0x80 | (c >> 6 & 0x3F));
			d[o++] = (char)(0x80 | (c & 0x3F));
		} else {
			d = realloc(d, n * 3 + 2);
			d[o++] = (char)(0xF0 | c >> 18);
			d[o++] = (char)(0x80 | (c >> 12 & 0x3F));
			d[o++] = (char)(0x80 | (c >> 6 & 0x3F));
			d[o++] = (char)(0x80 | (c & 0x3F));
		}
	}
	d[o] = 0;
	return d;
}

/* ASCII (the product file's codes and versions) to a new UTF-16 string. */
static WCHAR *from_ascii(const char *s)
{
	size_t n = strlen(s);
	WCHAR *d = malloc((n + 1) * sizeof(WCHAR));
	for (size_t i = 0; i <= n; i++)
		d[i] = (unsigned char)s[i];
	return d;
}

/* Writes one line of the engine's log. */
static void log_line(const char *format, const char *text)
{
	const char *path = getenv("MSI_LOG");
	FILE *f = path && *path ? fopen(path, "a") : NULL;
	fprintf(f ? f : stdout, format, text);
	if (f)
		fclose(f);
	else
		fflush(stdout);
}

static int new_handle(struct object *o)
{
	for (int i = 0; i < handle_count; i++)
		if (!handles[i]) {
			handles[i] = o;
			return i + 1;
		}
	handles = realloc(handles, (handle_count + 1) * sizeof(*handles));
	handles[handle_count++] = o;
	return handle_count;
}

static struct object *get_object(int h, enum kind kind)
{
	if (h < 1 || h > handle_count || !handles[h - 1] || handles[h - 1]->kind != kind)
		return NULL;
	return handles[h - 1];
}

/* Copies value into the caller's buffer with the engine's rules for buffer sizes. */
static unsigned int copy_out(const WCHAR *value, WCHAR *buf, unsigned int *cch)
{
	size_t n = wlen(value);
	if (!cch)
		return buf ? ERROR_INVALID_PARAMETER : ERROR_SUCCESS;
	if (!buf || *cch <= n) {
		if (buf && *cch > 0) {
			memcpy(buf, value, (*cch - 1) * sizeof(WCHAR));
			buf[*cch - 1] = 0;
		}
		*cch = (unsigned int)n;
		return buf ? ERROR_MORE_DATA : ERROR_SUCCESS;
	}
	if (n)
		memcpy(buf, value, n * sizeof(WCHAR));
	buf[n] = 0;
	*cch = (unsigned int)n;
	return ERROR_SUCCESS;
}

unsigned int MsiOpenPackageExW(const WCHAR *path, unsigned int options, int *session)
{
	(void)options;
	if (!path || !session)
		return ERROR_INVALID_PARAMETER;
	struct object *o = calloc(1, sizeof(*o));
	o->kind = KIND_SESSION;
	*session = new_handle(o);
	return ERROR_SUCCESS;
}

unsigned int MsiCloseHandle(int h)
{
	if (h < 1 || h > handle_count || !handles[h - 1])
		return h == 0 ? ERROR_SUCCESS : ERROR_INVALID_HANDLE;
	struct object *o = handles[h - 1];
	while (o->properties) {
		struct property *p = o->properties;
		o->properties = p->next;
		free(p->name);
		free(p->value);
		free(p);
	}
	for (unsigned int i = 0; o->fields && i <= o->field_count; i++)
		free(o->fields[i]);
	free(o->fields);
	free(o);
	handles[h - 1] = NULL;
	return ERROR_SUCCESS;
}

unsigned int MsiGetPropertyW(int h, const WCHAR *name, WCHAR *buf, unsigned int *cch)
{
	struct object *s = get_object(h, KIND_SESSION);
	if (!s)
		return ERROR_INVALID_HANDLE;
	if (!name)
		return ERROR_INVALID_PARAMETER;
	const WCHAR *value = NULL;
	for (struct property *p = s->properties; p; p = p->next)
		if (wequal(p->name, name))
			value = p->value;
	return copy_out(value, buf, cch);
}

unsigned int MsiSetPropertyW(int h, const WCHAR *name, const WCHAR *value)
{
	struct object *s = get_object(h, KIND_SESSION);
	if (!s)
		return ERROR_INVALID_HANDLE;
	if (!name || !name[0])
		return ERROR_INVALID_PARAMETER;
	struct property **link = &s->properties;
	while (*link && !wequal((*link)->name, name))
		link = &(*link)->next;
	if (!*link) {
		*link = calloc(1, sizeof(**link));
		(*link)->name = wdup(name);
	}
	free((*link)->value);
	(*link)->value = wdup(value);
	char *n = to_utf8(name), *v = to_utf8(value);
	char *line = malloc(strlen(n) + strlen(v) + 8);
	sprintf(line, "%s = '%s'", n, v);
	log_line("PROPERTY CHANGE: %s\n", line);
	free(line);
	free(n);
	free(v);
	return ERROR_SUCCESS;
}

int MsiGetMode(int h, unsigned int mode)
{
	(void)h;
	(void)mode;
	return 0;
}

unsigned int MsiDoActionW(int h, const WCHAR *action)
{
	if (!get_object(h, KIND_SESSION))
		return ERROR_INVALID_HANDLE;
	char *a = to_utf8(action);
	log_line("Action: %s\n", a);
	free(a);
	return ERROR_SUCCESS;
}

int MsiCreateRecord(unsigned int params)
{
	struct object *o = calloc(1, sizeof(*o));
	o->kind = KIND_RECORD;
	o->field_count = params;
	o->fields = calloc(params + 1, sizeof(WCHAR *));
	return new_handle(o);
}

unsigned int MsiRecordGetFieldCount(int h)
{
	struct object *r = get_object(h, KIND_RECORD);
	return r ? r->field_count : (unsigned int)-1;
}

unsigned int MsiRecordSetStringW(int h, unsigned int field, const WCHAR *value)
{
	struct object *r = get_object(h, KIND_RECORD);
	if (!r)
		return ERROR_INVALID_HANDLE;
	if (field > r->field_count)
		return ERROR_INVALID_PARAMETER;
	free(r->fields[field]);
	r->fields[field] = wdup(value);
	return ERROR_SUCCESS;
}

unsigned int MsiRecordGetStringW(int h, unsigned int field, WCHAR *buf, unsigned int *cch)
{
	struct object *r = get_object(h, KIND_RECORD);
	if (!r)
		return ERROR_INVALID_HANDLE;
	return copy_out(field <= r->field_count ? r->fields[field] : NULL, buf, cch);
}

/* The engine's log: the message is the text of the record's field 0. */
int MsiProcessMessage(int h, unsigned int type, int record)
{
	(void)type;
	struct object *r = get_object(record, KIND_RECORD);
	if (!get_object(h, KIND_SESSION) || !r)
		return -1;
	char *text = to_utf8(r->fields[0]);
	log_line("%s\n", text);
	free(text);
	return IDOK;
}

int MsiGetLastErrorRecord(void)
{
	return 0;
}

unsigned int MsiSetInternalUI(unsigned int level, void *window)
{
	(void)window;
	static unsigned int current = 5; /* INSTALLUILEVEL_BASIC */
	unsigned int previous = current;
	current = level;
	return previous;
}

/* Reads the product file; returns its lines, NULL-terminated, or NULL with no file. */
static char **read_products(void)
{
	const char *path = getenv("MSI_PRODUCTS");
	FILE *f = path ? fopen(path, "r") : NULL;
	if (!f)
		return NULL;
	char **lines = calloc(1, sizeof(char *));
	char line[1024];
	int n = 0;
	while (fgets(line, sizeof(line), f)) {
		lines = realloc(lines, (n + 2) * sizeof(char *));
		lines[n++] = strdup(line);
		lines[n] = NULL;
	}
	fclose(f);
	return lines;
}

static void free_products(char **lines)
{
	for (int i = 0; lines && lines[i]; i++)
		free(lines[i]);
	free(lines);
}

/* Splits a product line into its three fields; returns 0 for a blank or short line. */
static int parse_product(const char *line, char *upgrade, char *product, char *version)
{
	return sscanf(line, " %63[^ \t,\r\n]%*[ \t,]%63[^ \t,\r\n]%*[ \t,]%63[^ \t,\r\n]", upgrade, product, version) == 3;
}

static int codes_equal(const char *code, const WCHAR *wcode)
{
	char *c = to_utf8(wcode);
	int equal = strcasecmp(code, c) == 0;
	free(c);
	return equal;
}

/* The index of the product's line, with its version; -1 for an unknown product. */
static int find_product(char **lines, const WCHAR *product_code, char *version)
{
	char upgrade[64], product[64];
	for (int i = 0; lines && lines[i]; i++)
		if (parse_product(lines[i], upgrade, product, version) && codes_equal(product, product_code))
			return i;
	return -1;
}

unsigned int MsiEnumRelatedProductsW(const WCHAR *upgrade_code, unsigned int reserved, unsigned int index, WCHAR *product_buf)
{
	if (!upgrade_code || reserved || !product_buf)
		return ERROR_INVALID_PARAMETER;
	char **lines = read_products();
	char upgrade[64], product[64], version[64];
	unsigned int found = 0, result = ERROR_NO_MORE_ITEMS;
	for (int i = 0; lines && lines[i]; i++) {
		if (parse_product(lines[i], upgrade, product, version) && codes_equal(upgrade, upgrade_code) && found++ == index) {
			unsigned int cch = 39; /* a product code's GUID and its terminator */
			WCHAR *code = from_ascii(product);
			result = copy_out(code, product_buf, &cch);
			free(code);
			break;
		}
	}
	free_products(lines);
	return result;
}

unsigned int MsiGetProductInfoW(const WCHAR *product_code, const WCHAR *property, WCHAR *buf, unsigned int *cch)
{
	if (!product_code || !property)
		return ERROR_INVALID_PARAMETER;
	char **lines = read_products();
	char version[64];
	unsigned int result = ERROR_UNKNOWN_PRODUCT;
	if (find_product(lines, product_code, version) >= 0) {
		result = ERROR_UNKNOWN_PROPERTY;
		if (codes_equal("VersionString", property)) {
			WCHAR *value = from_ascii(version);
			result = copy_out(value, buf, cch);
			free(value);
		}
	}
	free_products(lines);
	return result;
}

unsigned int MsiGetProductInfoExW(const WCHAR *product_code, const WCHAR *user_sid, int context, const WCHAR *property, WCHAR *buf, unsigned int *cch)
{
	(void)user_sid;
	(void)context;
	return MsiGetProductInfoW(product_code, property, buf, cch);
}

/* Only removal is carried out: the product's line leaves the file. */
unsigned int MsiConfigureProductExW(const WCHAR *product_code, int level, int state, const WCHAR *command_line)
{
	(void)level;
	(void)command_line;
	if (!product_code)
		return ERROR_INVALID_PARAMETER;
	char **lines = read_products();
	char version[64];
	int index = find_product(lines, product_code, version);
	if (index >= 0 && state == INSTALLSTATE_ABSENT) {
		FILE *f = fopen(getenv("MSI_PRODUCTS"), "w");
		for (int i = 0; f && lines[i]; i++)
			if (i != index)
				fputs(lines[i], f);
		if (f)
			fclose(f);
		char *p = to_utf8(product_code);
		log_line("Product: %s -- Removal completed successfully.\n", p);
		free(p);
	}
	free_products(lines);
	return index >= 0 ? ERROR_SUCCESS : ERROR_UNKNOWN_PRODUCT;
}
