/*
 * Stand-in for the head calibration board and its interface library (V5DSPUSBInterface.dll,
 * V5DSPDesktopInterface.dll), which can't be had here. It simulates one board: an EE parameter
 * table loaded from its own parameter file (DSPParameters.def, format described there), the
 * board texts, the channels of each mode and a references capture that advances on
 * ProcessTapData. Only the exports that USBInterface and DesktopInterface reach are here.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))
typedef int32_t BOOL; /* .NET marshals bool as a 4-byte BOOL */

typedef struct { char name[64]; char text[256]; int32_t value; } EnumEntry;

typedef struct {
    char group[64];
    char name[64];
    char type; /* 'i' int32, 'u' uint32, 'f' float32 */
    uint32_t count;
    double *values;
    uint32_t nenums;
    EnumEntry *enums;
} Param;

enum { CAPTURE_IDLE, CAPTURE_SETTLING, CAPTURE_WAITING, CAPTURE_PROCESSING, CAPTURE_COMPLETE };
#define CAPTURE_CALLS_PER_STAGE 3

static Param *params;
static uint32_t nparams;
static BOOL loaded;
static char serialnumber[64], firmware[64];
static uint32_t modechannels[32];
static BOOL open_;
static uint32_t owner; /* the client that opened the connection */
static int capture = CAPTURE_IDLE;
static int capturecalls;

static BOOL is_open(uint32_t client) { return open_ && owner == client; }

static void trim(char *s)
{
    char *p = s;
    size_t n;
    while (isspace((unsigned char)*p)) p++;
    memmove(s, p, strlen(p) + 1);
    n = strlen(s);
    while (n > 0 && isspace((unsigned char)s[n - 1])) s[--n] = 0;
}

static void copy(char *to, size_t size, const char *from)
{
    snprintf(to, size, "%s", from);
    trim(to);
}

static Param *find(const char *group, const char *name)
{
    for (uint32_t i = 0; i < nparams; i++)
        if ((group == NULL || strcmp(params[i].group, group) == 0) && strcmp(params[i].name, name) == 0)
            return &params[i];
    return NULL;
}

static uint32_t current_mode(void)
{
    Param *mode = find("Product Data", "Mode");
    return mode ? (uint32_t)mode->values[0] : 0;
}

/* "Group / Name[index]", "Group/Name", "Name" or "Name[<mode>]"; a missing index means 0. */
static Param *find_full(const char *fullname, uint32_t *index)
{
    char group[128] = "", name[128], *slash, *bracket;
    copy(name, sizeof name, fullname);
    *index = 0;
    if ((bracket = strchr(name, '[')) != NULL) {
        *bracket = 0;
        *index = strncmp(bracket + 1, "<mode>", 6) == 0 ? current_mode() : (uint32_t)strtoul(bracket + 1, NULL, 10);
    }
    if ((slash = strchr(name, '/')) != NULL) {
        *slash = 0;
        copy(group, sizeof group, name);
        memmove(name, slash + 1, strlen(slash + 1) + 1);
    }
    trim(name);
    return find(group[0] ? group : NULL, name);
}

static void free_params(void)
{
    for (uint32_t i = 0; i < nparams; i++) {
        free(params[i].values);
        free(params[i].enums);
    }
    free(params);
    params = NULL;
    nparams = 0;
    loaded = 0;
}

/* Splits off the next '|' field of *line. */
static char *field(char **line)
{
    char *start = *line, *bar;
    if (start == NULL) return "";
    bar = strchr(start, '|');
    if (bar) { *bar = 0; *line = bar + 1; } else *line = NULL;
    trim(start);
    return start;
}

/* Values separated by spaces; "N*V" stands for N copies of V. */
static void parse_values(Param *p, char *text)
{
    for (char *tok = strtok(text, " \t"); tok; tok = strtok(NULL, " \t")) {
        char *star = strchr(tok, '*');
        uint32_t repeat = star ? (uint32_t)strtoul(tok, NULL, 10) : 1;
        double value = strtod(star ? star + 1 : tok, NULL);
        p->values = realloc(p->values, (p->count + repeat) * sizeof(double));
        while (repeat--) p->values[p->count++] = value;
    }
}

