/*
 * Stand-in for the native voice engine (AlreniaUSDK) and the native Unity audio plug-in, which
 * don't exist on these machines. Only the entry points the project's code calls; the state is kept
 * in memory and every answer comes from the calls received and the package files read. Its voice
 * stage is a gain, not a voice model. README.md documents the package file format.
 * Layouts and numbers follow Alrenia.Usdk (Result, SessionStatus, LogLevel, ResourceInfo,
 * LogMessage, UniversalProcessBufferFlags).
 */
#include <inttypes.h>
#include <math.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define EXPORT __attribute__((visibility("default")))

enum { R_NO_ERROR, R_NO_INITIALIZED_SDK, R_NO_VALID_ARGUMENT, R_UNDEFINED_ERROR, R_LICENSE_VALIDATION_FAILED,
       R_INVALID_PATH, R_INCORRECT_VERIFICATION_CODE, R_INVALID_PACKAGE_ID, R_DATA_CORRUPT };
enum { S_NOT_VALIDATED, S_VALIDATED, S_VALIDATION_FAILED };
enum { L_DEBUG, L_INFO, L_WARNING, L_ERROR, L_CRITICAL };
enum { F_FLOAT = 0x01, F_SHORT = 0x02, F_BYTE = 0x04, F_INTERLEAVED = 0x20, F_NON_INTERLEAVED = 0x40 };
enum { GAIN_INPUT, GAIN_MONITOR, GAIN_STREAMING, GAIN_VOICE_CHANGER, GAIN_COUNT };

#define NAME_SIZE 64
#define TEXT_SIZE 256
#define MAX_PARAMS 16
#define MAX_VOICES 8
#define MAX_RESOURCES 64
#define MAX_PACKAGES 32
#define JSON_SIZE 16384

typedef struct { char name[256]; uint64_t size; } ResourceInfo;
typedef struct { int32_t level; const char *message; } LogMessage;
typedef void (*LogCallback)(LogMessage message);

typedef struct {
    char name[NAME_SIZE], controller[NAME_SIZE], unit[NAME_SIZE];
    float value, def, min, max;
    int hasText, hasKeys;
    char text[TEXT_SIZE], keys[TEXT_SIZE]; /* keys: comma-separated; text: the string value or the chosen key */
} Param;

typedef struct { char name[NAME_SIZE]; int quality, backgroundSounds, paramCount; Param params[MAX_PARAMS]; } Voice;
typedef struct { int id, voiceCount, resourceCount; Voice voices[MAX_VOICES]; ResourceInfo resources[MAX_RESOURCES]; } Package;
typedef struct { float mono, left, right; } Level;

/* The engine session; all of it is cleared when the session ends. */
static struct {
    int open, lastPackageId, packageCount, hasVoice, loud; /* loud: the last processed output held a non-zero sample */
    Package *packages[MAX_PACKAGES];
    Voice voice;
    int backgroundSounds, bypass, mute, aiThreadPriority;
    LogCallback logCallback;
    int logLevel, loggingEnabled;
    int gainEnabled[GAIN_COUNT];
    float gain[GAIN_COUNT];
    int metersEnabled;
    float integrationTime;
    Level input, monitor, streaming;
} g;

static int g_status = S_NOT_VALIDATED;
/* The native Unity audio plug-in's switches. */
static int g_dspProcessing, g_belleliaProcessing;

#define REQUIRE_SESSION() do { if (!g.open) return R_NO_INITIALIZED_SDK; } while (0)
#define REFUSE(result) refuse(result, __func__)

static const char *describe(int result)
{
    static const char *const texts[] = {
        "No error", "The SDK is not initialized", "An argument is not valid", "Undefined error",
        "The licence validation failed", "The path was not found", "The package can't be opened or verified",
        "No package has this id", "The data is corrupt" };
    return result >= 0 && result < (int)(sizeof texts / sizeof texts[0]) ? texts[result] : "Unknown result";
}

static void emit(int level, const char *format, ...)
{
    char text[512];
    va_list args;
    if (!g.logCallback || !g.loggingEnabled || level < g.logLevel) {
        return;
    }
    va_start(args, format);
    vsnprintf(text, sizeof text, format, args);
    va_end(args);
    g.logCallback((LogMessage){ level, text });
}

static int refuse(int result, const char *call)
{
    emit(L_ERROR, "%s refused: %s", call, describe(result));
    return result;
}

