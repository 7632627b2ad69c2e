/*
 * APT.DLL stand-in. This is NOT the toolkit's native PDF engine, which is a whole engine and is
 * not rebuilt here: it parses and renders no PDF. It is a plain stand-in that lets the managed
 * library in src/ run under Mono on Linux, exporting the APTK_* calls that the library's jobs reach,
 * each with the signature of its delegate in ToolkitWrapper (C convention, UTF-16 strings, bools as
 * 4-byte ints).
 *
 * It does the bookkeeping that the managed code relies on, for real, from the caller's input:
 * - every handle it gives out is a live object; property calls are keyed by (object, code, index),
 *   so a value set is the value read (codes are those of src/APConstants.cs);
 * - a call that builds a document adds a line to the open output's record; CloseOutputFile writes
 *   the record as the output file (or keeps it as output memory). The record is a text file whose
 *   first line says that this stand-in wrote it; it is not a PDF;
 * - a call that reads a file checks that it exists and reads back the record that the stand-in
 *   wrote there (pages, info, rotation, labels).
 *
 * Results: opening a file gives 0, or -1 when it is missing or unreadable (-2 when it is not a
 * record of this stand-in); counts are returned as such, or -1; other status calls give 1, or a
 * negative value on failure, and set ExtendedErrorCode/Description/Location. Text has no font
 * metrics here: a character is half the font size wide and a line is one font size high.
 */
#include <cmath>
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <ctime>
#include <filesystem>
#include <fstream>
#include <map>
#include <memory>
#include <set>
#include <sstream>
#include <string>
#include <vector>
#include <strings.h>
#include <unistd.h>

#define EXPORT extern "C" __attribute__((visibility("default")))

typedef std::u16string ustr;
typedef const char16_t *wstr;
typedef void *H;

/* ---------- strings ---------- */

static ustr U(wstr p) { return p ? ustr(p) : ustr(); }

static std::string utf8(const ustr &s)
{
    std::string o;
    for (size_t i = 0; i < s.size(); i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < s.size()) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) o += (char)c;
        else if (c < 0x800) { o += (char)(0xC0 | c >> 6); o += (char)(0x80 | (c & 63)); }
        else if (c < 0x10000) { o += (char)(0xE0 | c >> 12); o += (char)(0x80 | (c >> 6 & 63)); o += (char)(0x80 | (c & 63)); }
        else { o += (char)(0xF0 | c >> 18); o += (char)(0x80 | (c >> 12 & 63)); o += (char)(0x80 | (c >> 6 & 63)); o += (char)(0x80 | (c & 63)); }
    }
    return o;
}
static std::string utf8(wstr p) { return utf8(U(p)); }

static ustr utf16(const std::string &s)
{
    ustr o;
    for (size_t i = 0; i < s.size();) {
        unsigned char b = s[i];
        uint32_t c; int n;
        if (b < 0x80) { c = b; n = 1; }
        else if (b >> 5 == 6) { c = b & 31; n = 2; }
        else if (b >> 4 == 14) { c = b & 15; n = 3; }
        else { c = b & 7; n = 4; }
        for (int k = 1; k < n && i + k < s.size(); k++) c = c << 6 | (s[i + k] & 63);
        i += n;
        if (c >= 0x10000) { c -= 0x10000; o += (char16_t)(0xD800 + (c >> 10)); o += (char16_t)(0xDC00 + (c & 0x3FF)); }
        else o += (char16_t)c;
    }
    return o;
}

/* A string handed to the caller: from this engine's allocator, freed by APTK_FreeMemory. */
static char16_t *give(const ustr &s)
{
    char16_t *r = (char16_t *)malloc((s.size() + 1) * sizeof(char16_t));
    memcpy(r, s.data(), s.size() * sizeof(char16_t));
    r[s.size()] = 0;
    return r;
}
static char16_t *give(const std::string &s) { return give(utf16(s)); }

static std::string num(double v)
{
    char b[64];
    snprintf(b, sizeof b, "%g", v);
    return b;
}