EXPORT BOOL LoadEEParameterList(uint32_t client, const char *filename)
{
    char line[4096];
    FILE *file = fopen(filename, "r");
    (void)client;
    if (file == NULL) return 0;
    free_params();
    memset(modechannels, 0, sizeof modechannels);
    while (fgets(line, sizeof line, file)) {
        char *rest = line, *kind;
        trim(line);
        if (line[0] == 0 || line[0] == '#') continue;
        kind = field(&rest);
        if (strcmp(kind, "param") == 0) {
            Param *p;
            params = realloc(params, (nparams + 1) * sizeof(Param));
            p = &params[nparams++];
            memset(p, 0, sizeof *p);
            copy(p->group, sizeof p->group, field(&rest));
            copy(p->name, sizeof p->name, field(&rest));
            p->type = field(&rest)[0];
            parse_values(p, field(&rest));
        } else if (strcmp(kind, "enum") == 0) {
            char *group = field(&rest), *name = field(&rest);
            Param *p = find(group, name);
            EnumEntry *e;
            if (p == NULL) continue;
            p->enums = realloc(p->enums, (p->nenums + 1) * sizeof(EnumEntry));
            e = &p->enums[p->nenums++];
            e->value = (int32_t)strtol(field(&rest), NULL, 10);
            copy(e->name, sizeof e->name, field(&rest));
            copy(e->text, sizeof e->text, rest ? rest : "");
        } else if (strcmp(kind, "board") == 0) {
            char *what = field(&rest);
            if (strcmp(what, "serial") == 0) copy(serialnumber, sizeof serialnumber, field(&rest));
            else if (strcmp(what, "firmware") == 0) copy(firmware, sizeof firmware, field(&rest));
        } else if (strcmp(kind, "channels") == 0) {
            uint32_t mode = (uint32_t)strtoul(field(&rest), NULL, 10);
            if (mode < 32) modechannels[mode] = (uint32_t)strtoul(field(&rest), NULL, 0);
        }
    }
    fclose(file);
    loaded = 1;
    return 1;
}

/* Debug stream: shown on the console only when EnableDebugOutputToConsole asks, which no job does */
EXPORT void debug(const char *text) { (void)text; }
EXPORT void a(uint32_t client) { (void)client; }
EXPORT const char *GetInterfaceVersion(void) { return "stand-in 1.0"; }

/* Connection: one board, at index 0 */
EXPORT int32_t FindFirstConnectableDevice(uint32_t client) { (void)client; return 0; }

EXPORT BOOL OpenCommsConnection(uint32_t client, int32_t index)
{
    if (index != 0) return 0;
    open_ = 1;
    owner = client;
    capture = CAPTURE_IDLE;
    return 1;
}

EXPORT BOOL IsCommsConnectionOpen(uint32_t client) { return is_open(client); }
EXPORT void CloseCommsConnection(uint32_t client) { if (is_open(client)) { open_ = 0; capture = CAPTURE_IDLE; } }
EXPORT void Shutdown(uint32_t client) { CloseCommsConnection(client); }
EXPORT BOOL StartTapDataServer(uint32_t client, uint32_t port) { (void)port; return is_open(client); }
EXPORT BOOL TapListValid(uint32_t client) { return is_open(client); }
EXPORT BOOL BoardInformationCollectionFinished(uint32_t client) { return is_open(client); }
EXPORT BOOL BoardInformationAvailable(uint32_t client) { return is_open(client) && serialnumber[0] != 0; }
EXPORT BOOL IsEEParameterDatabaseCompatible(uint32_t client) { (void)client; return loaded; }
EXPORT BOOL AreAllEEDatabaseParametersSupportedByDevice(uint32_t client) { (void)client; return loaded; }
EXPORT BOOL AreAllEEDeviceParametersSupportedByDatabase(uint32_t client) { (void)client; return loaded; }

/* Board texts */
EXPORT const char *GetBoardSerialNumberText(uint32_t client) { (void)client; return serialnumber; }
EXPORT const char *GetBoardFirmwareVersionText(uint32_t client) { (void)client; return firmware; }