/* Copies s into a buffer of *length bytes; too small: NoValidArgument. Either way *length becomes the length needed. */
static int put_string(const char *s, char *buffer, uint32_t *length)
{
    uint32_t needed = (uint32_t)strlen(s) + 1, capacity = *length;
    *length = needed;
    if (!buffer || capacity < needed) {
        return R_NO_VALID_ARGUMENT;
    }
    memcpy(buffer, s, needed);
    return R_NO_ERROR;
}

/* ---- licence and session ---- */

EXPORT int32_t vcmdGetLicenseStatus(void) { return g_status; }

EXPORT const char *vcmdGetLicenseStatusDescription(void)
{
    return g_status == S_VALIDATED ? "The licence is valid"
         : g_status == S_VALIDATION_FAILED ? "The licence validation failed: no key validates here" : "The licence has not been validated";
}

EXPORT int vcmdInitSDK(const char *bundleId, const char *clientKey, const char *appVersion)
{
    /* No key validates here and no licence server can be reached: every start is refused. */
    (void)bundleId; (void)clientKey; (void)appVersion;
    g_status = S_VALIDATION_FAILED;
    return R_LICENSE_VALIDATION_FAILED;
}

EXPORT int vcmdUnmountAllPackages(void);

EXPORT int vcmdDestroySDK(void)
{
    REQUIRE_SESSION();
    vcmdUnmountAllPackages();
    memset(&g, 0, sizeof g);
    g_status = S_NOT_VALIDATED;
    return R_NO_ERROR;
}

/* For tests only: opens the session as it stands after a passed licence check. Nothing in the
 * project, the example, a setting or the environment calls it. */
EXPORT void vcmdStandInOpenSessionForTests(void)
{
    vcmdDestroySDK();
    g.open = 1;
    g.logLevel = L_INFO;
    for (int i = 0; i < GAIN_COUNT; i++) {
        g.gain[i] = 1.0f;
    }
    g_status = S_VALIDATED;
}

EXPORT int vcmdIsSilent(int32_t *isSilent) { REQUIRE_SESSION(); *isSilent = !g.loud; return R_NO_ERROR; }
EXPORT int vcmdUpdateAudioEngine(void) { REQUIRE_SESSION(); return R_NO_ERROR; }
EXPORT int vcmdSetAiThreadPriority(int32_t priority) { REQUIRE_SESSION(); g.aiThreadPriority = priority; return R_NO_ERROR; }
EXPORT const char *vcmdGetResultDescription(int32_t result) { return describe(result); }
EXPORT const char *vcmdGetVersionString(void) { return "0.1.0 (stand-in)"; }

EXPORT int vcmdSetContentPath(const char *path)
{
    struct stat info;
    REQUIRE_SESSION();
    if (!path || !*path) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    return stat(path, &info) == 0 && S_ISDIR(info.st_mode) ? R_NO_ERROR : REFUSE(R_INVALID_PATH);
}

/* ---- packages ---- */

static int parse_package(FILE *file, const char *password, Package *package)
{
    char line[512], word[16], expected[TEXT_SIZE];
    int hasPassword = 0;
    Voice *voice = NULL;
    while (fgets(line, sizeof line, file)) {
        line[strcspn(line, "\r\n")] = 0;
        if (sscanf(line, "%15s", word) != 1 || word[0] == '#') {
            continue;
        }
        if (!strcmp(word, "password")) {
            hasPassword = sscanf(line, "password %255s", expected) == 1;
        } else if (!strcmp(word, "voice")) {
            char quality[16];
            if (package->voiceCount == MAX_VOICES) {
                return R_DATA_CORRUPT;
            }
            voice = &package->voices[package->voiceCount++];
            if (sscanf(line, "voice %63s %15s %d", voice->name, quality, &voice->backgroundSounds) != 3) {
                return R_DATA_CORRUPT;
            }
            voice->quality = !strcmp(quality, "high");
        } else if (!strcmp(word, "param")) {
            Param *p;
            int used = 0;
            if (!voice || voice->paramCount == MAX_PARAMS) {
                return R_DATA_CORRUPT;
            }
            p = &voice->params[voice->paramCount++];
            if (sscanf(line, "param %63s %63s %f %f %f %f %63s %n", p->name, p->controller, &p->value, &p->def,
                       &p->min, &p->max, p->unit, &used) != 7) {
                return R_DATA_CORRUPT;
            }
            if (!strncmp(line + used, "string ", 7)) {
                p->hasText = 1;
                snprintf(p->text, TEXT_SIZE, "%s", line + used + 7);
            } else if (!strncmp(line + used, "keys ", 5)) {
                p->hasText = p->hasKeys = 1;
                snprintf(p->keys, TEXT_SIZE, "%s", line + used + 5);
                snprintf(p->text, TEXT_SIZE, "%.*s", (int)strcspn(line + used + 5, ","), line + used + 5);
            }
        } else if (!strcmp(word, "resource")) {
            ResourceInfo *r;
            if (package->resourceCount == MAX_RESOURCES) {
                return R_DATA_CORRUPT;
            }
            r = &package->resources[package->resourceCount++];
            if (sscanf(line, "resource %255s %" SCNu64, r->name, &r->size) != 2) {
                return R_DATA_CORRUPT;
            }
        } else {
            return R_DATA_CORRUPT;
        }
    }
    return hasPassword && (!password || strcmp(password, expected)) ? R_INCORRECT_VERIFICATION_CODE : R_NO_ERROR;
}