/* Record lines quote their strings: "a \"b\"\n" */
static std::string q(const std::string &s)
{
    std::string o = "\"";
    for (char c : s) {
        if (c == '"' || c == '\\') { o += '\\'; o += c; }
        else if (c == '\n') o += "\\n";
        else if (c == '\r') o += "\\r";
        else if (c == '\t') o += "\\t";
        else o += c;
    }
    return o + "\"";
}
static std::string q(wstr p) { return p ? q(utf8(p)) : std::string("null"); }

/* Splits a record line into words; quoted words are unescaped. */
static std::vector<std::string> words(const std::string &line)
{
    std::vector<std::string> w;
    size_t i = 0;
    while (i < line.size()) {
        if (line[i] == ' ') { i++; continue; }
        std::string t;
        if (line[i] == '"') {
            for (i++; i < line.size() && line[i] != '"'; i++) {
                if (line[i] == '\\' && i + 1 < line.size()) {
                    char c = line[++i];
                    t += c == 'n' ? '\n' : c == 'r' ? '\r' : c == 't' ? '\t' : c;
                } else t += line[i];
            }
            i++;
        } else {
            while (i < line.size() && line[i] != ' ') t += line[i++];
        }
        w.push_back(t);
    }
    return w;
}

static bool ieq(const std::string &a, const char *b) { return strcasecmp(a.c_str(), b) == 0; }

/* ---------- objects and their properties ---------- */

struct Val {
    enum Kind { None, Int, Real, Str } k = None;
    long long i = 0;
    double d = 0;
    ustr s;
};

struct Obj {
    int type;
    std::map<std::pair<int, int>, Val> props; /* (code, index) */
    explicit Obj(int t) : type(t) {}
    virtual ~Obj() {}
};

enum { T_TOOLKIT = 1, T_XMP, T_VIEW, T_ANNOTMGR, T_BOOKMARKMGR, T_FIELD, T_ANNOT, T_BOOKMARK, T_XML, T_T2P, T_PDFVAL };

static std::set<Obj *> g_live;
template <class T> static T *make(T *o) { g_live.insert(o); return o; }
static void drop(Obj *o) { if (g_live.erase(o)) delete o; }
template <class T> static T *as(H h, int type)
{
    Obj *o = (Obj *)h;
    return g_live.count(o) && o->type == type ? (T *)o : nullptr;
}

static void setI(Obj *o, int code, long long v, int idx = 0) { Val &x = o->props[{code, idx}]; x.k = Val::Int; x.i = v; }
static void setD(Obj *o, int code, double v, int idx = 0) { Val &x = o->props[{code, idx}]; x.k = Val::Real; x.d = v; }
static void setS(Obj *o, int code, wstr v, int idx = 0)
{
    if (!v) { o->props.erase({code, idx}); return; }
    Val &x = o->props[{code, idx}]; x.k = Val::Str; x.s = v;
}
static void setS(Obj *o, int code, const std::string &v, int idx = 0) { Val &x = o->props[{code, idx}]; x.k = Val::Str; x.s = utf16(v); }
static const Val *get(Obj *o, int code, int idx = 0)
{
    auto it = o->props.find({code, idx});
    return it == o->props.end() ? nullptr : &it->second;
}
static long long getI(Obj *o, int code, int idx = 0)
{
    const Val *v = get(o, code, idx);
    if (!v) return 0;
    if (v->k == Val::Int) return v->i;
    if (v->k == Val::Real) return (long long)v->d;
    return atoll(utf8(v->s).c_str());
}
static double getD(Obj *o, int code, int idx = 0)
{
    const Val *v = get(o, code, idx);
    if (!v) return 0;
    if (v->k == Val::Int) return (double)v->i;
    if (v->k == Val::Real) return v->d;
    return atof(utf8(v->s).c_str());
}
static bool hasS(Obj *o, int code, int idx = 0) { return get(o, code, idx) != nullptr; }
static std::string getS(Obj *o, int code, int idx = 0)
{
    const Val *v = get(o, code, idx);
    if (!v) return "";
    if (v->k == Val::Str) return utf8(v->s);
    if (v->k == Val::Int) return std::to_string(v->i);
    return num(v->d);
}
/* An unset string property reads back as NULL, which the managed side turns into null. */
static char16_t *giveProp(Obj *o, int code, int idx = 0) { return hasS(o, code, idx) ? give(getS(o, code, idx)) : nullptr; }