EXPORT BOOL SetBoardSerialNumberText(uint32_t client, const char *text, uint32_t timeout)
{
    (void)timeout;
    if (!is_open(client)) return 0;
    copy(serialnumber, sizeof serialnumber, text);
    return 1;
}

EXPORT BOOL IsModeChannelActive(uint32_t client, uint32_t mode, uint32_t channel)
{
    (void)client;
    return mode < 32 && channel < 32 && ((modechannels[mode] >> channel) & 1);
}

/* EE parameters: values are kept as numbers and converted to the type asked for */
EXPORT uint32_t GetEEParameterCount(uint32_t client, const char *group, const char *name)
{
    Param *p = find(group, name);
    (void)client;
    return p ? p->count : 0;
}

EXPORT uint32_t GetEEParameterCountFullName(uint32_t client, const char *fullname)
{
    uint32_t index;
    Param *p = find_full(fullname, &index);
    (void)client;
    return p ? p->count : 0;
}

static BOOL element(uint32_t client, Param *p, uint32_t index)
{
    return is_open(client) && p != NULL && index < p->count;
}

static BOOL read_value(uint32_t client, Param *p, uint32_t index, char as, void *result)
{
    double v;
    if (!element(client, p, index) || result == NULL) return 0;
    v = p->values[index];
    if (as == 'i') *(int32_t *)result = (int32_t)v;
    else if (as == 'u') *(uint32_t *)result = (uint32_t)(int64_t)v;
    else if (as == 'f') *(float *)result = (float)v;
    else { /* raw: the 32 bits the parameter holds in its own type */
        uint32_t raw;
        float f = (float)v;
        if (p->type == 'f') memcpy(&raw, &f, 4);
        else raw = (uint32_t)(int64_t)v;
        *(uint32_t *)result = raw;
    }
    return 1;
}

static BOOL write_value(uint32_t client, Param *p, uint32_t index, double v)
{
    if (!element(client, p, index)) return 0;
    if (p->type == 'i') v = (int32_t)(int64_t)v;
    else if (p->type == 'u') v = (uint32_t)(int64_t)v;
    else v = (float)v;
    p->values[index] = v;
    return 1;
}

static BOOL write_raw(uint32_t client, Param *p, uint32_t index, uint32_t raw)
{
    float f;
    memcpy(&f, &raw, 4);
    if (p == NULL) return 0;
    return write_value(client, p, index, p->type == 'f' ? (double)f : p->type == 'i' ? (double)(int32_t)raw : (double)raw);
}

#define READ(suffix, as) \
    EXPORT BOOL EEParameterRead_##suffix(uint32_t client, const char *group, const char *name, uint32_t index, void *result, uint32_t timeout, BOOL ignoreconvertors) \
    { (void)timeout; (void)ignoreconvertors; return read_value(client, find(group, name), index, as, result); } \
    EXPORT BOOL EEParameterReadFullName_##suffix(uint32_t client, const char *fullname, void *result, uint32_t timeout, BOOL ignoreconvertors) \
    { uint32_t index; Param *p = find_full(fullname, &index); (void)timeout; (void)ignoreconvertors; return read_value(client, p, index, as, result); }
READ(int32_t, 'i')
READ(uint32_t, 'u')
READ(float32_t, 'f')

#define WRITE(suffix, ctype) \
    EXPORT BOOL EEParameterWrite_##suffix(uint32_t client, const char *group, const char *name, uint32_t index, ctype value, uint32_t timeout, BOOL ignoreconvertors) \
    { (void)timeout; (void)ignoreconvertors; return write_value(client, find(group, name), index, (double)value); } \
    EXPORT BOOL EEParameterWriteFullName_##suffix(uint32_t client, const char *fullname, ctype value, uint32_t timeout, BOOL ignoreconvertors) \
    { uint32_t index; Param *p = find_full(fullname, &index); (void)timeout; (void)ignoreconvertors; return write_value(client, p, index, (double)value); }
WRITE(int32_t, int32_t)
WRITE(uint32_t, uint32_t)
WRITE(float32_t, float)

EXPORT BOOL EEParameterReadRaw(uint32_t client, const char *group, const char *name, uint32_t index, void *result, uint32_t timeout)
{
    (void)timeout;
    return read_value(client, find(group, name), index, 'r', result);
}