/* Mounts the package file at path; data in memory is not read here. */
EXPORT int vcmdMountPackage(const char *path, const void *data, uint32_t dataSize, const char *password, int32_t *packageId)
{
    FILE *file;
    Package *package;
    int result;
    (void)data; (void)dataSize;
    REQUIRE_SESSION();
    if (!path || !*path || g.packageCount == MAX_PACKAGES) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    if (!(file = fopen(path, "r"))) {
        return REFUSE(R_INCORRECT_VERIFICATION_CODE);
    }
    package = calloc(1, sizeof *package);
    result = parse_package(file, password, package);
    fclose(file);
    if (result != R_NO_ERROR) {
        free(package);
        return REFUSE(result);
    }
    package->id = ++g.lastPackageId;
    g.packages[g.packageCount++] = package;
    *packageId = package->id;
    emit(L_INFO, "Mounted package %d from '%s': %d voice(s), %d resource(s)", package->id, path, package->voiceCount,
         package->resourceCount);
    return R_NO_ERROR;
}

static int package_index(int32_t id)
{
    for (int i = 0; i < g.packageCount; i++) {
        if (g.packages[i]->id == id) {
            return i;
        }
    }
    return -1;
}

static void drop_package(int index)
{
    emit(L_INFO, "Unmounted package %d", g.packages[index]->id);
    free(g.packages[index]);
    g.packageCount--;
    memmove(&g.packages[index], &g.packages[index + 1], (size_t)(g.packageCount - index) * sizeof g.packages[0]);
}

EXPORT int vcmdUnmountPackage(int32_t packageId)
{
    int index = package_index(packageId);
    REQUIRE_SESSION();
    if (index < 0) {
        return REFUSE(R_INVALID_PACKAGE_ID);
    }
    drop_package(index);
    return R_NO_ERROR;
}

EXPORT int vcmdUnmountAllPackages(void)
{
    REQUIRE_SESSION();
    while (g.packageCount > 0) {
        drop_package(g.packageCount - 1);
    }
    return R_NO_ERROR;
}

/* Counts the resources of the package at index (every package when index < 0), copying up to capacity of them. */
static uint64_t list_resources(int index, ResourceInfo *out, uint64_t capacity)
{
    uint64_t total = 0;
    for (int i = 0; i < g.packageCount; i++) {
        for (int r = 0; (index < 0 || i == index) && r < g.packages[i]->resourceCount; r++, total++) {
            if (total < capacity) {
                out[total] = g.packages[i]->resources[r];
            }
        }
    }
    return total;
}

EXPORT int vcmdGetAllResourcesCount(uint64_t *count) { REQUIRE_SESSION(); *count = list_resources(-1, NULL, 0); return R_NO_ERROR; }

EXPORT int vcmdGetResourcesCount(int32_t packageId, uint64_t *count)
{
    int index = package_index(packageId);
    REQUIRE_SESSION();
    if (index < 0) {
        return REFUSE(R_INVALID_PACKAGE_ID);
    }
    *count = list_resources(index, NULL, 0);
    return R_NO_ERROR;
}