/* ---------- documents ---------- */

static const char *RECORD_MARK = "%APT.DLL stand-in record: not a PDF; each line is a call that built this document";

struct Page {
    float w = 612, h = 792;
    int rot = 0;
    std::vector<std::string> lines;
};

struct Doc {
    std::vector<std::string> head; /* document-level lines, in order */
    std::vector<Page> pages;
    std::map<std::string, std::string> info;   /* Title, Author, ... */
    std::map<std::string, std::string> custom; /* custom document info */

    std::string text() const
    {
        std::string o = std::string(RECORD_MARK) + "\n";
        for (auto &kv : info) o += "info " + kv.first + " " + q(kv.second) + "\n";
        for (auto &kv : custom) o += "custom " + q(kv.first) + " " + q(kv.second) + "\n";
        for (auto &l : head) o += l + "\n";
        for (auto &p : pages) {
            o += "page " + num(p.w) + " " + num(p.h) + " " + std::to_string(p.rot) + "\n";
            for (auto &l : p.lines) o += "  " + l + "\n";
        }
        return o;
    }
    /* Reads back a record; false when the text is not one. */
    bool parse(const std::string &t)
    {
        std::istringstream in(t);
        std::string line;
        if (!std::getline(in, line) || line != RECORD_MARK) return false;
        *this = Doc();
        while (std::getline(in, line)) {
            if (line.empty()) continue;
            if (line.compare(0, 2, "  ") == 0 && !pages.empty()) { pages.back().lines.push_back(line.substr(2)); continue; }
            auto w = words(line);
            if (w[0] == "info" && w.size() > 2) info[w[1]] = w[2];
            else if (w[0] == "custom" && w.size() > 2) custom[w[1]] = w[2];
            else if (w[0] == "page" && w.size() > 3) {
                Page p; p.w = atof(w[1].c_str()); p.h = atof(w[2].c_str()); p.rot = atoi(w[3].c_str());
                pages.push_back(p);
            } else head.push_back(line);
        }
        return true;
    }
    /* The words of the document-level lines that start with key. */
    std::vector<std::vector<std::string>> find(const char *key) const
    {
        std::vector<std::vector<std::string>> r;
        for (auto &l : head) { auto w = words(l); if (w[0] == key) r.push_back(w); }
        return r;
    }
};

static bool readFile(const std::string &path, std::string &out)
{
    std::ifstream f(path, std::ios::binary);
    if (!f) return false;
    std::ostringstream s;
    s << f.rdbuf();
    out = s.str();
    return true;
}
static bool writeFile(const std::string &path, const std::string &data)
{
    std::ofstream f(path, std::ios::binary | std::ios::trunc);
    if (!f) return false;
    f << data;
    return (bool)f;
}
static bool exists(const std::string &path) { std::error_code e; return std::filesystem::is_regular_file(path, e); }

/* ---------- the toolkit ---------- */

/* Info properties and the record keys they are written under. */
static const struct { int code; const char *key; } INFO[] = {
    {3079, "Title"}, {3070, "Author"}, {3078, "Subject"}, {3073, "Keywords"},
    {3072, "Creator"}, {3076, "Producer"}, {3071, "CreationDate"}, {3074, "ModDate"}};

struct Toolkit : Obj {
    Obj *xmp, *view, *annots, *bookmarks;
    /* output */
    bool outOpen = false, outToMemory = false;
    std::string outName;
    Doc out;
    int cur = -1; /* index of the current output page */
    std::string outMemory;
    bool hasOutMemory = false;
    /* input */
    bool inOpen = false;
    Doc in;
    std::string inName;
    std::string inMemory, imageMemory;
    /* state applied to pages */
    std::vector<std::string> header;
    std::vector<std::string> logos;
    std::vector<std::string> mergeQueue;
    float fontSize = 12, headerFontSize = 12;

