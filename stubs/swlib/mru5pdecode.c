/*
 * Stand-in for the maker's native swlibDLL.dll: the _Mru5pDecode_* entry points that MRUVDecoder (Taltezo.Sensors.MRUV)
 * imports. Its telegram formats are the stand-in's own:
 * NMEA-type (NMEAP, NMEAN, PFreeHeave, RDIADCP): "$<name>[,<token>],<field>,...[*hh]\r\n", the sentence
 * name from the description, the token field only when the description has a token, one comma field per
 * channel, hh the XOR of the characters between '$' and '*'.
 * Binary (the others): the token byte, each channel in its MRUVDataType (little-endian), then one byte
 * holding the sum of all bytes before it.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define MAX_CHANNELS 24

enum { NO_ERROR = 0, UNEXPECTED_TOKEN = 0x01011502, MISSING_DATA_ITEM = 0x01011504, CHECKSUM = 0x01011507,
       UNEXPECTED_NMEA = 0x0101150a };
enum { FNONE, FI8, FI16, FI32, FFLOAT, FBYTE, FWORD, FDOUBLE };

typedef struct { uint16_t source; uint8_t format; } DescEntry;
typedef struct { uint8_t token; const char *nmea; uint8_t channelCount; DescEntry channels[MAX_CHANNELS]; } DialogDesc;

#pragma pack(push, 1)
typedef struct { uint16_t source; uint8_t format; int32_t unstable; uint8_t value[8]; } OutEntry;
typedef struct { uint8_t channelCount; OutEntry channels[MAX_CHANNELS]; } OutData;
#pragma pack(pop)

static int size_of(uint8_t format)
{
    static const int sizes[] = { 0, 1, 2, 4, 4, 1, 2, 8 };
    return format <= FDOUBLE ? sizes[format] : 0;
}

static void store(uint8_t *value, uint8_t format, double v)
{
    union { int8_t i8; int16_t i16; int32_t i32; float f; uint8_t u8; uint16_t u16; double d; uint8_t raw[8]; } u;
    memset(&u, 0, sizeof u);
    switch (format) {
    case FI8: u.i8 = (int8_t)v; break;
    case FI16: u.i16 = (int16_t)v; break;
    case FI32: u.i32 = (int32_t)v; break;
    case FFLOAT: u.f = (float)v; break;
    case FBYTE: u.u8 = (uint8_t)v; break;
    case FWORD: u.u16 = (uint16_t)v; break;
    case FDOUBLE: u.d = v; break;
    }
    memcpy(value, u.raw, 8);
}

static void set_entry(OutEntry *e, const DescEntry *d)
{
    e->source = d->source;
    e->format = d->format;
    e->unstable = 0;
    memset(e->value, 0, sizeof e->value);
}

static uint32_t decode_nmea(const uint8_t *buffer, int32_t *bufLen, const DialogDesc *desc, OutData *out)
{
    char line[1024], *p, *star;
    size_t body, used;
    const char *name = desc->nmea ? desc->nmea : "";
    size_t n = strlen(name);
    int i, len = *bufLen < (int)sizeof line ? *bufLen : (int)sizeof line - 1;
    double v;

    memcpy(line, buffer, len);
    line[len] = '\0';
    body = strcspn(line, "\r\n");
    used = body + strspn(line + body, "\r\n");
    line[body] = '\0';
    if (line[0] != '$' || strncmp(line + 1, name, n) != 0 || (line[1 + n] != ',' && line[1 + n] != '*' && line[1 + n] != '\0'))
        return UNEXPECTED_NMEA;
    star = strchr(line, '*');
    if (star) {
        uint8_t sum = 0;
        for (p = line + 1; p < star; p++)
            sum ^= (uint8_t)*p;
        if (strlen(star + 1) < 2 || strtoul(star + 1, NULL, 16) != sum)
            return CHECKSUM;
        *star = '\0';
    }
    p = line + 1 + n;
    if (desc->token != 0) {
        if (*p != ',' || strtol(p + 1, &p, 10) != desc->token)
            return UNEXPECTED_TOKEN;
    }
    for (i = 0; i < desc->channelCount; i++) {
        char *q;
        if (*p != ',')
            return MISSING_DATA_ITEM;
        v = strtod(p + 1, &q);
        if (q == p + 1)
            return MISSING_DATA_ITEM;
        set_entry(&out->channels[i], &desc->channels[i]);
        store(out->channels[i].value, desc->channels[i].format, v);
        p = q;
    }
    out->channelCount = desc->channelCount;
    *bufLen = (int32_t)used;
    return NO_ERROR;
}

static uint32_t decode_binary(const uint8_t *buffer, int32_t *bufLen, const DialogDesc *desc, OutData *out)
{
    int i, n = 1;
    uint8_t sum = 0;
    const uint8_t *p = buffer + 1;

    if (*bufLen < 1 || buffer[0] != desc->token)
        return UNEXPECTED_TOKEN;
    for (i = 0; i < desc->channelCount; i++)
        n += size_of(desc->channels[i].format);
    if (*bufLen < n + 1)
        return MISSING_DATA_ITEM;
    for (i = 0; i < n; i++)
        sum += buffer[i];
    if (buffer[n] != sum)
        return CHECKSUM;
    for (i = 0; i < desc->channelCount; i++) {
        set_entry(&out->channels[i], &desc->channels[i]);
        memcpy(out->channels[i].value, p, size_of(desc->channels[i].format));
        p += size_of(desc->channels[i].format);
    }
    out->channelCount = desc->channelCount;
    *bufLen = n + 1;
    return NO_ERROR;
}

uint32_t _Mru5pDecode_NMEAP(const uint8_t *b, int32_t *l, const DialogDesc *d, OutData *o) { return decode_nmea(b, l, d, o); }
uint32_t _Mru5pDecode_NMEAN(const uint8_t *b, int32_t *l, const DialogDesc *d, OutData *o) { return decode_nmea(b, l, d, o); }
uint32_t _Mru5pDecode_PFreeHeave(const uint8_t *b, int32_t *l, const DialogDesc *d, OutData *o) { return decode_nmea(b, l, d, o); }
uint32_t _Mru5pDecode_RDIADCP(const uint8_t *b, int32_t *l, const DialogDesc *d, OutData *o) { return decode_nmea(b, l, d, o); }
uint32_t _Mru5pDecode_MRUNormal(const uint8_t *b, int32_t *l, const DialogDesc *d, OutData *o) { return decode_binary(b, l, d, o); }
uint32_t _Mru5pDecode_SOUNDER(const uint8_t *b, int32_t *l, const DialogDesc *d, OutData *o) { return decode_binary(b, l, d, o); }
uint32_t _Mru5pDecode_TSS1(const uint8_t *b, int32_t *l, const DialogDesc *d, OutData *o) { return decode_binary(b, l, d, o); }
uint32_t _Mru5pDecode_EM3000(const uint8_t *b, int32_t *l, const DialogDesc *d, OutData *o) { return decode_binary(b, l, d, o); }
uint32_t _Mru5pDecode_ATLAS(const uint8_t *b, int32_t *l, const DialogDesc *d, OutData *o) { return decode_binary(b, l, d, o); }
uint32_t _Mru5pDecode_Bin23(const uint8_t *b, int32_t *l, const DialogDesc *d, OutData *o) { return decode_binary(b, l, d, o); }
uint32_t _Mru5pDecode_Bin25(const uint8_t *b, int32_t *l, const DialogDesc *d, OutData *o) { return decode_binary(b, l, d, o); }
uint32_t _Mru5pDecode_Bin26(const uint8_t *b, int32_t *l, const DialogDesc *d, OutData *o) { return decode_binary(b, l, d, o); }