EXPORT int vcmdGetAllResourcesInfo(ResourceInfo *resources, uint64_t *count)
{
    REQUIRE_SESSION();
    if (!resources || !*count) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    *count = list_resources(-1, resources, *count);
    return R_NO_ERROR;
}

EXPORT int vcmdGetResourcesInfo(int32_t packageId, ResourceInfo *resources, uint64_t *count)
{
    int index = package_index(packageId);
    REQUIRE_SESSION();
    if (index < 0) {
        return REFUSE(R_INVALID_PACKAGE_ID);
    }
    if (!resources || !*count) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    *count = list_resources(index, resources, *count);
    return R_NO_ERROR;
}

/* ---- voices ---- */

/* The first mounted voice of that name and quality (any quality when quality < 0). */
static const Voice *find_voice(const char *name, int quality)
{
    for (int i = 0; i < g.packageCount; i++) {
        for (int v = 0; v < g.packages[i]->voiceCount; v++) {
            const Voice *voice = &g.packages[i]->voices[v];
            if (!strcmp(voice->name, name) && (quality < 0 || voice->quality == quality)) {
                return voice;
            }
        }
    }
    return NULL;
}

/* Lists the names of the voices of a quality, each once, into up to capacity buffers; returns how many there are. */
static uint32_t list_voices(int quality, char **names, uint32_t capacity, uint32_t size)
{
    uint32_t total = 0;
    for (int i = 0; i < g.packageCount; i++) {
        for (int v = 0; v < g.packages[i]->voiceCount; v++) {
            const Voice *voice = &g.packages[i]->voices[v];
            if (voice->quality == quality && find_voice(voice->name, quality) == voice && total++ < capacity) {
                snprintf(names[total - 1], size, "%s", voice->name);
            }
        }
    }
    return total;
}

EXPORT int vcmdGetNumberOfVoices(int32_t quality, uint32_t *count)
{
    REQUIRE_SESSION();
    if (quality != 0 && quality != 1) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    *count = list_voices(quality, NULL, 0, 0);
    return R_NO_ERROR;
}

EXPORT int vcmdGetVoiceNames(char **names, uint32_t count, uint32_t size, int32_t quality)
{
    REQUIRE_SESSION();
    if (!names || !size || (quality != 0 && quality != 1)) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    for (uint32_t listed = list_voices(quality, names, count, size); listed < count; listed++) {
        names[listed][0] = 0;
    }
    return R_NO_ERROR;
}

/* Loads a mounted voice by name; content and uuid are for voices not mounted, which this stand-in doesn't take. */
EXPORT int vcmdLoadVoice(const char *name, const char *content, const char *uuid)
{
    const Voice *voice;
    (void)content; (void)uuid;
    REQUIRE_SESSION();
    if (!name || !(voice = find_voice(name, -1))) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    g.voice = *voice;
    g.hasVoice = 1;
    emit(L_INFO, "Loaded voice '%s'", name);
    return R_NO_ERROR;
}

EXPORT int vcmdGetCurrentVoice(char *name, uint32_t *length)
{
    REQUIRE_SESSION();
    return put_string(g.hasVoice ? g.voice.name : "", name, length);
}

EXPORT int vcmdHasBackgroundSounds(const char *name, int32_t quality, int32_t *hasBackgroundSounds)
{
    const Voice *voice;
    REQUIRE_SESSION();
    if (!name || !(voice = find_voice(name, quality))) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    *hasBackgroundSounds = voice->backgroundSounds;
    return R_NO_ERROR;
}

EXPORT int vcmdCurrentVoiceHasBackgroundSounds(int32_t *hasBackgroundSounds)
{
    REQUIRE_SESSION();
    *hasBackgroundSounds = g.hasVoice && g.voice.backgroundSounds;
    return R_NO_ERROR;
}

#define FLAG_EXPORTS(setter, getter, field) \
    EXPORT int setter(int32_t value) { REQUIRE_SESSION(); g.field = value != 0; return R_NO_ERROR; } \
    EXPORT int getter(int32_t *value) { REQUIRE_SESSION(); *value = g.field; return R_NO_ERROR; }

FLAG_EXPORTS(vcmdEnableBackgroundSounds, vcmdIsBackgroundSoundsEnabled, backgroundSounds)
FLAG_EXPORTS(vcmdSetBypass, vcmdGetBypass, bypass)
FLAG_EXPORTS(vcmdSetMute, vcmdGetMute, mute)
FLAG_EXPORTS(vcmdSetLevelMetersEnabled, vcmdGetLevelMetersEnabled, metersEnabled)