EXPORT BOOL EEParameterReadFullNameRaw(uint32_t client, const char *fullname, void *result, uint32_t timeout)
{
    uint32_t index;
    Param *p = find_full(fullname, &index);
    (void)timeout;
    return read_value(client, p, index, 'r', result);
}

EXPORT BOOL EEParameterWriteRaw(uint32_t client, const char *group, const char *name, uint32_t index, uint32_t value, uint32_t timeout)
{
    (void)timeout;
    return write_raw(client, find(group, name), index, value);
}

EXPORT BOOL EEParameterWriteFullNameRaw(uint32_t client, const char *fullname, uint32_t value, uint32_t timeout)
{
    uint32_t index;
    Param *p = find_full(fullname, &index);
    (void)timeout;
    return write_raw(client, p, index, value);
}

/* Enum entries of a parameter, by position in the list; NULL past its end */
static EnumEntry *enum_entry(Param *p, uint32_t index) { return p != NULL && index < p->nenums ? &p->enums[index] : NULL; }
static EnumEntry *enum_full(const char *fullname, uint32_t index) { uint32_t i; return enum_entry(find_full(fullname, &i), index); }

EXPORT const char *GetEEParameterEnumName(uint32_t client, const char *group, const char *name, uint32_t index)
{ EnumEntry *e = enum_entry(find(group, name), index); (void)client; return e ? e->name : NULL; }
EXPORT const char *GetEEParameterEnumNameFullName(uint32_t client, const char *fullname, uint32_t index)
{ EnumEntry *e = enum_full(fullname, index); (void)client; return e ? e->name : NULL; }
EXPORT const char *GetEEParameterEnumText(uint32_t client, const char *group, const char *name, uint32_t index)
{ EnumEntry *e = enum_entry(find(group, name), index); (void)client; return e ? e->text : NULL; }
EXPORT const char *GetEEParameterEnumTextFullName(uint32_t client, const char *fullname, uint32_t index)
{ EnumEntry *e = enum_full(fullname, index); (void)client; return e ? e->text : NULL; }
EXPORT const int32_t *GetEEParameterEnumValue(uint32_t client, const char *group, const char *name, uint32_t index)
{ EnumEntry *e = enum_entry(find(group, name), index); (void)client; return e ? &e->value : NULL; }
EXPORT const int32_t *GetEEParameterEnumValueFullName(uint32_t client, const char *fullname, uint32_t index)
{ EnumEntry *e = enum_full(fullname, index); (void)client; return e ? &e->value : NULL; }

/*
 * References capture: settling, then waiting for the ferrite stick, then processing, each for a
 * few ProcessTapData calls, then complete. The measured phases and qualities are the values of
 * "Setup Results / Signal Phase" and "Setup Results 2 / Phase Quality" in the table.
 */
EXPORT uint32_t ProcessTapData(void)
{
    if (capture != CAPTURE_IDLE && capture != CAPTURE_COMPLETE && ++capturecalls >= CAPTURE_CALLS_PER_STAGE) {
        capture++;
        capturecalls = 0;
    }
    return 0;
}

EXPORT BOOL StartReferencesCapture(uint32_t client)
{
    if (!is_open(client)) return 0;
    capture = CAPTURE_SETTLING;
    capturecalls = 0;
    return 1;
}

EXPORT void StopReferencesCapture(uint32_t client) { if (is_open(client)) capture = CAPTURE_IDLE; }
EXPORT BOOL IsReferencesCaptureActive(uint32_t client) { return is_open(client) && capture != CAPTURE_IDLE; }
EXPORT BOOL IsReferencesCaptureWaitingForFerriteStick(uint32_t client) { return is_open(client) && capture == CAPTURE_WAITING; }
EXPORT BOOL IsReferencesCaptureProcessingData(uint32_t client) { return is_open(client) && capture == CAPTURE_PROCESSING; }
EXPORT BOOL IsReferencesCaptureComplete(uint32_t client) { return is_open(client) && capture == CAPTURE_COMPLETE; }
EXPORT BOOL DidReferencesCaptureReceiverSaturate(uint32_t client) { (void)client; return 0; }