    Toolkit() : Obj(T_TOOLKIT)
    {
        xmp = make(new Obj(T_XMP));
        view = make(new Obj(T_VIEW));
        annots = make(new Obj(T_ANNOTMGR));
        bookmarks = make(new Obj(T_BOOKMARKMGR));
        setS(this, 3080, "APT.DLL stand-in 1.0");
        setS(this, 3076, "APT.DLL stand-in");
        setD(this, 3043, 792);
        setD(this, 3044, 612);
    }
    ~Toolkit()
    {
        drop(xmp); drop(view); drop(annots); drop(bookmarks);
    }

    int fail(int code, const std::string &what, const std::string &where)
    {
        setI(this, 3177, code);
        setS(this, 3175, what);
        setS(this, 3176, where);
        return code;
    }
    void ok() { setI(this, 3177, 0); props.erase({3175, 0}); props.erase({3176, 0}); }

    /* Starts a page in the output, stamped with the current header lines. */
    Page &addPage(float w, float h, int rot)
    {
        Page p;
        p.w = w; p.h = h; p.rot = rot;
        out.pages.push_back(p);
        cur = (int)out.pages.size() - 1;
        for (auto &l : header) out.pages[cur].lines.push_back(l);
        return out.pages[cur];
    }
    Page &addPage() { return addPage((float)getD(this, 3044), (float)getD(this, 3043), (int)getI(this, 3062)); }
    /* The page that a call with this page number draws on: 0 is the current page. */
    Page &page(int n)
    {
        if (n > 0 && n <= (int)out.pages.size()) return out.pages[n - 1];
        if (cur < 0) addPage();
        return out.pages[cur];
    }
    void line(int pg, const std::string &l) { page(pg).lines.push_back(l); }
    void docLine(const std::string &l) { out.head.push_back(l); }

    int openOutput(const std::string &name, bool append)
    {
        out = Doc();
        cur = -1;
        outToMemory = ieq(name, "MEMORY");
        outName = name;
        if (append && !outToMemory && exists(name)) {
            std::string t;
            if (!readFile(name, t) || !out.parse(t)) return fail(-2, "Not a record of this stand-in: " + name, "OpenOutputFile");
            out.head.push_back("version");
            cur = (int)out.pages.size() - 1;
            for (auto &kv : out.info)
                for (auto &i : INFO) if (kv.first == i.key) setS(this, i.code, kv.second);
        } else if (!outToMemory) {
            std::ofstream f(name, std::ios::binary | std::ios::trunc);
            if (!f) return fail(-1, "Unable to open output file: " + name, "OpenOutputFile");
        }
        outOpen = true;
        ok();
        return 0;
    }
    void closeOutput()
    {
        if (!outOpen) return;
        for (auto &i : INFO)
            if (hasS(this, i.code)) out.info[i.key] = getS(this, i.code);
        if (out.pages.empty()) addPage();
        std::string t = out.text();
        if (outToMemory) { outMemory = t; hasOutMemory = true; }
        else writeFile(outName, t);
        outOpen = false;
        out = Doc();
        cur = -1;
    }

    /* Loads a record from a file, or from input memory when the name is MEMORY. */
    int load(const std::string &name, Doc &d, const char *where)
    {
        std::string t;
        if (ieq(name, "MEMORY")) t = inMemory;
        else if (!readFile(name, t)) return fail(-1, "Unable to find file: " + name, where);
        if (!d.parse(t)) return fail(-2, "Not a record of this stand-in: " + name, where);
        return 0;
    }
    int openInput(const std::string &name)
    {
        inOpen = false;
        int r = load(name, in, "OpenInputFile");
        if (r < 0) return r;
        inOpen = true;
        inName = name;
        ok();
        return 0;
    }
    /* Copies pages first..last (0 for the last) of a document into the output. */
    int copyPages(const Doc &d, int first, int last, const char *where)
    {
        int n = (int)d.pages.size();
        if (last <= 0 || last > n) last = last <= 0 ? n : last;
        if (first < 1 || first > n || last > n || first > last)
            return fail(-3, "Page range " + std::to_string(first) + "-" + std::to_string(last) + " is outside 1-" + std::to_string(n), where);
        for (int i = first; i <= last; i++) {
            const Page &src = d.pages[i - 1];
            Page &p = addPage(src.w, src.h, src.rot);
            p.lines.insert(p.lines.end(), src.lines.begin(), src.lines.end());
        }
        ok();
        return 1;
    }
};