/* ---- parameters of the current voice ---- */

static Param *find_param(const char *name)
{
    for (int i = 0; name && g.hasVoice && i < g.voice.paramCount; i++) {
        if (!strcmp(g.voice.params[i].name, name)) {
            return &g.voice.params[i];
        }
    }
    return NULL;
}

/* The key after k in a comma-separated list, or NULL after the last one. */
static const char *next_key(const char *k)
{
    k = strchr(k, ',');
    return k ? k + 1 : NULL;
}

static int has_key(const Param *p, const char *key)
{
    size_t length = strlen(key);
    for (const char *k = p->keys; k; k = next_key(k)) {
        if (!strncmp(k, key, length) && (k[length] == ',' || k[length] == 0)) {
            return 1;
        }
    }
    return 0;
}

EXPORT int vcmdGetSizeOfParameters(int32_t *size) { REQUIRE_SESSION(); *size = g.hasVoice ? g.voice.paramCount : 0; return R_NO_ERROR; }

EXPORT int vcmdGetParameter(const char *name, float *value)
{
    const Param *p = find_param(name);
    REQUIRE_SESSION();
    if (!p) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    *value = p->value;
    return R_NO_ERROR;
}

EXPORT int vcmdSetParameter(const char *name, float value)
{
    Param *p = find_param(name);
    REQUIRE_SESSION();
    if (!p || value < p->min || value > p->max) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    p->value = value;
    return R_NO_ERROR;
}

EXPORT int vcmdGetParameterString(const char *name, char *value, int32_t *length)
{
    const Param *p = find_param(name);
    REQUIRE_SESSION();
    if (!p || !p->hasText) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    return put_string(p->text, value, (uint32_t *)length);
}

EXPORT int vcmdSetParameterString(const char *name, const char *value)
{
    Param *p = find_param(name);
    REQUIRE_SESSION();
    if (!p || !p->hasText || !value || (p->hasKeys && !has_key(p, value))) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    snprintf(p->text, TEXT_SIZE, "%s", value);
    return R_NO_ERROR;
}

static void append(char *json, size_t *used, const char *format, ...)
{
    va_list args;
    va_start(args, format);
    int written = vsnprintf(json + *used, JSON_SIZE - *used, format, args);
    va_end(args);
    *used += written > 0 && (size_t)written < JSON_SIZE - *used ? (size_t)written : 0;
}

static void append_string(char *json, size_t *used, const char *s, size_t length)
{
    append(json, used, "\"");
    for (size_t i = 0; i < length; i++) {
        append(json, used, strchr("\"\\", s[i]) ? "\\%c" : "%c", s[i]);
    }
    append(json, used, "\"");
}

/* All parameters of the current voice as JSON: a list of objects keyed by parameter name. */
EXPORT int vcmdGetParameters(char *parameters, int32_t *length)
{
    char json[JSON_SIZE];
    size_t used = 0;
    REQUIRE_SESSION();
    append(json, &used, "[");
    for (int i = 0; g.hasVoice && i < g.voice.paramCount; i++) {
        const Param *p = &g.voice.params[i];
        append(json, &used, "%s{\"%s\":{\"value\":%.9g,\"default\":%.9g,\"minvalue\":%.9g,\"maxvalue\":%.9g,\"unit\":\"%s\",\"typeController\":\"%s\"",
               i ? "," : "", p->name, p->value, p->def, p->min, p->max, p->unit, p->controller);
        if (p->hasText) {
            append(json, &used, ",\"stringValue\":");
            append_string(json, &used, p->text, strlen(p->text));
        }
        if (p->hasKeys) {
            append(json, &used, ",\"listOfKeys\":[");
            for (const char *k = p->keys; k; k = next_key(k)) {
                append(json, &used, k == p->keys ? "" : ",");
                append_string(json, &used, k, strcspn(k, ","));
            }
            append(json, &used, "]");
        }
        append(json, &used, "}}");
    }
    append(json, &used, "]");
    return put_string(json, parameters, (uint32_t *)length);
}

/* ---- logging ---- */

EXPORT int vcmdRegisterLogCallback(LogCallback callback, int32_t level)
{
    REQUIRE_SESSION();
    g.logCallback = callback;
    g.logLevel = level;
    return R_NO_ERROR;
}

