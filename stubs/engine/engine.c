/*
 * Plain stand-in for the native engine Descension.dll, built with gcc into libDescension.so
 * beside DescendEd.exe (Mono maps Descension.dll to it). It draws nothing: it keeps a scene of
 * named game objects with components and a list of linked pools, and appends one line for each
 * call other than UpdateGame and the Get... queries, with its arguments, to engine.log in the
 * working folder. Pointers are logged as decimal numbers, strings in quotes.
 */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_CHILDREN 32
#define MAX_POOLS 64
#define COMPONENT_COUNT 2

/* A component is an XML tree: <Component><Type>NAME</Type>...</Component>. */
typedef struct Element
{
    char name[64];
    char text[256];
    int array;
    int count;
    struct Element *children[MAX_CHILDREN];
} Element;

typedef struct GameObject
{
    char name[256];
    unsigned count;
    struct GameObject **children;
    Element *components[COMPONENT_COUNT];
} GameObject;

static GameObject root_;
static unsigned created_ = 0;
static char *pools_[MAX_POOLS];
static int poolCount_ = 0;
static char xml_[8192];
static size_t xmlLength_ = 0;

static void log_(const char *format, ...)
{
    FILE *file = fopen("engine.log", "a");
    if (!file) return;
    va_list args;
    va_start(args, format);
    vfprintf(file, format, args);
    va_end(args);
    fputc('\n', file);
    fclose(file);
}

static unsigned long id_(const void *pointer)
{
    return (unsigned long)pointer;
}

static Element *element_(Element *parent, const char *name, const char *text)
{
    Element *element = calloc(1, sizeof(Element));
    snprintf(element->name, sizeof element->name, "%s", name);
    snprintf(element->text, sizeof element->text, "%s", text);
    if (parent && parent->count < MAX_CHILDREN) parent->children[parent->count++] = element;
    return element;
}

static void freeElement_(Element *element)
{
    for (int i = 0; i < element->count; i++) freeElement_(element->children[i]);
    free(element);
}

static void freeObject_(GameObject *object)
{
    for (unsigned i = 0; i < object->count; i++) freeObject_(object->children[i]);
    free(object->children);
    for (int i = 0; i < COMPONENT_COUNT; i++) freeElement_(object->components[i]);
    free(object);
}

/* Each object gets a Transform (a nested Position and a leaf) and an Info (a leaf, an array, and a
   Sprite holding one field: an array of animations, each a name and an array of frames). */
static GameObject *createGameObject_(const char *name, GameObject *parent)
{
    GameObject *object = calloc(1, sizeof(GameObject));
    snprintf(object->name, sizeof object->name, "%s", name);
    if (!parent) parent = &root_;
    parent->children = realloc(parent->children, (parent->count + 1) * sizeof(GameObject *));
    parent->children[parent->count++] = object;

    char number[32];
    snprintf(number, sizeof number, "%u", created_++);
    Element *transform = element_(NULL, "Component", "");
    element_(transform, "Type", "Transform");
    Element *position = element_(transform, "Position", "");
    element_(position, "X", number);
    element_(position, "Y", "0");
    element_(position, "Z", "0");
    element_(transform, "Scale", "1");
    object->components[0] = transform;

    Element *info = element_(NULL, "Component", "");
    element_(info, "Type", "Info");
    element_(info, "Layer", "0");
    Element *tags = element_(info, "Tags", "");
    tags->array = 1;
    element_(tags, "Child", name);
    element_(tags, "Child", "terrain");
    Element *animations = element_(element_(info, "Sprite", ""), "Animations", "");
    animations->array = 1;
    for (int i = 0; i < 2; i++)
    {
        Element *animation = element_(animations, "Child", "");
        element_(animation, "Name", i ? "walk" : "idle");
        Element *frames = element_(animation, "Frames", "");
        frames->array = 1;
        for (int f = 0; f <= i; f++) element_(frames, "Child", f ? "2" : "1");
    }
    object->components[1] = info;
    return object;
}

/* One game object for each name in a space-separated list. */
static void createGameObjects_(const char *names, GameObject *parent)
{
    char *copy = strdup(names);
    for (char *name = strtok(copy, " "); name; name = strtok(NULL, " ")) createGameObject_(name, parent);
    free(copy);
}

static void write_(const char *text)
{
    size_t length = strlen(text);
    if (xmlLength_ + length >= sizeof xml_) return;
    memcpy(xml_ + xmlLength_, text, length + 1);
    xmlLength_ += length;
}

static void writeEscaped_(const char *text)
{
    char c[2] = { 0, 0 };
    for (; *text; text++)
    {
        if (*text == '&') write_("&amp;");
        else if (*text == '<') write_("&lt;");
        else if (*text == '>') write_("&gt;");
        else
        {
            c[0] = *text;
            write_(c);
        }
    }
}

static void serialize_(const Element *element)
{
    write_("<");
    write_(element->name);
    if (element->array) write_(" type=\"array\"");
    write_(">");
    if (element->count == 0) writeEscaped_(element->text);
    for (int i = 0; i < element->count; i++) serialize_(element->children[i]);
    write_("</");
    write_(element->name);
    write_(">");
}

static void unescape_(const char *text, size_t length, char *out, size_t size)
{
    static const char *entities[][2] = { { "&amp;", "&" }, { "&lt;", "<" }, { "&gt;", ">" }, { "&quot;", "\"" }, { "&apos;", "'" } };
    size_t n = 0;
    for (size_t i = 0; i < length && n + 1 < size;)
    {
        size_t e = 0;
        while (text[i] == '&' && e < 5 && strncmp(text + i, entities[e][0], strlen(entities[e][0])) != 0) e++;
        if (text[i] == '&' && e < 5)
        {
            out[n++] = entities[e][1][0];
            i += strlen(entities[e][0]);
        }
        else out[n++] = text[i++];
    }
    out[n] = 0;
}