static Toolkit *TK(H h) { return as<Toolkit>(h, T_TOOLKIT); }
/* The object of a property call: the toolkit itself when the caller passes -1 or the toolkit. */
static Obj *OBJ(H tk, H obj)
{
    if (obj == (H)-1 || obj == tk) return TK(tk);
    Obj *o = (Obj *)obj;
    return g_live.count(o) ? o : nullptr;
}

/* ---------- frame ---------- */

EXPORT H APTK_Initialize(wstr) { return make(new Toolkit()); }
EXPORT int APTK_Destroy(H tk)
{
    if (Toolkit *t = TK(tk)) drop(t);
    return 0;
}
EXPORT H APTK_FreeMemory(H, H p)
{
    free(p);
    return nullptr;
}
EXPORT H APTK_FreeBaseMemory(H p)
{
    free(p);
    return nullptr;
}
EXPORT H APTK_GetXMPManager(H tk) { Toolkit *t = TK(tk); return t ? t->xmp : nullptr; }
EXPORT H APTK_GetInitialViewInfo(H tk) { Toolkit *t = TK(tk); return t ? t->view : nullptr; }
EXPORT H APTK_GetAnnotManager(H tk) { Toolkit *t = TK(tk); return t ? t->annots : nullptr; }
EXPORT H APTK_GetBookmarkManager(H tk) { Toolkit *t = TK(tk); return t ? t->bookmarks : nullptr; }

/* Special codes of the toolkit's own generic property calls: each returns true when handled. */
static bool toolkitVD(Toolkit *t, int code)
{
    switch (code) {
    case 3027: t->header.clear(); t->docLine("ClearHeaderInfo"); return true;
    case 3028: t->logos.clear(); t->docLine("ClearLogosAndImages"); return true;
    case 3030: t->inOpen = false; t->in = Doc(); return true;
    case 3031: t->closeOutput(); return true;
    case 3033: t->header.push_back("ForceHeaderColorReset"); return true;
    case 3036: if (t->cur < 0) t->addPage(); t->addPage(); return true;
    case 3039: t->header.push_back("ResetHeaderTextColor"); return true;
    }
    return false;
}

static bool toolkitLong(Toolkit *t, int code, int v)
{
    switch (code) {
    case 3032: t->line(v, "ForceColorReset"); return true;
    case 3037:
        for (auto &l : t->logos) t->line(v, "PrintLogo " + q(l));
        return true;
    case 3040: t->line(v, "ResetTextColor"); return true;
    }
    return false;
}

EXPORT int APTK_SetPropertyVD(H tk, H obj, int code)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!t || !o) return 0;
    if (o == t && toolkitVD(t, code)) return 1;
    setI(o, code, 1);
    return 1;
}