EXPORT int vcmdSetLogLevel(int32_t level) { REQUIRE_SESSION(); g.logLevel = level; return R_NO_ERROR; }
EXPORT int vcmdEnableLogging(int32_t enabled) { REQUIRE_SESSION(); g.loggingEnabled = enabled != 0; return R_NO_ERROR; }
EXPORT int vcmdResetLogger(void) { REQUIRE_SESSION(); g.logCallback = NULL; return R_NO_ERROR; }
/* Messages reach the callback as they happen, so there is no queue to flush. */
EXPORT int vcmdFlushLogger(void) { REQUIRE_SESSION(); return R_NO_ERROR; }

/* ---- levels ---- */

#define GAIN_EXPORTS(Name, index) \
    EXPORT int vcmdEnable##Name##VolumeGain(int32_t enable) { REQUIRE_SESSION(); g.gainEnabled[index] = enable != 0; return R_NO_ERROR; } \
    EXPORT int vcmdIs##Name##VolumeGainEnabled(int32_t *enabled) { REQUIRE_SESSION(); *enabled = g.gainEnabled[index]; return R_NO_ERROR; } \
    EXPORT int vcmdSet##Name##VolumeGain(float gain) { REQUIRE_SESSION(); g.gain[index] = gain; return R_NO_ERROR; } \
    EXPORT int vcmdGet##Name##VolumeGain(float *gain) { REQUIRE_SESSION(); *gain = g.gain[index]; return R_NO_ERROR; }

GAIN_EXPORTS(Input, GAIN_INPUT)
GAIN_EXPORTS(Monitor, GAIN_MONITOR)
GAIN_EXPORTS(Streaming, GAIN_STREAMING)
GAIN_EXPORTS(VoiceChanger, GAIN_VOICE_CHANGER)

EXPORT int vcmdSetLevelMetersIntegrationTime(float time) { REQUIRE_SESSION(); g.integrationTime = time; return R_NO_ERROR; }
EXPORT int vcmdGetLevelMetersIntegrationTime(float *time) { REQUIRE_SESSION(); *time = g.integrationTime; return R_NO_ERROR; }

#define LEVEL_EXPORTS(Name, level) \
    EXPORT int vcmdGetMono##Name##Level(float *value) { REQUIRE_SESSION(); *value = g.metersEnabled ? g.level.mono : 0; return R_NO_ERROR; } \
    EXPORT int vcmdGetStereo##Name##Level(float *left, float *right) \
    { REQUIRE_SESSION(); *left = g.metersEnabled ? g.level.left : 0; *right = g.metersEnabled ? g.level.right : 0; return R_NO_ERROR; }

LEVEL_EXPORTS(AudioInput, input)
LEVEL_EXPORTS(AudioMonitorOutput, monitor)
LEVEL_EXPORTS(AudioStreamingOutput, streaming)

EXPORT int vcmdResetLevelMeters(void)
{
    REQUIRE_SESSION();
    g.input = g.monitor = g.streaming = (Level){ 0, 0, 0 };
    return R_NO_ERROR;
}

/* ---- processing, in place ---- */

static float get_sample(int type, const void *base, size_t i)
{
    switch (type) {
    case F_SHORT: return ((const int16_t *)base)[i] / 32768.0f;
    case F_BYTE: return (((const uint8_t *)base)[i] - 128) / 128.0f;
    default: return ((const float *)base)[i];
    }
}

static void put_sample(int type, void *base, size_t i, float x)
{
    switch (type) {
    case F_SHORT: ((int16_t *)base)[i] = (int16_t)lrintf(fminf(fmaxf(x * 32768.0f, -32768.0f), 32767.0f)); break;
    case F_BYTE: ((uint8_t *)base)[i] = (uint8_t)lrintf(fminf(fmaxf(x * 128.0f + 128.0f, 0.0f), 255.0f)); break;
    default: ((float *)base)[i] = x;
    }
}

static float applied_gain(int index) { return g.gainEnabled[index] ? g.gain[index] : 1.0f; }

/* The input gain, then the voice stage (unless bypassed or with no voice loaded), then mute. */
static float process_sample(float x)
{
    x *= applied_gain(GAIN_INPUT);
    if (!g.bypass && g.hasVoice) {
        x *= applied_gain(GAIN_VOICE_CHANGER);
    }
    return g.mute ? 0.0f : x;
}