/* Reads the element that starts at p (on its '<') into element; returns what follows it. */
static const char *parse_(const char *p, Element *element)
{
    size_t length = strcspn(++p, " />");
    snprintf(element->name, sizeof element->name, "%.*s", (int)length, p);
    p += length;
    while (*p == ' ')
    {
        p++;
        if (strncmp(p, "type=\"array\"", 12) == 0) element->array = 1;
        p += strcspn(p, " />");
    }
    if (*p == '/') return p + 2;
    if (*p) p++;
    while (*p && strncmp(p, "</", 2) != 0)
    {
        if (*p == '<')
        {
            Element *child = element_(NULL, "", "");
            p = parse_(p, child);
            if (element->count < MAX_CHILDREN) element->children[element->count++] = child;
            else freeElement_(child);
        }
        else
        {
            length = strcspn(p, "<");
            unescape_(p, length, element->text, sizeof element->text);
            p += length;
        }
    }
    p += strcspn(p, ">");
    return *p ? p + 1 : p;
}

static Element *find_(Element *element, const char *name)
{
    for (int i = 0; i < element->count; i++)
        if (strcmp(element->children[i]->name, name) == 0) return element->children[i];
    return NULL;
}

/* Each leaf sets that field, an array replaces the whole array, and what is not named stays. */
static void merge_(Element *stored, Element *given)
{
    for (int i = 0; i < given->count; i++)
    {
        Element *from = given->children[i];
        Element *to = find_(stored, from->name);
        if (!to) continue;
        if (from->array)
        {
            for (int c = 0; c < to->count; c++) freeElement_(to->children[c]);
            memcpy(to->children, from->children, sizeof from->children);
            to->count = from->count;
            from->count = 0;
        }
        else if (from->count > 0) merge_(to, from);
        else snprintf(to->text, sizeof to->text, "%s", from->text);
    }
}

static void clearScene_(void)
{
    for (unsigned i = 0; i < root_.count; i++) freeObject_(root_.children[i]);
    free(root_.children);
    root_.children = NULL;
    root_.count = 0;
    created_ = 0;
    for (int i = 0; i < poolCount_; i++) free(pools_[i]);
    poolCount_ = 0;
}

int StartGame(void *handle)
{
    clearScene_();
    log_("StartGame %lu", id_(handle));
    return 0;
}

void UpdateGame(void)
{
}

void ShutdownGame(void)
{
    log_("ShutdownGame");
}

void ResizeWindow(float w, float h)
{
    log_("ResizeWindow %g %g", w, h);
}

void ReloadResources(int materials, int models)
{
    log_("ReloadResources %d %d", materials, models);
}

unsigned GetGameObjectCount(GameObject *parent)
{
    return (parent ? parent : &root_)->count;
}

GameObject *GetGameObject(GameObject *parent, unsigned index)
{
    if (!parent) parent = &root_;
    return index < parent->count ? parent->children[index] : NULL;
}

const char *GetGameObjectName(GameObject *object)
{
    return object->name;
}

int GetPoolFileCount(void)
{
    return poolCount_;
}

void GetPoolFilePath(int id, char *path)
{
    snprintf(path, 512, "%s", id >= 0 && id < poolCount_ ? pools_[id] : "");
}

void LinkPoolFile(const char *path)
{
    log_("LinkPoolFile \"%s\"", path);
    for (int i = 0; i < poolCount_; i++)
        if (strcmp(pools_[i], path) == 0) return;
    if (poolCount_ < MAX_POOLS) pools_[poolCount_++] = strdup(path);
}

void UnlinkPoolFile(const char *path)
{
    log_("UnlinkPoolFile \"%s\"", path);
    for (int i = 0; i < poolCount_; i++)
    {
        if (strcmp(pools_[i], path) != 0) continue;
        free(pools_[i]);
        pools_[i] = pools_[--poolCount_];
        return;
    }
}

unsigned GetComponentCount(void)
{
    return COMPONENT_COUNT;
}

Element *GetComponent(GameObject *object, int id)
{
    return object && id >= 0 && id < COMPONENT_COUNT ? object->components[id] : NULL;
}

const char *SerializeComponent(Element *component, int id)
{
    (void)id;
    xmlLength_ = 0;
    xml_[0] = 0;
    serialize_(component);
    return xml_;
}

void DeserializeComponent(Element *component, const char *data)
{
    log_("DeserializeComponent %lu \"%s\"", id_(component), data);
    Element *given = element_(NULL, "", "");
    parse_(data + strcspn(data, "<"), given);
    merge_(component, given);
    freeElement_(given);
}

void TerraformFill(const char *tiles, GameObject *parent)
{
    log_("TerraformFill \"%s\" %lu", tiles, id_(parent));
    createGameObjects_(tiles, parent);
}

void TerraformFringe(const char *sides, const char *corners, const char *fills, const char *knobs, float knobOffset, GameObject *parent)
{
    log_("TerraformFringe \"%s\" \"%s\" \"%s\" \"%s\" %g %lu", sides, corners, fills, knobs, knobOffset, id_(parent));
    createGameObjects_(sides, parent);
    createGameObjects_(corners, parent);
    createGameObjects_(fills, parent);
    createGameObjects_(knobs, parent);
}