EXPORT int APTK_SetPropertyLong(H tk, H obj, int code, int v)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!t || !o) return 0;
    if (o == t && toolkitLong(t, code, v)) return 1;
    setI(o, code, v);
    if (o == t && t->outOpen && code >= 3157) t->docLine("Set " + std::to_string(code) + " " + std::to_string(v));
    return 1;
}
EXPORT int APTK_SetPropertyShort(H tk, H obj, int code, short v)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!t || !o) return 0;
    setI(o, code, v);
    if (o == t) {
        static const std::map<int, const char *> recorded = {
            {3057, "SetFlattenedRotation"}, {3058, "SetDefaultDBMergeFlag"}, {3059, "SetHeaderRotation"},
            {3060, "SetHeaderTextBackground"}, {3061, "SetHeaderTextFillMode"}, {3062, "SetOutputRotation"},
            {3063, "SetTextFillMode"}, {3064, "SetTextRotation"}};
        auto it = recorded.find(code);
        if (it == recorded.end()) return 1;
        std::string l = std::string(it->second) + " " + std::to_string(v);
        if (code == 3059 || code == 3060 || code == 3061) t->header.push_back(l);
        else if (code == 3062) { t->docLine(l); for (auto &p : t->out.pages) p.rot = v; }
        else if (t->outOpen) t->line(0, l);
    }
    return 1;
}
EXPORT int APTK_SetPropertyFloat(H tk, H obj, int code, float v)
{
    Obj *o = OBJ(tk, obj);
    if (!TK(tk) || !o) return 0;
    setD(o, code, v);
    return 1;
}
EXPORT int APTK_SetPropertyDouble(H tk, H obj, int code, double v)
{
    Obj *o = OBJ(tk, obj);
    if (!TK(tk) || !o) return 0;
    setD(o, code, v);
    return 1;
}
EXPORT int APTK_SetPropertyString(H tk, int, H obj, int code, wstr v)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!t || !o) return 0;
    if (o == t && code == 3291) { t->mergeQueue.push_back(utf8(v)); return 1; }
    setS(o, code, v);
    return 1;
}
EXPORT int APTK_SetPropertyLong_Indexed(H tk, H obj, int idx, int code, int v)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!t || !o) return 0;
    if (o == t && code == 3062) { /* SetOutputRotation of one page */
        Page &p = t->page(idx);
        p.rot = v;
        return 1;
    }
    setI(o, code, v, idx);
    return 1;
}
EXPORT int APTK_SetPropertyFloat_Indexed(H tk, H obj, int idx, int code, float v)
{
    Obj *o = OBJ(tk, obj);
    if (!TK(tk) || !o) return 0;
    setD(o, code, v, idx);
    return 1;
}
EXPORT int APTK_SetPropertyString_Indexed(H tk, int, H obj, int idx, int code, wstr v)
{
    Obj *o = OBJ(tk, obj);
    if (!TK(tk) || !o) return 0;
    setS(o, code, v, idx);
    return 1;
}

EXPORT int APTK_GetPropertyLong(H tk, H obj, int code)
{
    Obj *o = OBJ(tk, obj);
    return TK(tk) && o ? (int)getI(o, code) : 0;
}
EXPORT int APTK_GetPropertyLong_Indexed(H tk, H obj, int idx, int code)
{
    Obj *o = OBJ(tk, obj);
    return TK(tk) && o ? (int)getI(o, code, idx) : 0;
}
EXPORT short APTK_GetPropertyShort(H tk, H obj, int code)
{
    Obj *o = OBJ(tk, obj);
    return TK(tk) && o ? (short)getI(o, code) : 0;
}
EXPORT float APTK_GetPropertyFloat(H tk, H obj, int code)
{
    Obj *o = OBJ(tk, obj);
    return TK(tk) && o ? (float)getD(o, code) : 0;
}
EXPORT float APTK_GetPropertyFloat_Indexed(H tk, H obj, int idx, int code)
{
    Obj *o = OBJ(tk, obj);
    return TK(tk) && o ? (float)getD(o, code, idx) : 0;
}
EXPORT double APTK_GetPropertyDouble(H tk, H obj, int code)
{
    Obj *o = OBJ(tk, obj);
    return TK(tk) && o ? getD(o, code) : 0;
}