static void set_level(Level *level, const double sums[2], size_t frames, float gain)
{
    level->left = gain * (float)sqrt(sums[0] / frames);
    level->right = gain * (float)sqrt(sums[1] / frames);
    level->mono = gain * (float)sqrt((sums[0] + sums[1]) / (2.0 * frames));
}

/* Processes frames from..to of one channel (right NULL) or two; frame f of a channel is at index f * step of its base.
 * The meters take the RMS of the input and of the output, the latter times the monitor and streaming gains. */
static int process(int type, void *left, void *right, size_t step, size_t from, size_t to)
{
    void *channels[2] = { left, right };
    double in[2] = { 0, 0 }, out[2] = { 0, 0 };
    REQUIRE_SESSION();
    for (int c = 0; c < (right ? 2 : 1); c++) {
        for (size_t f = from; f < to; f++) {
            float x = get_sample(type, channels[c], f * step), y = process_sample(x);
            put_sample(type, channels[c], f * step, y);
            in[c] += (double)x * x;
            out[c] += (double)y * y;
        }
    }
    g.loud = out[0] + out[1] > 0;
    if (g.metersEnabled && to > from) {
        if (!right) {
            in[1] = in[0];
            out[1] = out[0];
        }
        set_level(&g.input, in, to - from, 1.0f);
        set_level(&g.monitor, out, to - from, applied_gain(GAIN_MONITOR));
        set_level(&g.streaming, out, to - from, applied_gain(GAIN_STREAMING));
    }
    return R_NO_ERROR;
}

EXPORT int vcmdProcessBuffer(float *buffer, uint32_t nFrames) { return process(F_FLOAT, buffer, NULL, 1, 0, nFrames); }
EXPORT int vcmdProcessBufferShort(int16_t *buffer, uint32_t nFrames) { return process(F_SHORT, buffer, NULL, 1, 0, nFrames); }
EXPORT int vcmdProcessStereoBuffer(float *left, float *right, uint32_t nFrames) { return process(F_FLOAT, left, right, 1, 0, nFrames); }
EXPORT int vcmdProcessStereoBufferShort(int16_t *left, int16_t *right, uint32_t nFrames) { return process(F_SHORT, left, right, 1, 0, nFrames); }

EXPORT int vcmdProcessBufferUniversal(void *buffer, uint8_t flags, uint32_t offset, uint32_t nFrames)
{
    int type = flags & 0x0F;
    size_t size = type == F_FLOAT ? sizeof(float) : type == F_SHORT ? sizeof(int16_t) : 1;
    char *base = buffer;
    if (!buffer || (type != F_FLOAT && type != F_SHORT && type != F_BYTE)) {
        return REFUSE(R_NO_VALID_ARGUMENT);
    }
    if (flags & F_INTERLEAVED) {
        return process(type, base, base + size, 2, offset, nFrames);
    }
    if (flags & F_NON_INTERLEAVED) {
        return process(type, base, base + nFrames * size, 1, offset, nFrames);
    }
    return process(type, base, NULL, 1, offset, nFrames);
}

/* ---- the native Unity audio plug-in ---- */

/* The audio mixer's DSP plug-in processes through the engine while this is on; no mixer runs here. */
EXPORT void AudioDspPluginSetProcessing(int32_t enabled) { g_dspProcessing = enabled != 0; }

EXPORT void BelleliaSetInputProcessing(int32_t enabled) { g_belleliaProcessing = enabled != 0; }

/* The voice chat calls this with each captured buffer of 16-bit frames; it is processed in place while voice-chat
 * input processing is on and a session is open, and left as it is otherwise. */
static void after_capture_audio_read(int16_t *frames, int32_t frameCount, int32_t sampleRate, int32_t channelsPerFrame)
{
    (void)sampleRate;
    if (!g_belleliaProcessing || !frames || frameCount <= 0) {
        return;
    }
    if (channelsPerFrame == 1) {
        process(F_SHORT, frames, NULL, 1, 0, (size_t)frameCount);
    } else if (channelsPerFrame == 2) {
        process(F_SHORT, frames, frames + 1, 2, 0, (size_t)frameCount);
    }
}

EXPORT void *BelleliaGetAfterCaptureAudioReadCallbackPtr(void) { return (void *)after_capture_audio_read; }
