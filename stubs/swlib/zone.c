/*
 * Stand-in for the maker's native swlibDLL.dll: the ZoneDLL_* entry points that ZoneWrapper (Taltezo.SwlibWrapper) calls.
 * The zone spec layout is the stand-in's own (little-endian, no padding): mmsi u32, id u8, revision u8,
 * flags u8 (1 defined, 2 distribute), area type i32, shape i32, colour u8, origo lat/lon/alt f64,
 * circle radius f32, name and description each as a length byte and that many characters, polygon point
 * count u16 and each point as lat/lon f64, then the CRC-16/CCITT (u16) of all bytes before it.
 * Status codes: 0 done, 1 buffer too small or too short, 2 CRC mismatch, 3 more points than the zone holds.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { uint16_t capacity, count; double (*points)[2]; } Polygon;

typedef struct {
    uint32_t mmsi;
    uint8_t id, revision, colour;
    int defined, distribute, areaType, shape;
    double lat, lon, alt;
    float radius;
    char name[256], description[256];
    Polygon polygon;
} Zone;

typedef struct { uint8_t *buf; int size, pos; } Cursor;

static void put(Cursor *c, const void *p, int n)
{
    if (c->pos + n <= c->size)
        memcpy(c->buf + c->pos, p, n);
    c->pos += n;
}

static void get(Cursor *c, void *p, int n)
{
    if (c->pos + n <= c->size)
        memcpy(p, c->buf + c->pos, n);
    c->pos += n;
}

static uint16_t crc16(const uint8_t *p, int n)
{
    uint16_t crc = 0xFFFF;
    int i;
    while (n-- > 0) {
        crc ^= (uint16_t)(*p++ << 8);
        for (i = 0; i < 8; i++)
            crc = crc & 0x8000 ? (uint16_t)((crc << 1) ^ 0x1021) : (uint16_t)(crc << 1);
    }
    return crc;
}

static int put_spec(const Zone *z, uint8_t *buf, int size)
{
    Cursor c = { buf, size, 0 };
    uint8_t flags = (uint8_t)((z->defined ? 1 : 0) | (z->distribute ? 2 : 0));
    uint8_t nameLen = (uint8_t)strlen(z->name), descLen = (uint8_t)strlen(z->description);
    int32_t areaType = z->areaType, shape = z->shape;

    put(&c, &z->mmsi, 4);
    put(&c, &z->id, 1);
    put(&c, &z->revision, 1);
    put(&c, &flags, 1);
    put(&c, &areaType, 4);
    put(&c, &shape, 4);
    put(&c, &z->colour, 1);
    put(&c, &z->lat, 8);
    put(&c, &z->lon, 8);
    put(&c, &z->alt, 8);
    put(&c, &z->radius, 4);
    put(&c, &nameLen, 1);
    put(&c, z->name, nameLen);
    put(&c, &descLen, 1);
    put(&c, z->description, descLen);
    put(&c, &z->polygon.count, 2);
    put(&c, z->polygon.points, z->polygon.count * 16);
    return c.pos;
}

Zone *ZoneDLL_AllocateZone(uint16_t numberOfPoints)
{
    Zone *z = calloc(1, sizeof *z);
    if (z == NULL)
        return NULL;
    z->polygon.capacity = numberOfPoints;
    z->polygon.points = calloc(numberOfPoints ? numberOfPoints : 1, sizeof *z->polygon.points);
    return z;
}

void ZoneDLL_FreeZone(Zone *z)
{
    free(z->polygon.points);
    free(z);
}

uint32_t ZoneDLL_writeZoneSpecToBuffer(Zone *z, uint8_t *buffer, uint16_t bufferSize, int doUpdateCounter, uint16_t *bytesWritten)
{
    int n;
    uint16_t crc;

    *bytesWritten = 0;
    if (doUpdateCounter)
        z->revision++;
    n = put_spec(z, buffer, bufferSize);
    if (n + 2 > bufferSize)
        return 1;
    crc = crc16(buffer, n);
    memcpy(buffer + n, &crc, 2);
    *bytesWritten = (uint16_t)(n + 2);
    return 0;
}

uint32_t ZoneDLL_readZoneSpecFromBuffer(Zone *z, uint8_t *buffer, uint16_t bytesToRead)
{
    Cursor c = { buffer, bytesToRead, 0 };
    uint8_t flags = 0, nameLen = 0, descLen = 0;
    int32_t areaType = 0, shape = 0;
    uint16_t count = 0, crc = 0;

    get(&c, &z->mmsi, 4);
    get(&c, &z->id, 1);
    get(&c, &z->revision, 1);
    get(&c, &flags, 1);
    get(&c, &areaType, 4);
    get(&c, &shape, 4);
    get(&c, &z->colour, 1);
    get(&c, &z->lat, 8);
    get(&c, &z->lon, 8);
    get(&c, &z->alt, 8);
    get(&c, &z->radius, 4);
    get(&c, &nameLen, 1);
    memset(z->name, 0, sizeof z->name);
    get(&c, z->name, nameLen);
    get(&c, &descLen, 1);
    memset(z->description, 0, sizeof z->description);
    get(&c, z->description, descLen);
    get(&c, &count, 2);
    if (count > z->polygon.capacity)
        return 3;
    get(&c, z->polygon.points, count * 16);
    get(&c, &crc, 2);
    if (c.pos > bytesToRead)
        return 1;
    if (crc != crc16(buffer, c.pos - 2))
        return 2;
    z->defined = flags & 1;
    z->distribute = (flags & 2) != 0;
    z->areaType = areaType;
    z->shape = shape;
    z->polygon.count = count;
    return 0;
}

uint16_t ZoneDLL_GetCrc(Zone *z)
{
    int n = put_spec(z, NULL, 0);
    uint8_t *buf = malloc(n);
    uint16_t crc;

    put_spec(z, buf, n);
    crc = crc16(buf, n);
    free(buf);
    return crc;
}

uint32_t ZoneDLL_GetMmsi(Zone *z) { return z->mmsi; }
void ZoneDLL_SetMmsi(Zone *z, uint32_t mmsi) { z->mmsi = mmsi; }
uint8_t ZoneDLL_GetId(Zone *z) { return z->id; }
void ZoneDLL_SetId(Zone *z, uint8_t id) { z->id = id; }
const char *ZoneDLL_GetName(Zone *z) { return z->name; }
void ZoneDLL_SetName(Zone *z, const char *name) { snprintf(z->name, sizeof z->name, "%s", name ? name : ""); }
const char *ZoneDLL_GetDescription(Zone *z) { return z->description; }
void ZoneDLL_SetDescription(Zone *z, const char *description) { snprintf(z->description, sizeof z->description, "%s", description ? description : ""); }
int ZoneDLL_GetIsDefined(Zone *z) { return z->defined; }
void ZoneDLL_SetIsDefined(Zone *z, int isDefined) { z->defined = isDefined != 0; }
int ZoneDLL_GetDistribute(Zone *z) { return z->distribute; }
void ZoneDLL_SetDistribute(Zone *z, int doDistribute) { z->distribute = doDistribute != 0; }
int ZoneDLL_GetAreaType(Zone *z) { return z->areaType; }
void ZoneDLL_SetAreaType(Zone *z, int areaType) { z->areaType = areaType; }
int ZoneDLL_GetShape(Zone *z) { return z->shape; }
void ZoneDLL_SetShape(Zone *z, int shape) { z->shape = shape; }
void ZoneDLL_GetOrigo(Zone *z, double *lat, double *lon, double *altitude) { *lat = z->lat; *lon = z->lon; *altitude = z->alt; }
void ZoneDLL_SetOrigo(Zone *z, double lat, double lon, double altitude) { z->lat = lat; z->lon = lon; z->alt = altitude; }
float ZoneDLL_GetCircleRadius(Zone *z) { return z->radius; }
void ZoneDLL_SetCircleRadius(Zone *z, float radius) { z->radius = radius; }
uint8_t ZoneDLL_GetRevision(Zone *z) { return z->revision; }
void ZoneDLL_SetRevision(Zone *z, uint8_t revision) { z->revision = revision; }
uint8_t ZoneDLL_GetColorCode(Zone *z) { return z->colour; }
void ZoneDLL_SetColorCode(Zone *z, uint8_t colorCode) { z->colour = colorCode; }
Polygon *ZoneDLL_GetPolygon(Zone *z) { return &z->polygon; }

uint32_t ZoneDLL_SetPolygon(Zone *z, const Polygon *polygon)
{
    if (polygon->count > z->polygon.capacity)
        return 3;
    memcpy(z->polygon.points, polygon->points, polygon->count * sizeof *polygon->points);
    z->polygon.count = polygon->count;
    return 0;
}