static std::string romanOf(int n)
{
    static const struct { int v; const char *s; } R[] = {{1000, "m"}, {900, "cm"}, {500, "d"}, {400, "cd"}, {100, "c"}, {90, "xc"},
                                                         {50, "l"}, {40, "xl"}, {10, "x"}, {9, "ix"}, {5, "v"}, {4, "iv"}, {1, "i"}};
    std::string o;
    for (auto &r : R) while (n >= r.v) { o += r.s; n -= r.v; }
    return o;
}
/* The label of page n from the "PageLabels start end style first prefix" lines of a record. */
static std::string pageLabel(const Doc &d, int n)
{
    std::string label = std::to_string(n);
    for (auto &w : d.find("PageLabels")) {
        if (w.size() < 6) continue;
        int start = atoi(w[1].c_str()), end = atoi(w[2].c_str()), style = atoi(w[3].c_str()), first = atoi(w[4].c_str());
        if (n < start || (end > 0 && n > end)) continue;
        int v = first + n - start;
        std::string s;
        switch (style) {
        case 1: s = std::to_string(v); break;
        case 2: s = romanOf(v); break;
        case 3: s = romanOf(v); for (auto &c : s) c = (char)toupper(c); break;
        case 4: case 5: s = std::string((v - 1) / 26 + 1, (char)((style == 4 ? 'a' : 'A') + (v - 1) % 26)); break;
        }
        label = w[5] + s;
    }
    return label;
}

EXPORT char16_t *APTK_GetPropertyString(H tk, H obj, int code)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!t || !o) return nullptr;
    if (o == t) {
        if (code == 3081) { /* GetUniqueFileName */
            static int counter = 0;
            std::string name;
            do name = (std::filesystem::temp_directory_path() / ("aptk" + std::to_string(getpid()) + "_" + std::to_string(++counter) + ".pdf")).string();
            while (exists(name));
            return give(name);
        }
        if (code == 3168) { /* ExtractFontInformation: the fonts the output uses */
            std::set<std::string> fonts;
            for (auto &p : t->out.pages)
                for (auto &l : p.lines) { auto w = words(l); if (w.size() > 1 && (w[0] == "SetFont" || w[0] == "SetHeaderFont")) fonts.insert(w[1]); }
            std::string s;
            for (auto &f : fonts) s += (s.empty() ? "" : "\n") + f;
            return give(s);
        }
    }
    return giveProp(o, code);
}
EXPORT char16_t *APTK_GetPropertyString_Indexed(H tk, H obj, int idx, int code)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!t || !o) return nullptr;
    if (o == t && code == 3318) { /* GetPageLabel of the input */
        if (!t->inOpen || idx < 1 || idx > (int)t->in.pages.size()) return nullptr;
        return give(pageLabel(t->in, idx));
    }
    return giveProp(o, code, idx);
}

EXPORT int APTK_SetInfo(H tk, int, wstr title, wstr subject, wstr author, wstr keywords)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    setS(t, 3079, title);
    setS(t, 3078, subject);
    setS(t, 3070, author);
    setS(t, 3073, keywords);
    return 1;
}

/* SetCustomDocInfo (3134), SetInputPasswords (3130) and the other (string, string, short) calls. */
EXPORT H APTK_GetPropertyVDSSI(H tk, int, H obj, int code, wstr s1, wstr s2, short v)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!t || !o) return nullptr;
    if (o == t && code == 3134) { t->out.custom[utf8(s1)] = utf8(s2); return nullptr; }
    setS(o, code, s1, 0);
    setS(o, code, s2, 1);
    setI(o, code, v, 2);
    return nullptr;
}
/* GetCustomDocInfo (3092) and GetFormFieldDataByName (3093). */
EXPORT char16_t *APTK_GetPropertySS(H tk, int, H obj, int code, wstr s)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!t || !o) return nullptr;
    if (o == t && code == 3092) { /* the output's own, else the open input's */
        std::string k = utf8(s);
        for (const Doc *d : {&t->out, &t->in}) {
            auto it = d->custom.find(k);
            if (it != d->custom.end()) return give(it->second);
        }
    }
    return nullptr;
}

/* OEMString: kept with the toolkit; nothing reads it back. */
EXPORT H APTK_OEMString(H tk, int, wstr s1, wstr s2, wstr s3)
{
    if (Toolkit *t = TK(tk)) { setS(t, -1, s1, 0); setS(t, -1, s2, 1); setS(t, -1, s3, 2); }
    return nullptr;
}
