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
 *   wrote there (pages, info, rotation, labels, fields, annotations, bookmarks, metadata, security).
 * It does no cryptography: passwords and signatures are recorded as given, and a fingerprint is a
 * check sum. The database merge runs its queries on SQLite (see "database merge" below).
 * Dates cross as OLE Automation dates (a double), which is how Mono marshals a DateTime.
 *
 * Results: opening a file (or reading its info) gives 0, or -1 when it is missing or unreadable
 * (-2 when it is not a record of this stand-in, -3 when its password is wrong); counts are
 * returned as such, or -1; other status calls give 1, or a
 * negative value on failure, and set ExtendedErrorCode/Description/Location. Text has no font
 * metrics here: a character is half the font size wide and a line is one font size high.
 */
#include <algorithm>
#include <cmath>
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <ctime>
#include <filesystem>
#include <fstream>
#include <map>
#include <sqlite3.h>
#include <memory>
#include <mutex>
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
    std::map<std::pair<int, int>, ustr> owned; /* strings handed out that the caller never frees */
    explicit Obj(int t) : type(t) {}
    virtual ~Obj() {}
};

enum { T_TOOLKIT = 1, T_XMP, T_VIEW, T_ANNOTMGR, T_BOOKMARKMGR, T_FIELD, T_ANNOT, T_BOOKMARK, T_XML, T_T2P, T_PDFVAL };

/* The live handles. A toolkit that is not disposed is destroyed on the finalizer thread, so the
   set is guarded; each toolkit's own objects are used by one thread at a time. */
static std::set<Obj *> g_live;
static std::recursive_mutex g_lock;
static bool live(Obj *o) { std::lock_guard<std::recursive_mutex> l(g_lock); return g_live.count(o) != 0; }
template <class T> static T *make(T *o) { std::lock_guard<std::recursive_mutex> l(g_lock); g_live.insert(o); return o; }
static void drop(Obj *o)
{
    std::lock_guard<std::recursive_mutex> l(g_lock);
    if (g_live.erase(o)) delete o;
}
template <class T> static T *as(H h, int type)
{
    Obj *o = (Obj *)h;
    return live(o) && o->type == type ? (T *)o : nullptr;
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
/* A string that stays this object's until the same property is read again. */
static char16_t *keep(Obj *o, int code, int idx, const ustr &s)
{
    ustr &k = o->owned[{code, idx}];
    k = s;
    return (char16_t *)k.c_str();
}
/* An unset string property reads back as NULL, which the managed side turns into null.
   Annotations and bookmarks read their strings without freeing them, so theirs stay the engine's. */
static char16_t *giveProp(Obj *o, int code, int idx = 0)
{
    if (!hasS(o, code, idx)) return nullptr;
    return o->type == T_ANNOT || o->type == T_BOOKMARK ? keep(o, code, idx, utf16(getS(o, code, idx))) : give(getS(o, code, idx));
}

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

/* Takes the document-level lines that start with key off a record. */
static void dropHead(Doc &d, const std::string &key)
{
    for (auto it = d.head.begin(); it != d.head.end();) it = it->compare(0, key.size(), key) == 0 ? d.head.erase(it) : std::next(it);
}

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

/* A record's fingerprint: FNV-1a over its lines, its own fingerprint lines left out. This is a
   stand-in's check sum, not a cryptographic digest. */
static std::string digest(const std::string &text)
{
    std::istringstream in(text);
    std::string line;
    uint64_t h = 1469598103934665603ULL;
    while (std::getline(in, line)) {
        if (line.compare(0, 12, "Fingerprint ") == 0) continue;
        for (unsigned char c : line + "\n") { h ^= c; h *= 1099511628211ULL; }
    }
    char b[20];
    snprintf(b, sizeof b, "%016llx", (unsigned long long)h);
    return b;
}
static std::string fingerprint(const std::string &text) { return "Fingerprint " + digest(text) + "\n"; }

/* ---------- the toolkit ---------- */

struct Bk : Obj {
    Bk *parent = nullptr;
    std::vector<Obj *> kids;
    Bk() : Obj(T_BOOKMARK) {}
};
static void dropTree(std::vector<Obj *> &v)
{
    for (Obj *o : v) { dropTree(((Bk *)o)->kids); drop(o); }
    v.clear();
}

/* The XMP manager's metadata; the order of first setting is kept for the packet. */
struct Xmp : Obj {
    std::vector<std::pair<std::string, std::string>> namespaces, custom, user;
    std::map<int, std::string> doc; /* by XMPProperty */
    std::string packet, error;
    Xmp() : Obj(T_XMP) {}
};

struct Toolkit;
static void forgetObjects(Toolkit *t);
static void dropValue(Obj *v);
static void beforeClose(Toolkit *t);   /* records what the managers hold into the output */
static void afterOpenInput(Toolkit *t); /* forgets what was built from the previous input */
static void afterCopy(Toolkit *t, const Doc &d, int first, int last, int at); /* pages first..last now start at page at */
static int unlock(Toolkit *t, const Doc &d, const char *where); /* the input passwords against an encrypted record */
static int locked(Toolkit *t, const Doc &d, const char *where); /* -3 when they do not open it */
static void explored(Toolkit *t, int n, Page &p); /* input page n as Explorer left its objects */
static int duplexMode(Toolkit *t);               /* the input catalog's /ViewerPreferences /Duplex */

/* An object's properties as record words, " code.index kind value" each, and back. */
static std::string propsText(Obj *o)
{
    std::string r;
    for (auto &kv : o->props) {
        r += " " + std::to_string(kv.first.first) + "." + std::to_string(kv.first.second);
        const Val &v = kv.second;
        if (v.k == Val::Int) r += " i " + std::to_string(v.i);
        else if (v.k == Val::Real) r += " d " + num(v.d);
        else r += " s " + q(utf8(v.s));
    }
    return r;
}
static void propsParse(Obj *o, const std::vector<std::string> &w, size_t from)
{
    for (size_t i = from; i + 2 < w.size(); i += 3) {
        int code = atoi(w[i].c_str()), idx = atoi(w[i].c_str() + w[i].find('.') + 1);
        if (w[i + 1] == "i") setI(o, code, atoll(w[i + 2].c_str()), idx);
        else if (w[i + 1] == "d") setD(o, code, atof(w[i + 2].c_str()), idx);
        else setS(o, code, w[i + 2], idx);
    }
}

/* RemoveHyperLinks (3242, LinkType): 1 drops the external links, 2 the internal ones, 3 both. */
static bool removedLink(long long type, const std::string &l)
{
    bool external = l.compare(0, 10, "Hyperlink ") == 0 || l.compare(0, 13, "ExternalLink ") == 0 || l.compare(0, 11, "LaunchLink ") == 0;
    return ((type & 1) && external) || ((type & 2) && l.compare(0, 13, "InternalLink ") == 0);
}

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
    std::string inMemory, imageMemory;
    /* state applied to pages */
    std::vector<std::string> header;
    std::vector<std::string> logos;
    std::vector<std::string> mergeQueue;
    float fontSize = 12, headerFontSize = 12;
    /* annotations: those of the output, those loaded by Load, those read from the input */
    std::vector<Obj *> annotList, loadedAnnots, inAnnots;
    bool inAnnotsRead = false;
    int nextId = 1;
    /* the bookmark tree: its top level, and where the older Toolkit calls add */
    std::vector<Obj *> tops;
    Obj *bkLevel = nullptr, *bkLast = nullptr;
    bool hasRoot = false;
    /* the form: fields read from the input, and fields added to the output */
    std::vector<Obj *> fields;
    std::vector<Obj *> xmpFields; /* the results of GetXMPFieldInfo, kept while the manager lives */
    /* database merge */
    std::string masterConn, masterQuery;
    std::vector<std::pair<std::string, std::string>> related; /* connection, query */
    std::vector<bool> relatedMulti;
    std::vector<std::pair<std::string, std::string>> dbMap;   /* field, column */
    /* security and signatures: what the open output will carry, and the certificates found */
    std::string pendingEncrypt;
    std::vector<std::string> pendingSignatures;
    std::vector<std::string> foundCerts; /* signer names, numbered from 1 */
    /* the Explorer: the input's object table, and values made by Val_New_* */
    std::vector<Obj *> objects, newValues;
    bool objectsBuilt = false;

    Toolkit() : Obj(T_TOOLKIT)
    {
        xmp = make(new Xmp());
        view = make(new Obj(T_VIEW));
        setI(view, 3248, 1);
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
        for (auto *v : {&annotList, &inAnnots})
            for (Obj *o : *v) drop(o);
        dropTree(tops);
        for (Obj *f : fields) drop(f);
        for (Obj *f : xmpFields) drop(f);
        forgetObjects(this);
        for (Obj *v : newValues) dropValue(v);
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
        for (auto &l : header) {
            size_t mark = l.rfind(" #");
            if (l.compare(0, 12, "HeaderWPgNbr") == 0 && mark != std::string::npos) /* the page's number */
                out.pages[cur].lines.push_back(l.substr(0, mark) + " " + std::to_string(atoi(l.c_str() + mark + 2) + cur));
            else out.pages[cur].lines.push_back(l);
        }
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
    /* Page n (from 1) of the output exists, or is the first page, which a call on it starts. */
    bool hasPage(long long n) { return n == 1 || (n >= 1 && n <= (long long)out.pages.size()); }
    void docLine(const std::string &l) { out.head.push_back(l); }

    int openOutput(const std::string &name, bool append)
    {
        std::map<std::string, std::string> custom; /* given before the open, kept like the info */
        custom.swap(out.custom);
        out = Doc();
        cur = -1;
        outToMemory = ieq(name, "MEMORY");
        outName = name;
        if (append && !outToMemory && exists(name)) {
            std::string t;
            if (!readFile(name, t) || !out.parse(t)) return fail(-2, "Not a record of this stand-in: " + name, "OpenOutputFile");
            out.head.push_back("version " + std::to_string(out.pages.size()));
            cur = (int)out.pages.size() - 1;
            for (auto &kv : out.info)
                for (auto &i : INFO) if (kv.first == i.key) setS(this, i.code, kv.second);
        } else if (!outToMemory) {
            std::ofstream f(name, std::ios::binary | std::ios::trunc);
            if (!f) return fail(-1, "Unable to open output file: " + name, "OpenOutputFile");
        }
        for (auto &kv : custom) out.custom[kv.first] = kv.second;
        outOpen = true;
        ok();
        return 0;
    }
    void closeOutput()
    {
        if (!outOpen) return;
        beforeClose(this);
        for (auto &i : INFO)
            if (hasS(this, i.code)) out.info[i.key] = getS(this, i.code);
        if (out.pages.empty()) addPage();
        if (getI(this, 3146)) docLine("Linearized");
        for (auto &kv : props) { /* the settings that shape the output: 3157-3178 but the error, and PDFVersion */
            int c = kv.first.first;
            if ((c >= 3157 && c <= 3178 && (c < 3175 || c > 3177)) || c == 3065)
                docLine("Set " + std::to_string(c) + " " + (kv.second.k == Val::Str ? q(utf8(kv.second.s)) : std::to_string(kv.second.i)));
        }
        if (!pendingEncrypt.empty()) docLine(pendingEncrypt);
        for (auto &sig : pendingSignatures) docLine(sig);
        pendingEncrypt.clear();
        pendingSignatures.clear();
        std::string t = out.text();
        if (getI(this, 3019)) t += fingerprint(t);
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
    /* Loads a record whose content the call reads: an encrypted one needs the input passwords. */
    int loadContent(const std::string &name, Doc &d, const char *where)
    {
        int r = load(name, d, where);
        return r < 0 ? r : locked(this, d, where);
    }
    int openInput(const std::string &name)
    {
        inOpen = false;
        setI(this, 3056, 0); /* no key size is kept from the previous input */
        int r = load(name, in, "OpenInputFile");
        if (r < 0) return r;
        if ((r = unlock(this, in, "OpenInputFile")) < 0) { in = Doc(); return r; }
        inOpen = true;
        afterOpenInput(this);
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
        int at = (int)out.pages.size() + 1;
        for (int i = first; i <= last; i++) {
            Page src = d.pages[i - 1];
            if (&d == &in) explored(this, i, src);
            Page &p = addPage(src.w, src.h, src.rot);
            for (auto &l : src.lines) if (!removedLink(getI(this, 3242), l)) p.lines.push_back(l);
        }
        afterCopy(this, d, first, last, at);
        ok();
        return 1;
    }
};

static Toolkit *TK(H h) { return as<Toolkit>(h, T_TOOLKIT); }
/* The object of a property call: the toolkit itself when the caller passes -1, 0 or the toolkit;
   a manager itself when the manager is passed in the toolkit's place. */
static Obj *OBJ(H tk, H obj)
{
    bool self = obj == (H)-1 || obj == nullptr || obj == tk;
    if (TK(tk)) { if (self) return TK(tk); }
    else if (self) return live((Obj *)tk) ? (Obj *)tk : nullptr; /* a manager's own property */
    Obj *o = (Obj *)obj;
    return live(o) ? o : nullptr;
}

/* Form fields and database merge, defined further down. */
static int countFieldNames(Toolkit *t);
static void setFieldData(Toolkit *t, const std::string &name, const std::string &value, int leaveReadOnly);
static char16_t *fieldDataByName(Toolkit *t, const std::string &name);
static void deleteFields(Toolkit *t, const std::string &name, long long id);
static void resetFields(Toolkit *t);
static void listItemAdd(Obj *f, wstr display, wstr exportValue);
static void listItemDelete(Obj *f, int index);
static int loadMapFile(Toolkit *t, const std::string &path);
static std::string exportComments(Toolkit *t, int page);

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
    case 3030: t->inOpen = false; t->in = Doc(); afterOpenInput(t); return true;
    case 3031: t->closeOutput(); return true;
    case 3033: t->header.push_back("ForceHeaderColorReset"); return true;
    case 3036: if (t->cur < 0) t->addPage(); t->addPage(); return true;
    case 3039: t->header.push_back("ResetHeaderTextColor"); return true;
    case 3029: t->masterConn.clear(); t->masterQuery.clear(); t->related.clear(); t->relatedMulti.clear(); return true;
    case 3038: resetFields(t); return true;
    case 3230: t->pendingEncrypt.clear(); return true; /* ClearPDFSecurity */
    case 3034: if (t->bkLast) t->bkLevel = t->bkLast; return true; /* GotoNextBookmarkLevel */
    case 3035: if (t->bkLevel) t->bkLevel = ((Bk *)t->bkLevel)->parent; return true;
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
    if (!o) return 0;
    if (o == t && toolkitVD(t, code)) return 1;
    setI(o, code, 1);
    return 1;
}

EXPORT int APTK_SetPropertyLong(H tk, H obj, int code, int v)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    if (o == t && toolkitLong(t, code, v)) return 1;
    if (o->type == T_FIELD && code == 2064) { listItemDelete(o, v); return 1; }
    setI(o, code, v);
    return 1;
}
EXPORT int APTK_SetPropertyShort(H tk, H obj, int code, short v)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    if (o->type == T_FIELD && code == 3319) { setI(o, 2014, ((getI(o, 2014) + v) % 360 + 360) % 360); return 1; } /* RotateField */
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
        else if (code == 3057 || code == 3058) t->docLine(l);
        else if (t->outOpen) t->line(0, l);
    }
    return 1;
}
EXPORT int APTK_SetPropertyFloat(H tk, H obj, int code, float v)
{
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    setD(o, code, v);
    return 1;
}
EXPORT int APTK_SetPropertyDouble(H tk, H obj, int code, double v)
{
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    setD(o, code, v);
    return 1;
}
EXPORT int APTK_SetPropertyString(H tk, int, H obj, int code, wstr v)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    if (o == t && code == 3291) { t->mergeQueue.push_back(utf8(v)); return 1; }
    if (o == t && code == 3069) { /* WriteFingerprint */
        std::string text, name = utf8(v);
        if (!readFile(name, text)) return t->fail(-1, "Unable to find file: " + name, "WriteFingerprint");
        Doc d;
        if (!d.parse(text)) return t->fail(-2, "Not a record of this stand-in: " + name, "WriteFingerprint");
        dropHead(d, "Fingerprint ");
        text = d.text();
        return writeFile(name, text + fingerprint(text)) ? 1 : t->fail(-2, "Unable to write file: " + name, "WriteFingerprint");
    }
    setS(o, code, v);
    return 1;
}
EXPORT int APTK_SetPropertyLong_Indexed(H tk, H obj, int idx, int code, int v)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    if (o == t && code == 3062) { /* SetOutputRotation of one page */
        if (idx > 0 && !t->hasPage(idx)) return t->fail(-3, "No such page: " + std::to_string(idx), "SetOutputRotation");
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
    if (!o) return 0;
    setD(o, code, v, idx);
    return 1;
}
EXPORT int APTK_SetPropertyString_Indexed(H tk, int, H obj, int idx, int code, wstr v)
{
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    setS(o, code, v, idx);
    return 1;
}

static int toolkitGetLong(Toolkit *t, int code, int v);
EXPORT int APTK_GetPropertyLong(H tk, H obj, int code)
{
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    return o == TK(tk) ? toolkitGetLong(TK(tk), code, (int)getI(o, code)) : (int)getI(o, code);
}
EXPORT int APTK_GetPropertyLong_Indexed(H tk, H obj, int idx, int code)
{
    Obj *o = OBJ(tk, obj);
    return o ? (int)getI(o, code, idx) : 0;
}
EXPORT short APTK_GetPropertyShort(H tk, H obj, int code)
{
    Obj *o = OBJ(tk, obj);
    if (o && o == TK(tk) && code == 3049) return (short)countFieldNames(TK(tk)); /* CountFormFields */
    return o ? (short)getI(o, code) : 0;
}
EXPORT float APTK_GetPropertyFloat(H tk, H obj, int code)
{
    Obj *o = OBJ(tk, obj);
    return o ? (float)getD(o, code) : 0;
}
EXPORT float APTK_GetPropertyFloat_Indexed(H tk, H obj, int idx, int code)
{
    Obj *o = OBJ(tk, obj);
    return o ? (float)getD(o, code, idx) : 0;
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
    if (!o) return nullptr;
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
    if (!o) return nullptr;
    if (o == t && code == 3155) return give(exportComments(t, idx));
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
    if (!o) return nullptr;
    if (o == t && code == 3134) { t->out.custom[utf8(s1)] = utf8(s2); return nullptr; }
    if (o == t && code == 3131) { setFieldData(t, utf8(s1), utf8(s2), v); return nullptr; } /* SetFormFieldData */
    if (o->type == T_FIELD && code == 2065) { listItemAdd(o, s1, s2); return nullptr; }   /* ListItems.AddNew */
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
    if (!o) return nullptr;
    if (o == t && code == 3092) { /* the output's own, else the open input's */
        std::string k = utf8(s);
        for (const Doc *d : {&t->out, &t->in}) {
            auto it = d->custom.find(k);
            if (it != d->custom.end()) return give(it->second);
        }
    }
    if (o == t && code == 3093) return fieldDataByName(t, utf8(s));
    return nullptr;
}

/* OEMString: kept with the toolkit; nothing reads it back. */
EXPORT H APTK_OEMString(H tk, int, wstr s1, wstr s2, wstr s3)
{
    if (Toolkit *t = TK(tk)) { setS(t, -1, s1, 0); setS(t, -1, s2, 1); setS(t, -1, s3, 2); }
    return nullptr;
}

/* ---------- output ---------- */

EXPORT int APTK_OpenOutputFile(H tk, int, wstr name, int append)
{
    Toolkit *t = TK(tk);
    if (!t) return -1;
    if (!name) { /* no name: append to, or restart, the output already open */
        if (!append) { t->out.pages.clear(); t->cur = -1; }
        return t->outOpen ? 0 : t->fail(-1, "No output file is open", "OpenOutputFile");
    }
    return t->openOutput(utf8(name), append != 0);
}
EXPORT void APTK_NewPage(H tk, float w, float h, short rot)
{
    if (Toolkit *t = TK(tk)) t->addPage(w, h, rot);
}
EXPORT H APTK_GetOutputFileMemory(H tk, int *size)
{
    Toolkit *t = TK(tk);
    *size = 0;
    if (!t || !t->hasOutMemory) return nullptr;
    *size = (int)t->outMemory.size();
    char *m = (char *)malloc(t->outMemory.size() + 1);
    memcpy(m, t->outMemory.data(), t->outMemory.size());
    return m;
}
EXPORT int APTK_SetInputMemory(H tk, const char *data, int size)
{
    Toolkit *t = TK(tk);
    if (!t || !data || size < 0) return 0;
    t->inMemory.assign(data, size);
    return 1;
}
EXPORT int APTK_SetImageMemory(H tk, const char *data, int size)
{
    Toolkit *t = TK(tk);
    if (!t || !data || size < 0) return 0;
    t->imageMemory.assign(data, size);
    return 1;
}
EXPORT int APTK_AddToCoverStream(H tk, int, wstr data, int page)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    t->line(page, "AddToStream " + q(data));
    return 1;
}

/* ---------- input ---------- */

/* The version a record was at before each append: "version <pages before>" lines. */
static int versions(const Doc &d) { return 1 + (int)d.find("version").size(); }

EXPORT int APTK_GetPropertyLS(H tk, int, H obj, int code, wstr s)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    std::string name = utf8(s);
    Doc d;
    switch (o == t ? code : 0) {
    case 3083: /* IsFileLinearized */
        return t->load(name, d, "IsFileLinearized") == 0 && !d.find("Linearized").empty() ? 1 : 0;
    case 3084: { /* IsFingerprintValid: 1 when the record still matches, 0 when it changed, -2 with none */
        std::string text;
        if (!readFile(name, text)) return t->fail(-1, "Unable to find file: " + name, "IsFingerprintValid");
        size_t at = text.rfind("Fingerprint ");
        if (at == std::string::npos || (at > 0 && text[at - 1] != '\n')) return -2;
        return text.compare(at + 12, 16, digest(text)) == 0 ? 1 : 0;
    }
    case 3085: /* DeleteFile */
        if (std::remove(name.c_str()) != 0) return t->fail(-1, "Unable to delete file: " + name, "DeleteFile");
        return 1;
    case 3086: { /* GetPDFInfo: the file's info into the info properties */
        int r = t->loadContent(name, d, "GetPDFInfo");
        if (r < 0) return r;
        for (auto &i : INFO) {
            auto it = d.info.find(i.key);
            if (it != d.info.end()) setS(t, i.code, it->second);
            else t->props.erase({i.code, 0});
        }
        return 0;
    }
    case 3087: /* NumPages: of the file, or of the open input when no name is given */
        if (name.empty() && t->inOpen) return (int)t->in.pages.size();
        if (t->load(name, d, "NumPages") < 0) return -1;
        return (int)d.pages.size();
    case 3088: /* OpenOutputFile */
        return t->openOutput(name, false);
    case 3089: /* LoadDBMapFile */
        return loadMapFile(t, name);
    case 3090: /* SaveMemoryToDisk */
        if (!t->hasOutMemory) return t->fail(-1, "No output memory to save", "SaveMemoryToDisk");
        if (!writeFile(name, t->outMemory)) return t->fail(-2, "Unable to write file: " + name, "SaveMemoryToDisk");
        return 1;
    case 3295: /* GetVersionsCount */
        if (t->load(name, d, "GetVersionsCount") < 0) return -1;
        return versions(d);
    }
    setS(o, code, s);
    return 1;
}
EXPORT short APTK_GetPropertyIS(H tk, int, H obj, int code, wstr s)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    if (o == t && code == 3091) return (short)t->openInput(utf8(s));
    setS(o, code, s);
    return 1;
}
EXPORT short APTK_GetInputPageRotation(H tk, int page)
{
    Toolkit *t = TK(tk);
    if (!t || !t->inOpen || page < 1 || page > (int)t->in.pages.size()) return t ? (short)t->fail(-1, "No such input page", "GetInputPageRotation") : 0;
    return (short)t->in.pages[page - 1].rot;
}
/* Fills BoundingBoxLeft/Top/Width/Height (3239, 3240, 3241, 3238) from the page's media box. */
EXPORT int APTK_GetBoundingBox(H tk, int, wstr file, int page)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    Doc d;
    int r = t->load(utf8(file), d, "GetBoundingBox");
    if (r < 0) return r;
    if (page < 1 || page > (int)d.pages.size()) return t->fail(-3, "No such page", "GetBoundingBox");
    const Page &p = d.pages[page - 1];
    float box[4] = {0, 0, p.w, p.h};
    auto boxes = d.find("MediaBox"); /* the document's, then the page's own */
    for (auto &l : p.lines)
        if (l.compare(0, 9, "MediaBox ") == 0) { boxes.push_back(words(l)); boxes.back().push_back(std::to_string(page)); }
    for (auto &w : boxes)
        if (w.size() > 5 && (atoi(w[5].c_str()) == 0 || atoi(w[5].c_str()) == page))
            for (int i = 0; i < 4; i++) box[i] = (float)atof(w[i + 1].c_str());
    setD(t, 3239, box[0]);
    setD(t, 3240, box[3]);
    setD(t, 3241, box[2] - box[0]);
    setD(t, 3238, box[3] - box[1]);
    setI(t, 3051, (long long)box[0]); /* and the older short forms: BBLeft, BBTop, BBWidth, BBHeight */
    setI(t, 3052, (long long)box[3]);
    setI(t, 3053, (long long)(box[2] - box[0]));
    setI(t, 3050, (long long)(box[3] - box[1]));
    return 1;
}
/* Writes the record as it stood at an earlier version. */
EXPORT int APTK_RestoreFile(H tk, int, wstr in, wstr outName, int version)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    Doc d;
    int r = t->load(utf8(in), d, "RestoreFile");
    if (r < 0) return r;
    if (version < 1 || version > versions(d)) return t->fail(-3, "No such version", "RestoreFile");
    int seen = 0;
    for (size_t i = 0; i < d.head.size(); i++) {
        auto w = words(d.head[i]);
        if (w[0] == "version" && w.size() > 1 && ++seen == version) {
            d.pages.resize(atoi(w[1].c_str()));
            d.head.resize(i);
            break;
        }
    }
    if (!writeFile(utf8(outName), d.text())) return t->fail(-2, "Unable to write file", "RestoreFile");
    return 1;
}

/* ---------- page assembly ---------- */

EXPORT int APTK_CopyForm(H tk, int first, int last)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    if (!t->inOpen) return t->fail(-1, "No input file is open", "CopyForm");
    return t->copyPages(t->in, first, last, "CopyForm");
}
EXPORT int APTK_AddPageRange(H tk, int first, int last)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    if (!t->inOpen) return t->fail(-1, "No input file is open", "AddPageRange");
    return t->copyPages(t->in, first, last, "AddPageRange");
}
EXPORT int APTK_MergeFile(H tk, int, wstr file, int first, int last)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    Doc d;
    int r = t->loadContent(utf8(file), d, "MergeFile");
    return r < 0 ? r : t->copyPages(d, first, last, "MergeFile");
}
/* Merges the files queued by MergeFiles (code 3291), in order. */
EXPORT int APTK_MultiMerge(H tk, int)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    std::vector<std::string> names;
    names.swap(t->mergeQueue);
    for (auto &n : names) {
        Doc d;
        int r = t->loadContent(n, d, "MergeFiles");
        if (r < 0 || (r = t->copyPages(d, 1, 0, "MergeFiles")) < 0) return r;
    }
    return 1;
}
/* Places one page of a file on an output page: the stitched page's lines follow, marked "| ". */
EXPORT short APTK_StitchPDF(H tk, int, wstr file, int pageNumber, float x, float y, float w, float h, short rot, int pageNbr)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    Doc d;
    int r = t->loadContent(utf8(file), d, "StitchPDF");
    if (r < 0) return (short)r;
    if (pageNumber < 1 || pageNumber > (int)d.pages.size()) return (short)t->fail(-3, "No such page", "StitchPDF");
    Page &p = t->page(pageNbr);
    p.lines.push_back("StitchPDF " + q(utf8(file)) + " " + std::to_string(pageNumber) + " " + num(x) + " " + num(y) + " " + num(w) + " " + num(h) + " " + std::to_string(rot));
    for (auto &l : d.pages[pageNumber - 1].lines) p.lines.push_back("| " + l);
    return 1;
}

/* ---------- drawing ---------- */

static std::string nums(std::initializer_list<double> v)
{
    std::string o;
    for (double d : v) o += " " + num(d);
    return o;
}

EXPORT int APTK_PrintText(H tk, int, float x, float y, wstr text, int page)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    t->line(page, "PrintText" + nums({x, y}) + " " + q(text));
    return 1;
}
EXPORT int APTK_PrintMultilineText(H tk, int, wstr font, float size, float x, float y, float w, float h, wstr text, short align, int page)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    t->line(page, "PrintMultilineText " + q(font) + nums({size, x, y, w, h}) + " " + q(text) + " " + std::to_string(align));
    return 1;
}
/* SetFont (3128): the font of the page's text from here on. */
EXPORT short APTK_GetPropertyISFL(H tk, int, H obj, int code, wstr font, float size, int page)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    if (o == t && code == 3128) {
        t->fontSize = size;
        t->line(page, "SetFont " + q(font) + nums({size}));
        return 1;
    }
    setS(o, code, font);
    setD(o, code, size, 1);
    return 1;
}
/* SetFlattenedFont (3127) and SetHeaderFont (3129). */
EXPORT short APTK_GetPropertyISF(H tk, int, H obj, int code, wstr font, float size)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    if (o == t && code == 3129) {
        t->headerFontSize = size;
        t->header.push_back("SetHeaderFont " + q(font) + nums({size}));
        return 1;
    }
    if (o == t && code == 3127) t->docLine("SetFlattenedFont " + q(font) + nums({size}));
    setS(o, code, font);
    setD(o, code, size, 1);
    return 1;
}
/* GetTextWidth (3112) and GetTextHeight (3229), by the rule at the top of this file. */
static float measure(int code, const ustr &s, float size)
{
    if (code == 3229) {
        int lines = 1;
        for (char16_t c : s) lines += c == '\n';
        return size * lines;
    }
    return 0.5f * size * (float)s.size();
}
EXPORT float APTK_GetPropertyFSL(H tk, int, H, int code, wstr s, int page)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    float size = t->fontSize;
    if (page >= 1 && page <= (int)t->out.pages.size()) /* the last font set on the page named */
        for (auto &l : t->out.pages[page - 1].lines) {
            auto w = words(l);
            if (w.size() > 2 && w[0] == "SetFont") size = (float)atof(w[2].c_str());
        }
    return measure(code, U(s), size);
}
EXPORT float APTK_GetPropertyFS(H tk, int, H, int code, wstr s)
{
    Toolkit *t = TK(tk);
    return t ? measure(code, U(s), code == 3111 ? t->headerFontSize : t->fontSize) : 0;
}

static const std::map<int, const char *> COLOR_CALLS = {
    {3135, "SetTextColor"}, {3136, "SetTextColorCMYK"}, {3137, "SetTextStrokeColor"}, {3138, "SetTextStrokeColorCMYK"},
    {3139, "SetHeaderTextColor"}, {3140, "SetHeaderTextColorCMYK"}, {3141, "SetHeaderTextStrokeColor"},
    {3142, "SetHeaderTextStrokeColorCMYK"}, {3143, "SetFlattenedColorInfo"}, {3144, "SetFlattenedColorInfoCMYK"},
    {3257, "SetLineColor"}};

static void colorCall(Toolkit *t, int code, const std::vector<short> &v, int page)
{
    auto it = COLOR_CALLS.find(code);
    std::string l = it == COLOR_CALLS.end() ? "Set " + std::to_string(code) : it->second;
    for (short s : v) l += " " + std::to_string(s);
    if (code >= 3139 && code <= 3142) t->header.push_back(l);
    else if (code == 3143 || code == 3144) t->docLine(l);
    else t->line(page, l);
}
EXPORT H APTK_GetPropertyVDIIIIL(H tk, H, int code, short a, short b, short c, short d, int page)
{
    if (Toolkit *t = TK(tk)) colorCall(t, code, {a, b, c, d}, page);
    return nullptr;
}
EXPORT H APTK_GetPropertyVDIIII(H tk, H, int code, short a, short b, short c, short d)
{
    Toolkit *t = TK(tk);
    if (!t) return nullptr;
    if (code == 3257) colorCall(t, code, {a, b, c}, 0);
    else colorCall(t, code, {a, b, c, d}, 0);
    return nullptr;
}
EXPORT H APTK_GetPropertyVDIIIIIIIII(H tk, H, int code, short a, short b, short c, short d, short e, short f, short g, short h, short i)
{
    if (Toolkit *t = TK(tk)) colorCall(t, code, {a, b, c, d, e, f, g, h, i}, 0);
    return nullptr;
}
/* Type 0 is the text, 1 the header text; -1 for both values resets it. */
EXPORT int APTK_SetTransparency(H tk, int type, float stroke, float fill)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    std::string what = type == 1 ? "HeaderTextTransparency" : "TextTransparency";
    std::string l = stroke == -1 && fill == -1 ? "Reset" + what : "Set" + what + nums({stroke, fill});
    if (type == 1) t->header.push_back(l);
    else t->line(0, l);
    return 1;
}
EXPORT int APTK_MoveTo(H tk, float x, float y, int page)
{
    Toolkit *t = TK(tk);
    if (t) t->line(page, "MoveTo" + nums({x, y}));
    return t ? 1 : 0;
}
EXPORT int APTK_DrawTo(H tk, float x, float y, int page)
{
    Toolkit *t = TK(tk);
    if (t) t->line(page, "DrawTo" + nums({x, y}));
    return t ? 1 : 0;
}
EXPORT int APTK_LineWidth(H tk, float w, int page)
{
    Toolkit *t = TK(tk);
    if (t) t->line(page, "LineWidth" + nums({w}));
    return t ? 1 : 0;
}
EXPORT int APTK_GreyBar(H tk, float x, float y, float w, float h, float grey, int page)
{
    Toolkit *t = TK(tk);
    if (t) t->line(page, "GreyBar" + nums({x, y, w, h, grey}));
    return t ? 1 : 0;
}
static Obj *legacyBookmark(Toolkit *t, wstr title);
/* AddPostscriptComment (3124) and the other calls that take one string and return nothing. */
EXPORT H APTK_GetPropertyVDS(H tk, int, H obj, int code, wstr s)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!o) return nullptr;
    if (o == t && code == 3124) { t->line(0, "PostscriptComment " + q(s)); return nullptr; }
    if (o == t && code == 3122) { legacyBookmark(t, s); return nullptr; } /* AddTextBookmark */
    if (o == t && code == 3123) { deleteFields(t, utf8(s), 0); return nullptr; } /* DeleteFormField */
    setS(o, code, s);
    return nullptr;
}

/* ---------- headers ---------- */

EXPORT void APTK_SetHeaderText(H tk, int, float x, float y, wstr text)
{
    if (Toolkit *t = TK(tk)) t->header.push_back("HeaderText" + nums({x, y}) + " " + q(text));
}
/* The page number is added when the header is stamped on a page (see Toolkit::addPage). */
EXPORT void APTK_SetHeaderWPgNbr(H tk, int, float x, float y, wstr text, int first)
{
    if (Toolkit *t = TK(tk)) t->header.push_back("HeaderWPgNbr" + nums({x, y}) + " " + q(text) + " #" + std::to_string(first));
}
EXPORT void APTK_SetHeaderMultilineText(H tk, int, wstr font, float size, float x, float y, float w, float h, wstr text, short align)
{
    if (Toolkit *t = TK(tk)) t->header.push_back("HeaderMultilineText " + q(font) + nums({size, x, y, w, h}) + " " + q(text) + " " + std::to_string(align));
}
EXPORT void APTK_SetHeaderHLine(H tk, float x1, float x2, float y, float w)
{
    if (Toolkit *t = TK(tk)) t->header.push_back("HeaderHLine" + nums({x1, x2, y, w}));
}
EXPORT void APTK_SetHeaderVLine(H tk, float y1, float y2, float x, float w)
{
    if (Toolkit *t = TK(tk)) t->header.push_back("HeaderVLine" + nums({y1, y2, x, w}));
}
EXPORT void APTK_SetHeaderGreyBar(H tk, float x, float y, float w, float h, float grey)
{
    if (Toolkit *t = TK(tk)) t->header.push_back("HeaderGreyBar" + nums({x, y, w, h, grey}));
}

/* ---------- images ---------- */

static const std::map<int, const char *> IMAGE_CALLS = {
    {3113, "ImageToPDF"}, {3114, "JPEGToPDF"}, {3115, "TIFFToPDF"}, {3116, "PrintImage"}, {3117, "PrintJPEG"},
    {3118, "PrintTIFF"}, {3119, "SetHeaderImage"}, {3120, "SetHeaderJPEG"}, {3121, "SetHeaderTIFF"}};

/* An image is a readable file, or the image memory when the name is MEMORY. */
static int checkImage(Toolkit *t, const std::string &name, const char *where)
{
    if (ieq(name, "MEMORY") ? t->imageMemory.empty() : !exists(name)) return t->fail(-1, "Unable to find image: " + name, where);
    return 0;
}
static int placeImage(Toolkit *t, int code, const std::string &file, float x, float y, float w, float h, bool ratio, int page)
{
    const char *what = IMAGE_CALLS.count(code) ? IMAGE_CALLS.at(code) : "Image";
    int r = checkImage(t, file, what);
    if (r < 0) return r;
    std::string l = std::string(what) + " " + q(file) + nums({x, y, w, h}) + (ratio ? " 1" : " 0");
    if (code >= 3119) t->header.push_back(l);
    else t->line(page, l);
    return 1;
}
EXPORT int APTK_GetPropertyLSFFFFLL(H tk, int, H, int code, wstr file, float x, float y, float w, float h, int ratio, int page)
{
    Toolkit *t = TK(tk);
    return t ? placeImage(t, code, utf8(file), x, y, w, h, ratio != 0, page) : 0;
}
EXPORT int APTK_GetPropertyLSFFFFL(H tk, int, H, int code, wstr file, float x, float y, float w, float h, int ratio)
{
    Toolkit *t = TK(tk);
    return t ? placeImage(t, code, utf8(file), x, y, w, h, ratio != 0, 0) : 0;
}
/* ImageToPDF, JPEGToPDF, TIFFToPDF: a one-page document holding the image. */
EXPORT int APTK_GetPropertyLSS(H tk, int, H, int code, wstr image, wstr pdf, int ignoreOrientation, int ignoreCompression)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    const char *what = IMAGE_CALLS.count(code) ? IMAGE_CALLS.at(code) : "Image";
    std::string name = utf8(image);
    int r = checkImage(t, name, what);
    if (r < 0) return r;
    Doc d;
    d.pages.push_back(Page());
    d.pages[0].lines.push_back(std::string(what) + " " + q(name) + " " + std::to_string(ignoreOrientation) + " " + std::to_string(ignoreCompression));
    if (!writeFile(utf8(pdf), d.text())) return t->fail(-2, "Unable to write file", what);
    return 1;
}
/* Logos are printed on a page by PrintLogo (3037); returns the logo's number. */
EXPORT int APTK_AddLogo(H tk, int, wstr file, int background)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    std::string name = utf8(file);
    int r = checkImage(t, name, "AddLogo");
    if (r < 0) return r;
    t->logos.push_back(name + (background ? " background" : ""));
    return (int)t->logos.size();
}

/* ---------- page boxes and labels ---------- */

static int box(H tk, const char *what, float a, float b, float c, float d, long long page)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    std::string l = std::string(what) + nums({a, b, c, d});
    if (page <= 0) t->docLine(l + " 0"); /* 0 or negative: all pages */
    else if (!t->hasPage(page)) return t->fail(-3, "No such page: " + std::to_string(page), what);
    else t->line((int)page, l);
    return 1;
}
EXPORT int APTK_SetOutputMediaBox(H tk, float a, float b, float c, float d, long long page) { return box(tk, "MediaBox", a, b, c, d, page); }
EXPORT int APTK_SetOutputCropBox(H tk, float a, float b, float c, float d, long long page) { return box(tk, "CropBox", a, b, c, d, page); }
EXPORT int APTK_SetOutputArtBox(H tk, float a, float b, float c, float d, long long page) { return box(tk, "ArtBox", a, b, c, d, page); }
EXPORT int APTK_SetOutputBleedBox(H tk, float a, float b, float c, float d, long long page) { return box(tk, "BleedBox", a, b, c, d, page); }
EXPORT int APTK_SetOutputTrimBox(H tk, float a, float b, float c, float d, long long page) { return box(tk, "TrimBox", a, b, c, d, page); }

EXPORT int APTK_SetOutputPageLabels(H tk, int, int start, int end, int style, int first, wstr prefix)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    t->docLine("PageLabels " + std::to_string(start) + " " + std::to_string(end) + " " + std::to_string(style) + " " + std::to_string(first) + " " + q(prefix ? utf8(prefix) : ""));
    return 1;
}

/* ---------- PDF dates ---------- */

/* Dates cross as OLE Automation dates: days since 1899-12-30, the time of day as the fraction. */
static long long daysFromCivil(int y, int m, int d)
{
    y -= m <= 2;
    long long era = (y >= 0 ? y : y - 399) / 400;
    long long yoe = y - era * 400, doy = (153 * (m + (m > 2 ? -3 : 9)) + 2) / 5 + d - 1, doe = yoe * 365 + yoe / 4 - yoe / 100 + doy;
    return era * 146097 + doe - 719468;
}
static void civilFromDays(long long z, int &y, int &m, int &d)
{
    z += 719468;
    long long era = (z >= 0 ? z : z - 146096) / 146097, doe = z - era * 146097;
    long long yoe = (doe - doe / 1460 + doe / 36524 - doe / 146096) / 365, doy = doe - (365 * yoe + yoe / 4 - yoe / 100);
    long long mp = (5 * doy + 2) / 153;
    d = (int)(doy - (153 * mp + 2) / 5 + 1);
    m = (int)(mp < 10 ? mp + 3 : mp - 9);
    y = (int)(yoe + era * 400 + (m <= 2));
}
static const long long OA_EPOCH = daysFromCivil(1899, 12, 30);

EXPORT char16_t *APTK_ToPDFDate(H tk, double oa)
{
    if (!TK(tk)) return nullptr;
    /* whole days, and the fraction as the time of day even when the days are negative */
    long long days = (long long)std::trunc(oa), rest = llround(std::fabs(oa - std::trunc(oa)) * 86400.0);
    if (rest == 86400) { rest = 0; days++; }
    int y, m, d;
    civilFromDays(OA_EPOCH + days, y, m, d);
    char b[40];
    snprintf(b, sizeof b, "D:%04d%02d%02d%02d%02d%02d", y, m, d, (int)(rest / 3600), (int)(rest / 60 % 60), (int)(rest % 60));
    return give(std::string(b));
}
/* Reads D:YYYYMMDDHHmmSS; missing parts take their first value, a time zone is ignored. */
EXPORT double APTK_FromPDFDate(H tk, int, wstr s)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    std::string v = utf8(s);
    if (v.compare(0, 2, "D:") == 0) v = v.substr(2);
    int part[6] = {0, 1, 1, 0, 0, 0}, len[6] = {4, 2, 2, 2, 2, 2};
    size_t pos = 0;
    for (int i = 0; i < 6 && pos + len[i] <= v.size() && isdigit((unsigned char)v[pos]); pos += len[i], i++)
        part[i] = atoi(v.substr(pos, len[i]).c_str());
    if (pos < 4) { t->fail(-1, "Not a PDF date: " + utf8(s), "FromPDFDate"); return 0; }
    double days = (double)(daysFromCivil(part[0], part[1], part[2]) - OA_EPOCH), time = (part[3] * 3600 + part[4] * 60 + part[5]) / 86400.0;
    return days < 0 ? days - time : days + time;
}

/* ---------- annotations ---------- */

/* Kinds as AnnotationType numbers them (code 3264). */
static const char *ANNOT_KINDS[] = {"", "Line", "Square", "Circle", "Polygon", "PolyLine", "Highlight", "Underline", "StrikeOut", "Caret", "FreeText"};
enum { A_LINE = 1, A_SQUARE, A_CIRCLE, A_POLYGON, A_POLYLINE, A_HIGHLIGHT, A_UNDERLINE, A_STRIKEOUT, A_CARET, A_FREETEXT };
/* The popup's rectangle and open state are kept under these internal codes. */
enum { POPUP_X = -10, POPUP_Y, POPUP_W, POPUP_H, POPUP_OPEN };

static Obj *newAnnot(Toolkit *t, int kind, int page, wstr name, wstr color)
{
    Obj *a = make(new Obj(T_ANNOT));
    setI(a, 3264, kind);
    setI(a, 3265, t->nextId++);
    setI(a, 3287, page);
    setS(a, 3266, name);
    setS(a, 3270, color);
    setD(a, 3274, 1);
    t->annotList.push_back(a);
    return a;
}
static void setRect(Obj *a, float x, float y, float w, float h)
{
    setD(a, 3279, x); setD(a, 3280, y); setD(a, 3281, w); setD(a, 3282, h);
}
/* Stores count values of a vertex array (code 3276, then 3277 by index) and their bounds as the rectangle. */
static void setVertices(Obj *a, const float *v, int count)
{
    setI(a, 3276, count);
    float x0 = 0, y0 = 0, x1 = 0, y1 = 0;
    for (int i = 0; i < count; i++) {
        setD(a, 3277, v[i], i);
        float &lo = i % 2 ? y0 : x0, &hi = i % 2 ? y1 : x1;
        if (i < 2 || v[i] < lo) lo = v[i];
        if (i < 2 || v[i] > hi) hi = v[i];
    }
    setRect(a, x0, y0, x1 - x0, y1 - y0);
}
static void setStroke(Obj *a, wstr icolor, float thickness, int style)
{
    setS(a, 3271, icolor); setD(a, 3272, thickness); setI(a, 3273, style);
}

static Obj *vertexAnnot(H tk, int kind, int page, const float *v, int values, wstr name, wstr color)
{
    Toolkit *t = TK(tk);
    if (!t) return nullptr;
    Obj *a = newAnnot(t, kind, page, name, color);
    setVertices(a, v, values);
    return a;
}
EXPORT H APTK_AddHighlight(H tk, int, int page, const float *v, int points, wstr name, wstr color)
{
    return vertexAnnot(tk, A_HIGHLIGHT, page, v, points * 2, name, color);
}
EXPORT H APTK_AddStrikeout(H tk, int, int page, const float *v, int points, wstr name, wstr color)
{
    return vertexAnnot(tk, A_STRIKEOUT, page, v, points * 2, name, color);
}
EXPORT H APTK_AddUnderline(H tk, int, int page, const float *v, int points, wstr name, wstr color)
{
    return vertexAnnot(tk, A_UNDERLINE, page, v, points * 2, name, color);
}
EXPORT H APTK_AddLine(H tk, int, int page, const float *v, wstr name, wstr color, wstr icolor, float thickness, int style, int start, int end)
{
    Obj *a = vertexAnnot(tk, A_LINE, page, v, 4, name, color);
    if (a) { setStroke(a, icolor, thickness, style); setI(a, 3275, start, 1); setI(a, 3275, end, 0); }
    return a;
}
EXPORT H APTK_AddPolygon(H tk, int, int page, const float *v, int points, wstr name, wstr color, wstr icolor, float thickness, int style)
{
    Obj *a = vertexAnnot(tk, A_POLYGON, page, v, points * 2, name, color);
    if (a) setStroke(a, icolor, thickness, style);
    return a;
}
EXPORT H APTK_AddPolyline(H tk, int, int page, const float *v, int points, wstr name, wstr color, wstr icolor, float thickness, int style, int start, int end)
{
    Obj *a = vertexAnnot(tk, A_POLYLINE, page, v, points * 2, name, color);
    if (a) { setStroke(a, icolor, thickness, style); setI(a, 3275, start, 1); setI(a, 3275, end, 0); }
    return a;
}
static H boxAnnot(H tk, int kind, int page, float x, float y, float w, float h, wstr name, wstr color, wstr icolor, float thickness, int style)
{
    Toolkit *t = TK(tk);
    if (!t) return nullptr;
    Obj *a = newAnnot(t, kind, page, name, color);
    setRect(a, x, y, w, h);
    setStroke(a, icolor, thickness, style);
    return a;
}
EXPORT H APTK_AddCircle(H tk, int, int page, float x, float y, float w, float h, wstr name, wstr color, wstr icolor, float thickness, int style)
{
    return boxAnnot(tk, A_CIRCLE, page, x, y, w, h, name, color, icolor, thickness, style);
}
EXPORT H APTK_AddSquare(H tk, int, int page, float x, float y, float w, float h, wstr name, wstr color, wstr icolor, float thickness, int style)
{
    return boxAnnot(tk, A_SQUARE, page, x, y, w, h, name, color, icolor, thickness, style);
}
EXPORT H APTK_AddFreeText(H tk, int, int page, float x, float y, float w, float h, wstr name, wstr color, wstr icolor, float thickness, int style, wstr text)
{
    Obj *a = (Obj *)boxAnnot(tk, A_FREETEXT, page, x, y, w, h, name, color, icolor, thickness, style);
    if (a) setS(a, 3267, text);
    return a;
}
EXPORT H APTK_AddCaret(H tk, int, int page, float x, float y, float w, float h, wstr color, wstr name)
{
    Toolkit *t = TK(tk);
    if (!t) return nullptr;
    Obj *a = newAnnot(t, A_CARET, page, name, color);
    setRect(a, x, y, w, h);
    return a;
}

/* Vertices are rewritten as RemoveAnnotationVertices, the count and values, then a check. */
EXPORT int APTK_RemoveAnnotationVertices(H tk, H annot)
{
    Obj *a = OBJ(tk, annot);
    if (!a || a->type != T_ANNOT) return 0;
    for (auto it = a->props.begin(); it != a->props.end();)
        it = it->first.first == 3277 ? a->props.erase(it) : std::next(it);
    setI(a, 3276, 0);
    return 1;
}
/* The count becomes the number of values stored from index 0 on; 1 when there are some. */
EXPORT int APTK_ValidateAnnotVertices(H tk, H annot)
{
    Obj *a = OBJ(tk, annot);
    if (!a || a->type != T_ANNOT) return 0;
    int n = 0;
    while (get(a, 3277, n)) n++;
    n -= n % 2;
    std::vector<float> v;
    for (int i = 0; i < n; i++) v.push_back((float)getD(a, 3277, i));
    setVertices(a, v.data(), n);
    return n > 0;
}
/* The annotation moves to another page and keeps its handle. */
EXPORT H APTK_SetAnnotationPageNumber(H tk, H annot, int page)
{
    Obj *a = OBJ(tk, annot);
    if (!a || a->type != T_ANNOT) return nullptr;
    setI(a, 3287, page);
    return a;
}
static Toolkit *ownerOf(H mgr); /* the toolkit of an annotation, bookmark or XMP manager, or of one of its annotations */
EXPORT long long APTK_GetPopupInfo(H annot, double *x, double *y, double *w, double *h, int *open)
{
    Obj *a = as<Obj>(annot, T_ANNOT);
    if (!a || !get(a, POPUP_X)) return 0;
    *x = getD(a, POPUP_X); *y = getD(a, POPUP_Y); *w = getD(a, POPUP_W); *h = getD(a, POPUP_H);
    *open = (int)getI(a, POPUP_OPEN);
    return 1;
}
EXPORT long long APTK_SetPopupInfo(H annot, double x, double y, double w, double h, int open)
{
    Obj *a = as<Obj>(annot, T_ANNOT);
    if (!a) return 0;
    setD(a, POPUP_X, x); setD(a, POPUP_Y, y); setD(a, POPUP_W, w); setD(a, POPUP_H, h);
    setI(a, POPUP_OPEN, open != 0);
    Toolkit *t = ownerOf(a);
    if (!getI(a, 3290) && t) setI(a, 3290, t->nextId++); /* PopupID: the popup's own */
    return 1;
}

static void removeFrom(std::vector<Obj *> &v, Obj *o)
{
    for (auto it = v.begin(); it != v.end();) it = *it == o ? v.erase(it) : std::next(it);
}
EXPORT void APTK_DeleteAnnotationObject(H mgr, H annot)
{
    Toolkit *t = ownerOf(mgr);
    Obj *a = as<Obj>(annot, T_ANNOT);
    if (!t || !a) return;
    removeFrom(t->annotList, a);
    removeFrom(t->inAnnots, a);
    removeFrom(t->loadedAnnots, a);
    drop(a);
}

/* The annotations of the current document: the output's, then those of the input's record. */
static std::vector<Obj *> currentAnnots(Toolkit *t)
{
    if (t->inOpen && !t->inAnnotsRead) {
        for (size_t p = 0; p < t->in.pages.size(); p++)
            for (auto &l : t->in.pages[p].lines) {
                auto w = words(l);
                if (w[0] != "Annot") continue;
                Obj *a = make(new Obj(T_ANNOT));
                propsParse(a, w, 1);
                setI(a, 3287, (long long)p + 1);
                t->nextId = std::max({t->nextId, (int)getI(a, 3265) + 1, (int)getI(a, 3290) + 1});
                t->inAnnots.push_back(a);
            }
        t->inAnnotsRead = true;
    }
    std::vector<Obj *> all = t->annotList;
    all.insert(all.end(), t->inAnnots.begin(), t->inAnnots.end());
    return all;
}
/* The filters of AnnotationFilter: ID, Type (number or name), Name, Author, Subject, Contents. */
static bool annotMatches(Obj *a, int key, const std::string &value, int page)
{
    if (page != -1 && getI(a, 3287) != page) return false;
    switch (key) {
    case 1: return getI(a, 3265) == atoll(value.c_str());
    case 2: {
        long long k = getI(a, 3264);
        return std::to_string(k) == value || (k > 0 && k <= A_FREETEXT && ieq(value, ANNOT_KINDS[k]));
    }
    case 3: return getS(a, 3266) == value;
    case 4: return getS(a, 3269) == value;
    case 5: return getS(a, 3268) == value;
    case 6: return getS(a, 3267) == value;
    }
    return true;
}
EXPORT int APTK_LoadAnnotations(H tk, int, int key, wstr value, int page)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    t->loadedAnnots.clear();
    for (Obj *a : currentAnnots(t))
        if (annotMatches(a, key, utf8(value), page)) t->loadedAnnots.push_back(a);
    setI(t, 3260, (long long)t->loadedAnnots.size());
    return (int)t->loadedAnnots.size();
}
EXPORT int APTK_DeleteAnnotations(H tk, int, int key, wstr value, int page)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    int n = 0;
    for (Obj *a : currentAnnots(t))
        if (annotMatches(a, key, utf8(value), page)) {
            APTK_DeleteAnnotationObject(t->annots, a);
            n++;
        }
    setI(t, 3260, (long long)t->loadedAnnots.size());
    return n;
}
/* By ID (3261), by name (3262) or by index among those loaded (3263). */
EXPORT H APTK_GetAnnotation(H mgr, wstr name, int code, int page, int id)
{
    Toolkit *t = ownerOf(mgr);
    if (!t) return nullptr;
    if (code == 3263) return id >= 0 && id < (int)t->loadedAnnots.size() ? t->loadedAnnots[id] : nullptr;
    for (Obj *a : currentAnnots(t))
        if (code == 3261 ? annotMatches(a, 1, std::to_string(id), page) : annotMatches(a, 3, utf8(name), page)) return a;
    return nullptr;
}

/* ---------- bookmarks ---------- */

static std::vector<Obj *> &siblings(Toolkit *t, Bk *b) { return b->parent ? b->parent->kids : t->tops; }
static Obj *newBookmark(Toolkit *t, Bk *parent, size_t pos, wstr title, wstr color, int style)
{
    Bk *b = make(new Bk());
    b->parent = parent;
    setI(b, 3301, t->nextId++);
    setS(b, 3298, title);
    setS(b, 3299, color ? color : u"#000000");
    setI(b, 3300, style ? style : 1);
    std::vector<Obj *> &v = parent ? parent->kids : t->tops;
    v.insert(v.begin() + std::min(pos, v.size()), b);
    return b;
}
static void walk(std::vector<Obj *> &v, std::vector<Bk *> &all)
{
    for (Obj *o : v) { all.push_back((Bk *)o); walk(((Bk *)o)->kids, all); }
}
static std::vector<Bk *> allBookmarks(Toolkit *t)
{
    std::vector<Bk *> all;
    walk(t->tops, all);
    return all;
}
static Toolkit *ownerOf(H mgr)
{
    std::lock_guard<std::recursive_mutex> l(g_lock);
    for (Obj *o : g_live) {
        Toolkit *t = (Toolkit *)o;
        if (o->type != T_TOOLKIT) continue;
        if (t->annots == mgr || t->bookmarks == mgr || t->xmp == mgr) return t;
        for (auto *v : {&t->annotList, &t->inAnnots})
            if (std::find(v->begin(), v->end(), (Obj *)mgr) != v->end()) return t;
    }
    return nullptr;
}


/* What the older Toolkit calls add: a bookmark at the current level, after the ones there. */
static Obj *legacyBookmark(Toolkit *t, wstr title)
{
    Bk *level = as<Bk>(t->bkLevel, T_BOOKMARK);
    t->bkLast = newBookmark(t, level, (size_t)-1, title, nullptr, 1);
    return t->bkLast;
}

EXPORT H APTK_NewBookmark(H mgr, H node, int, wstr title, wstr color, int style, int how)
{
    Toolkit *t = ownerOf(mgr);
    if (!t) return nullptr;
    Bk *n = as<Bk>(node, T_BOOKMARK);
    switch (how) {
    case 3306: { /* MakeRoot: the first node of the tree */
        t->hasRoot = true;
        return newBookmark(t, nullptr, 0, title, color, style);
    }
    case 3305: return newBookmark(t, n, (size_t)-1, title, color, style);       /* AddChild */
    case 3303:                                                                  /* InsertAfter */
        if (!n) return newBookmark(t, nullptr, (size_t)-1, title, color, style);
        for (size_t i = 0; i < siblings(t, n).size(); i++)
            if (siblings(t, n)[i] == n) return newBookmark(t, n->parent, i + 1, title, color, style);
        return nullptr;
    case 3304:                                                                  /* InsertBefore */
        if (!n) return newBookmark(t, nullptr, 0, title, color, style);
        for (size_t i = 0; i < siblings(t, n).size(); i++)
            if (siblings(t, n)[i] == n) return newBookmark(t, n->parent, i, title, color, style);
        return nullptr;
    case 3316: return newBookmark(t, nullptr, (size_t)-1, title, color, style); /* NewBookmark */
    }
    return nullptr;
}
EXPORT H APTK_GetBookmark(H mgr, H start, int, wstr title, int how, int id)
{
    Toolkit *t = ownerOf(mgr);
    if (!t) return nullptr;
    Bk *b = as<Bk>(start, T_BOOKMARK);
    switch (how) {
    case 3311: return t->tops.empty() ? nullptr : t->tops[0];
    case 3296: for (Bk *x : allBookmarks(t)) if (getS(x, 3298) == utf8(title)) return x; return nullptr;
    case 3297: for (Bk *x : allBookmarks(t)) if (getI(x, 3301) == id) return x; return nullptr;
    }
    if (!b) return nullptr;
    std::vector<Obj *> &sib = siblings(t, b);
    size_t i = 0;
    while (i < sib.size() && sib[i] != b) i++;
    switch (how) {
    case 3307: return i + 1 < sib.size() ? sib[i + 1] : nullptr;
    case 3308: return i > 0 && i < sib.size() ? sib[i - 1] : nullptr;
    case 3309: return b->kids.empty() ? nullptr : b->kids[0];
    case 3310: return b->parent;
    }
    return nullptr;
}
/* The filters of BookmarkFilter: ID, Title, FontStyle, Color; children go with their bookmark. */
EXPORT int APTK_DeleteBookmarks(H tk, int, int key, wstr value)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    std::string v = utf8(value);
    for (Bk *b : allBookmarks(t)) {
        bool match = key == 1 ? getI(b, 3301) == atoll(v.c_str()) : key == 2 ? getS(b, 3298) == v
                   : key == 3 ? getI(b, 3300) == atoll(v.c_str()) : key == 4 && ieq(getS(b, 3299), v.c_str());
        if (!match) continue;
        std::vector<Bk *> gone;
        std::vector<Obj *> one = {b};
        walk(one, gone);
        for (Bk *g : gone) {
            if (t->bkLast == g) t->bkLast = nullptr;
            if (t->bkLevel == g) t->bkLevel = nullptr;
        }
        removeFrom(siblings(t, b), b);
        if (t->tops.empty()) t->hasRoot = false;
        dropTree(one);
        APTK_DeleteBookmarks(tk, 0, key, value); /* the rest of the matches, in a fresh walk */
        return 1;
    }
    return 0;
}
/* One bookmark, or all of them when none is given. */
EXPORT void APTK_SetBookmarksStyle(H mgr, H node, int style)
{
    Toolkit *t = ownerOf(mgr);
    if (!t) return;
    if (Bk *b = as<Bk>(node, T_BOOKMARK)) setI(b, 3300, style);
    else for (Bk *x : allBookmarks(t)) setI(x, 3300, style);
}
EXPORT void APTK_SetBookmarksColor(H mgr, H node, wstr color)
{
    Toolkit *t = ownerOf(mgr);
    if (!t) return;
    if (Bk *b = as<Bk>(node, T_BOOKMARK)) setS(b, 3299, color);
    else for (Bk *x : allBookmarks(t)) setS(x, 3299, color);
}
/* Actions are kept under the internal code -20 ("Internal", "External", "Launch" or "URL"). */
enum { BK_ACTION = -20, BK_TARGET, BK_X, BK_Y };
static int action(H node, const char *kind, wstr target, int page, int x, int y)
{
    Bk *b = as<Bk>(node, T_BOOKMARK);
    if (!b) return 0;
    setS(b, BK_ACTION, kind);
    if (target) setS(b, BK_TARGET, target); else b->props.erase({BK_TARGET, 0});
    setI(b, 3302, page); setI(b, BK_X, x); setI(b, BK_Y, y);
    return 1;
}
EXPORT int APTK_SetBookmarkInternalLink(H b, int page, int x, int y) { return action(b, "Internal", nullptr, page, x, y); }
EXPORT int APTK_SetBookmarkExternalLink(H b, wstr file, int page, int x, int y) { return action(b, "External", file, page, x, y); }
EXPORT int APTK_SetBookmarkLaunch(H b, wstr command) { return action(b, "Launch", command, 0, 0, 0); }
EXPORT int APTK_SetBookmarkURL(H b, wstr url) { return action(b, "URL", url, 0, 0, 0); }

/* The older calls on Toolkit. */
EXPORT void APTK_AddURLBookmark(H tk, int, wstr title, wstr url)
{
    if (Toolkit *t = TK(tk)) action(legacyBookmark(t, title), "URL", url, 0, 0, 0);
}
EXPORT void APTK_AddInternalLinkBookmark(H tk, int, wstr title, int page, short x, short y)
{
    if (Toolkit *t = TK(tk)) action(legacyBookmark(t, title), "Internal", nullptr, page, x, y);
}
EXPORT void APTK_AddExternalLinkBookmark(H tk, int, wstr title, wstr file, int page, short x, short y)
{
    if (Toolkit *t = TK(tk)) action(legacyBookmark(t, title), "External", file, page, x, y);
}
EXPORT void APTK_AddLaunchBookmark(H tk, int, wstr title, wstr command)
{
    if (Toolkit *t = TK(tk)) action(legacyBookmark(t, title), "Launch", command, 0, 0, 0);
}

/* HasRoot (3315) and HasBookmarks (3317) are read from the tree. */
static std::vector<Obj *> &objectTable(Toolkit *t);
static int toolkitGetLong(Toolkit *t, int code, int v)
{
    if (code == 3024) return (int)objectTable(t).size();             /* CountObjects */
    if (code == 3025) return objectTable(t).empty() ? 0 : 1;         /* GetRootObject */
    if (code == 3315) return t->hasRoot && !t->tops.empty();
    if (code == 3317) return !t->tops.empty();
    if (code == 3258) return duplexMode(t);
    return v;
}

/* The tree as "Bookmark <depth> props..." lines, and back. */
static void recordTree(Toolkit *t, std::vector<Obj *> &v, int depth)
{
    for (Obj *o : v) {
        t->docLine("Bookmark " + std::to_string(depth) + propsText(o));
        recordTree(t, ((Bk *)o)->kids, depth + 1);
    }
}
/* Copies the bookmarks of a record to the end of the top level, but for the links to its pages
   outside first..last, which were not copied; links to its pages move to where they landed (at).
   A bookmark left out leaves its children to its nearest copied ancestor. */
static void importTree(Toolkit *t, const Doc &d, int first, int last, int at)
{
    if (t->tops.empty() && !d.find("BookmarkRoot").empty()) t->hasRoot = true;
    std::vector<Bk *> stack; /* the copied bookmark at each depth, null where one was left out */
    for (auto &w : d.find("Bookmark")) {
        size_t depth = (size_t)atoi(w[1].c_str());
        stack.resize(std::min(depth, stack.size()));
        Bk read;
        propsParse(&read, w, 2);
        long long page = getI(&read, 3302);
        bool internal = getS(&read, BK_ACTION) == "Internal";
        if (internal && (page < first || page > last)) { stack.push_back(nullptr); continue; }
        Bk *parent = nullptr;
        for (Bk *s : stack) if (s) parent = s;
        Bk *b = (Bk *)newBookmark(t, parent, (size_t)-1, u"", nullptr, 1);
        long long id = getI(b, 3301);
        b->props = read.props;
        setI(b, 3301, id);
        if (internal) setI(b, 3302, page - first + at);
        stack.push_back(b);
    }
}
/* ---------- XMP metadata ---------- */

static const char *XMP_DOC[] = {"", "dc:title", "dc:creator", "dc:description", "dc:subject", "photoshop:AuthorsPosition",
                                "photoshop:CaptionWriter", "xmpRights:Marked", "xmpRights:Copyright", "xmpRights:WebStatement"};

static std::string *findKey(std::vector<std::pair<std::string, std::string>> &v, const std::string &k)
{
    for (auto &kv : v) if (kv.first == k) return &kv.second;
    return nullptr;
}
static void setKey(std::vector<std::pair<std::string, std::string>> &v, const std::string &k, const std::string &val)
{
    if (std::string *p = findKey(v, k)) *p = val;
    else v.push_back({k, val});
}
static bool removeKey(std::vector<std::pair<std::string, std::string>> &v, const std::string &k)
{
    for (auto it = v.begin(); it != v.end(); ++it)
        if (it->first == k) { v.erase(it); return true; }
    return false;
}
static std::string xmlText(const std::string &s)
{
    std::string o;
    for (char c : s) o += c == '<' ? "&lt;" : c == '>' ? "&gt;" : c == '&' ? "&amp;" : c == '"' ? "&quot;" : std::string(1, c);
    return o;
}
/* The fillable model's properties of a form field (APPom taken as its page). */
static std::string fieldXmp(Obj *f)
{
    std::string o = "<pdfx:APField rdf:parseType=\"Resource\">";
    std::pair<const char *, std::string> props[] = {
        {"APDisplayRect", num(getD(f, 2002)) + " " + num(getD(f, 2068)) + " " + num(getD(f, 2002) + getD(f, 2003)) + " " + num(getD(f, 2001))},
        {"APName", getS(f, 2022)}, {"APType", getS(f, 2013)}, {"APRequired", std::to_string(getI(f, 2039))},
        {"APPrintAnnot", std::to_string(getI(f, 2024))}, {"APPom", std::to_string(getI(f, 2016))}, {"APExport", getS(f, 2059)}};
    for (auto &p : props) o += std::string("<pdfx:") + p.first + ">" + xmlText(p.second) + "</pdfx:" + p.first + ">";
    return o + "</pdfx:APField>\n";
}
/* The document's packet: the one given to SetXMP, else one built from what was set, with the
   form's fields when AddFieldsToXMP (3215) is on. With PageLevelXMP (3236) on, a page's packet
   holds the fields of that page. */
static std::string xmpPacket(Xmp *x, Toolkit *t, int page)
{
    bool pageLevel = getI(x, 3236) && page > 0;
    if (!x->packet.empty() && !pageLevel) return x->packet;
    std::string o = "<?xpacket begin=\"\" id=\"W5M0MpCehiHzreSzNTczkc9d\"?>\n<x:xmpmeta xmlns:x=\"adobe:ns:meta/\">\n"
                    "<rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\">\n<rdf:Description rdf:about=\"\"";
    if (!pageLevel) for (auto &ns : x->namespaces) o += " xmlns:" + ns.first + "=\"" + xmlText(ns.second) + "\"";
    o += ">\n";
    if (!pageLevel) {
        for (auto &d : x->doc) o += "<" + std::string(XMP_DOC[d.first]) + ">" + xmlText(d.second) + "</" + XMP_DOC[d.first] + ">\n";
        for (auto &c : x->custom) o += "<" + c.first + ">" + xmlText(c.second) + "</" + c.first + ">\n";
        for (auto &u : x->user) o += "<pdfx:" + u.first + ">" + xmlText(u.second) + "</pdfx:" + u.first + ">\n";
    }
    if (t && (pageLevel || getI(x, 3215)))
        for (Obj *f : t->fields)
            if (!pageLevel || getI(f, 2016) == page) o += fieldXmp(f);
    return o + "</rdf:Description>\n</rdf:RDF>\n</x:xmpmeta>\n<?xpacket end=\"w\"?>";
}
static int xmpFail(Xmp *x, const std::string &why) { x->error = why; return -1; }

/* SetNamespace (3179), Set/RemoveCustomProperty (3199/3200), Set/RemoveUserProperty (3201/3202),
   Set/RemoveDocumentProperty (3231/3233), SetXMP (3212). 0 on success, -1 with GetErrorMessage set. */
EXPORT int APTK_InvokeXMPMethod(H mgr, int, int code, wstr d1, wstr d2, long long n)
{
    Xmp *x = as<Xmp>(mgr, T_XMP);
    if (!x) return -1;
    std::string a = utf8(d1), b = utf8(d2);
    x->error.clear();
    switch (code) {
    case 3179:
        if (a.empty() || b.empty()) return xmpFail(x, "A namespace needs a prefix and a URI");
        setKey(x->namespaces, a, b);
        return 0;
    case 3199: {
        size_t colon = a.find(':');
        if (colon == std::string::npos || colon == 0) return xmpFail(x, "A custom property key needs a prefix: " + a);
        if (!findKey(x->namespaces, a.substr(0, colon))) return xmpFail(x, "No namespace is set for the prefix " + a.substr(0, colon));
        setKey(x->custom, a, b);
        return 0;
    }
    case 3200: return removeKey(x->custom, a) ? 0 : xmpFail(x, "No custom property " + a);
    case 3201:
        if (a.empty()) return xmpFail(x, "A user property needs a key");
        setKey(x->user, a, b);
        return 0;
    case 3202: return removeKey(x->user, a) ? 0 : xmpFail(x, "No user property " + a);
    case 3231:
        if (n < 1 || n > 9) return xmpFail(x, "No such document property");
        x->doc[(int)n] = a;
        return 0;
    case 3233: return x->doc.erase((int)n) ? 0 : xmpFail(x, "No such document property is set");
    case 3212:
        if (!a.empty() && a.find("<x:xmpmeta") == std::string::npos && a.find("<rdf:RDF") == std::string::npos)
            return xmpFail(x, "Not an XMP packet");
        x->packet = a;
        return 0;
    }
    return xmpFail(x, "Unknown XMP call " + std::to_string(code));
}
/* MergeMetadata (3214): the metadata of the open input's record comes into this manager. */
EXPORT int APTK_InvokeXMPMethod2(H mgr, int, int code, int mode, int fromFile)
{
    Xmp *x = as<Xmp>(mgr, T_XMP);
    Toolkit *t = ownerOf(mgr);
    if (!x || !t) return -1;
    if (code != 3214) return xmpFail(x, "Unknown XMP call " + std::to_string(code));
    if (!t->inOpen) return xmpFail(x, "No input file is open");
    for (auto &w : t->in.find("XMP")) {
        if (w.size() < 4) continue;
        if (w[1] == "ns") setKey(x->namespaces, w[2], w[3]);
        else if (w[1] == "custom") setKey(x->custom, w[2], w[3]);
        else if (w[1] == "user") setKey(x->user, w[2], w[3]);
        else if (w[1] == "doc") x->doc[atoi(w[2].c_str())] = w[3];
        else if (w[1] == "packet" && mode != 0) x->packet = w[3];
    }
    (void)fromFile;
    return 0;
}
EXPORT char16_t *APTK_InvokeXMPMethodGet(H mgr, int code)
{
    Xmp *x = as<Xmp>(mgr, T_XMP);
    if (!x || code != 3213) return nullptr;
    return keep(x, code, 0, utf16(x->error));
}
/* GetXMP (3210) of the document (0) or a page, and GetDocumentProperty (3232), empty when not
   set; the strings stay the engine's. */
EXPORT char16_t *APTK_InvokeXMPMethodGet1(H mgr, int code, int n)
{
    Xmp *x = as<Xmp>(mgr, T_XMP);
    if (!x) return nullptr;
    if (code == 3210) return keep(x, code, 0, utf16(xmpPacket(x, ownerOf(mgr), n)));
    if (code == 3232) {
        auto it = x->doc.find(n);
        return keep(x, code, n, utf16(it == x->doc.end() ? "" : it->second));
    }
    return nullptr;
}
/* GetCustomProperty (3234) and GetUserProperty (3235); a missing key reads empty. */
EXPORT char16_t *APTK_InvokeXMPMethodGet2(H mgr, int, int code, wstr key)
{
    Xmp *x = as<Xmp>(mgr, T_XMP);
    if (!x) return nullptr;
    std::string *v = findKey(code == 3234 ? x->custom : x->user, utf8(key));
    return keep(x, code, 0, utf16(v ? *v : ""));
}
static void recordXmp(Toolkit *t)
{
    Xmp *x = (Xmp *)t->xmp;
    for (auto &kv : x->namespaces) t->docLine("XMP ns " + q(kv.first) + " " + q(kv.second));
    for (auto &kv : x->custom) t->docLine("XMP custom " + q(kv.first) + " " + q(kv.second));
    for (auto &kv : x->user) t->docLine("XMP user " + q(kv.first) + " " + q(kv.second));
    for (auto &kv : x->doc) t->docLine("XMP doc " + std::to_string(kv.first) + " " + q(kv.second));
    if (!x->packet.empty()) t->docLine("XMP packet - " + q(x->packet));
    if (getI(x, 3215)) t->docLine("XMP AddFieldsToXMP " + std::to_string(getI(x, 3215)));
    if (getI(x, 3236)) t->docLine("XMP PageLevelXMP " + std::to_string(getI(x, 3236)));
}

/* ---------- initial view ---------- */

/* Every InitialViewInfo property back to its default (OpenToPage 1, the rest 0). */
EXPORT int APTK_ResetInitialViewInfo(H tk)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    t->view->props.clear();
    setI(t->view, 3248, 1);
    return 1;
}
static void recordView(Toolkit *t)
{
    if (t->view->props.size() > 1 || getI(t->view, 3248) != 1) t->docLine("InitialView" + propsText(t->view));
}

/* ---------- XML objects (BarCode, Flash) ---------- */

struct XmlObj : Obj {
    std::string root;
    /* elements in the order first set, each with its text and its attributes */
    std::vector<std::pair<std::string, std::pair<std::string, std::vector<std::pair<std::string, std::string>>>>> elems;
    XmlObj() : Obj(T_XML) {}
};
EXPORT H APTK_GetNewXMLObject(H tk, int, wstr prefix)
{
    if (!TK(tk)) return nullptr;
    XmlObj *x = make(new XmlObj());
    x->root = utf8(prefix);
    return x;
}
static int setXml(H xml, wstr key, const std::string &value, wstr attr)
{
    XmlObj *x = as<XmlObj>(xml, T_XML);
    if (!x || !key) return 0;
    std::string k = utf8(key), a = utf8(attr);
    auto *e = (decltype(&x->elems[0].second))nullptr;
    for (auto &el : x->elems) if (el.first == k) e = &el.second;
    if (!e) { x->elems.push_back({k, {}}); e = &x->elems.back().second; }
    if (a.empty()) e->first = value;
    else setKey(e->second, a, value);
    return 1;
}
EXPORT int APTK_SetXMLPropertyString(H, H xml, int, wstr key, wstr v, wstr attr) { return setXml(xml, key, utf8(v), attr); }
EXPORT int APTK_SetXMLPropertyLong(H, H xml, int, wstr key, int v, wstr attr) { return setXml(xml, key, std::to_string(v), attr); }
EXPORT int APTK_SetXMLPropertyShort(H, H xml, int, wstr key, short v, wstr attr) { return setXml(xml, key, std::to_string(v), attr); }
EXPORT int APTK_SetXMLPropertyFloat(H, H xml, int, wstr key, float v, wstr attr) { return setXml(xml, key, num(v), attr); }
EXPORT int APTK_SetXMLPropertyDouble(H, H xml, int, wstr key, double v, wstr attr) { return setXml(xml, key, num(v), attr); }
EXPORT char16_t *APTK_XMLAsString(H, H xml)
{
    XmlObj *x = as<XmlObj>(xml, T_XML);
    if (!x) return nullptr;
    std::string o = "<" + x->root + ">";
    for (auto &el : x->elems) {
        o += "<" + el.first;
        for (auto &at : el.second.second) o += " " + at.first + "=\"" + xmlText(at.second) + "\"";
        o += ">" + xmlText(el.second.first) + "</" + el.first + ">";
    }
    return give(o + "</" + x->root + ">");
}

/* ---------- text to PDF ---------- */

EXPORT H APTK_Text2PDFObject(H tk)
{
    if (!TK(tk)) return nullptr;
    Obj *o = make(new Obj(T_T2P));
    setD(o, 1004, 12);
    setS(o, 1005, "Courier");
    setI(o, 1010, 612);
    setI(o, 1011, 792);
    setI(o, 1020, 4);
    return o;
}
EXPORT void APTK_DeleteText2PDFObject(H, H obj)
{
    if (Obj *o = as<Obj>(obj, T_T2P)) drop(o);
}
/* Lays the text's lines on pages: 72-point margins, a line every font size times LineSpacing
   (1 when unset), tabs as TabNumSpaces spaces; WordWrap breaks lines at the page width, and
   DOSTranslation reads CR LF line ends and form feeds as page breaks. */
EXPORT int APTK_t2p_Convert(H tk, H obj)
{
    Toolkit *t = TK(tk);
    Obj *o = as<Obj>(obj, T_T2P);
    if (!t || !o) return 0;
    std::string text;
    if (hasS(o, 1002) && !getS(o, 1002).empty()) {
        if (!readFile(getS(o, 1002), text)) return t->fail(-1, "Unable to find file: " + getS(o, 1002), "Convert");
    } else text = getS(o, 1001);
    if (!hasS(o, 1015) || getS(o, 1015).empty()) return t->fail(-2, "No output file", "Convert");
    float size = (float)getD(o, 1004), spacing = (float)getD(o, 1007);
    float w = (float)getI(o, 1010), h = (float)getI(o, 1011), lineH = size * (spacing > 0 ? spacing : 1);
    int perPage = std::max(1, (int)((h - 144) / lineH));
    size_t perLine = std::max<size_t>(1, (size_t)((w - 144) / (size * 0.5f)));
    std::string tab(std::max<long long>(0, getI(o, 1020)), ' ');
    Doc d;
    if (hasS(o, 1018)) d.info["Title"] = getS(o, 1018);
    std::vector<std::string> lines;
    std::string cur;
    bool dos = getI(o, 1008) != 0;
    for (size_t i = 0; i <= text.size(); i++) {
        char c = i < text.size() ? text[i] : '\n';
        if (c == '\r' && dos) continue;
        if (c == '\n' || (c == '\f' && dos)) {
            lines.push_back(cur);
            if (c == '\f') lines.push_back("\f");
            cur.clear();
        } else if (c == '\t') cur += tab;
        else cur += c;
    }
    if (!text.empty() && text.back() == '\n') lines.pop_back();
    int row = 0;
    for (auto &l : lines) {
        if (l == "\f") { row = 0; d.pages.emplace_back(); d.pages.back().w = w; d.pages.back().h = h; continue; }
        std::vector<std::string> parts;
        if (getI(o, 1017)) for (size_t p = 0; p < l.size() || p == 0; p += perLine) parts.push_back(l.substr(p, perLine));
        else parts.push_back(l);
        for (auto &part : parts) {
            if (d.pages.empty() || row == perPage) {
                d.pages.emplace_back();
                d.pages.back().w = w; d.pages.back().h = h;
                d.pages.back().lines.push_back("SetFont " + q(getS(o, 1005)) + nums({size}));
                row = 0;
            }
            if (d.pages.back().lines.empty()) d.pages.back().lines.push_back("SetFont " + q(getS(o, 1005)) + nums({size}));
            d.pages.back().lines.push_back("PrintText" + nums({72, h - 72 - lineH * row}) + " " + q(part));
            row++;
        }
    }
    if (d.pages.empty()) { d.pages.emplace_back(); d.pages.back().w = w; d.pages.back().h = h; }
    if (!writeFile(getS(o, 1015), d.text())) return t->fail(-2, "Unable to write file: " + getS(o, 1015), "Convert");
    return 1;
}

/* ---------- form fields ---------- */

/* Internal codes of a field: where it comes from (0 the output, 1 the input) and, for an input
   field, the output page it was copied to. */
enum { F_SRC = -30, F_OUTPAGE };
static const char *FIELD_TYPES[] = {"", "Text", "PushButton", "CheckBox", "RadioButton", "ComboBox", "ListBox", "Signature"};

static Obj *newField(Toolkit *t)
{
    Obj *f = make(new Obj(T_FIELD));
    setI(f, 2071, t->nextId++);
    t->fields.push_back(f);
    return f;
}
EXPORT H APTK_AddField(H tk, int, int page, int type, wstr name, float x, float y, float w, float h, wstr font, float size)
{
    Toolkit *t = TK(tk);
    if (!t || !name) return nullptr;
    Obj *f = newField(t);
    setI(f, F_SRC, 0);
    setI(f, 2016, page > 0 ? page : std::max(1, t->cur + 1));
    setI(f, 2058, type);
    setS(f, 2013, type > 0 && type < 8 ? std::string(FIELD_TYPES[type]) : std::to_string(type));
    setS(f, 2022, name);
    setD(f, 2002, x); setD(f, 2068, y); setD(f, 2003, w); setD(f, 2004, h); setD(f, 2001, y + h);
    setS(f, 2005, font ? font : u"Helvetica");
    setD(f, 2006, size);
    setS(f, 2067, "");
    return f;
}
/* The field names in the order that FieldsTabOrder (3237) asks for: 1 is by page, top to bottom
   and left to right; 0 and 2 are the form's own order. */
static std::vector<std::string> fieldNames(Toolkit *t)
{
    std::vector<Obj *> v = t->fields;
    if (getI(t, 3237) == 1)
        std::stable_sort(v.begin(), v.end(), [](Obj *a, Obj *b) {
            if (getI(a, 2016) != getI(b, 2016)) return getI(a, 2016) < getI(b, 2016);
            if (getD(a, 2001) != getD(b, 2001)) return getD(a, 2001) > getD(b, 2001);
            return getD(a, 2002) < getD(b, 2002);
        });
    std::vector<std::string> names;
    for (Obj *f : v)
        if (std::find(names.begin(), names.end(), getS(f, 2022)) == names.end()) names.push_back(getS(f, 2022));
    return names;
}
static int countFieldNames(Toolkit *t) { return (int)fieldNames(t).size(); }
static Obj *fieldByName(Toolkit *t, const std::string &name, int instance)
{
    for (Obj *f : t->fields)
        if (getS(f, 2022) == name && --instance == 0) return f;
    return nullptr;
}
EXPORT H APTK_GetFieldInfo(H tk, int, wstr name, short instance)
{
    Toolkit *t = TK(tk);
    return t ? fieldByName(t, utf8(name), instance) : nullptr;
}
EXPORT H APTK_GetFieldInfoByID(H tk, int, int id)
{
    Toolkit *t = TK(tk);
    if (t) for (Obj *f : t->fields) if (getI(f, 2071) == id) return f;
    return nullptr;
}
/* Fields are numbered from 1, in the order of fieldNames. */
EXPORT char16_t *APTK_GetFormFieldName(H tk, short n)
{
    Toolkit *t = TK(tk);
    if (!t) return nullptr;
    auto names = fieldNames(t);
    return n >= 1 && n <= (int)names.size() ? give(names[n - 1]) : nullptr;
}
EXPORT char16_t *APTK_GetFormFieldData(H tk, short n)
{
    Toolkit *t = TK(tk);
    if (!t) return nullptr;
    auto names = fieldNames(t);
    return n >= 1 && n <= (int)names.size() ? fieldDataByName(t, names[n - 1]) : nullptr;
}
static char16_t *fieldDataByName(Toolkit *t, const std::string &name)
{
    Obj *f = fieldByName(t, name, 1);
    return f ? give(getS(f, 2067)) : nullptr;
}
/* Every instance takes the value; a nonzero LeaveReadOnlyFlag makes them read-only. */
static void setFieldData(Toolkit *t, const std::string &name, const std::string &value, int leaveReadOnly)
{
    bool found = false;
    for (Obj *f : t->fields)
        if (getS(f, 2022) == name) {
            setS(f, 2067, value);
            if (leaveReadOnly) setI(f, 2028, 1);
            found = true;
        }
    if (!found) t->fail(-1, "No such field: " + name, "SetFormFieldData");
}
static void deleteFields(Toolkit *t, const std::string &name, long long id)
{
    for (auto it = t->fields.begin(); it != t->fields.end();)
        if (id ? getI(*it, 2071) == id : getS(*it, 2022) == name) { drop(*it); it = t->fields.erase(it); }
        else ++it;
}
static void resetFields(Toolkit *t)
{
    for (Obj *f : t->fields) setS(f, 2067, getS(f, 2021));
}
/* DeleteFormFieldByID (3326): 1 when a field went. Otherwise the long at this index. */
EXPORT int APTK_GetPropertyLL(H tk, H obj, int code, int v)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!o) return 0;
    if (o == t && code == 3145) /* GetPageNbrForObject: a page's dictionary and content stream */
        return v >= 4 && v <= (int)objectTable(t).size() ? (v - 2) / 2 : 0;
    if (o == t && code == 3326) {
        size_t before = t->fields.size();
        deleteFields(t, "", v);
        return t->fields.size() < before ? 1 : 0;
    }
    return (int)getI(o, code, v);
}
static void listItemAdd(Obj *f, wstr display, wstr exportValue)
{
    int n = (int)getI(f, 2066);
    setS(f, 2062, display, n);
    setS(f, 2063, exportValue, n);
    setI(f, 2066, n + 1);
}
static void listItemDelete(Obj *f, int index)
{
    int n = (int)getI(f, 2066);
    if (index < 0 || index >= n) return;
    for (int i = index; i + 1 < n; i++) {
        setS(f, 2062, getS(f, 2062, i + 1), i);
        setS(f, 2063, getS(f, 2063, i + 1), i);
    }
    f->props.erase({2062, n - 1});
    f->props.erase({2063, n - 1});
    setI(f, 2066, n - 1);
}
/* "name<value delimiter>value<field delimiter>..." */
EXPORT int APTK_ParseDataStream(H tk, int, wstr data, wstr valueDelim, wstr fieldDelim, short leaveReadOnly)
{
    Toolkit *t = TK(tk);
    if (!t || !data) return 0;
    std::string s = utf8(data), vd = utf8(valueDelim), fd = utf8(fieldDelim);
    if (vd.empty() || fd.empty()) return 0;
    int n = 0;
    for (size_t pos = 0; pos <= s.size();) {
        size_t end = s.find(fd, pos);
        if (end == std::string::npos) end = s.size();
        std::string part = s.substr(pos, end - pos);
        size_t eq = part.find(vd);
        if (eq != std::string::npos) { setFieldData(t, part.substr(0, eq), part.substr(eq + vd.size()), leaveReadOnly); n++; }
        pos = end + fd.size();
    }
    return n;
}
static std::string xmlUnescape(std::string s)
{
    static const char *from[] = {"&lt;", "&gt;", "&quot;", "&apos;", "&amp;"}, *to[] = {"<", ">", "\"", "'", "&"};
    for (int i = 0; i < 5; i++)
        for (size_t p; (p = s.find(from[i])) != std::string::npos;) s.replace(p, strlen(from[i]), to[i]);
    return s;
}
/* XMLSetFormFieldData: each element named as a field gives that field its text. */
EXPORT int APTK_SetFormStream(H tk, int, wstr xml, int, int defaultFlag, wstr, int)
{
    Toolkit *t = TK(tk);
    if (!t || !xml) return 0;
    std::string s = utf8(xml);
    int n = 0;
    for (auto &name : fieldNames(t)) {
        std::string open = "<" + name + ">", close = "</" + name + ">";
        size_t a = s.find(open), b = a == std::string::npos ? a : s.find(close, a);
        if (b == std::string::npos) continue;
        setFieldData(t, name, xmlUnescape(s.substr(a + open.size(), b - a - open.size())), defaultFlag);
        n++;
    }
    return n;
}
EXPORT char16_t *APTK_ExportFormAsXML(H tk, int, wstr top, wstr)
{
    Toolkit *t = TK(tk);
    if (!t) return nullptr;
    std::string root = top && *top ? utf8(top) : "fields", o = "<" + root + ">";
    for (auto &name : fieldNames(t)) o += "<" + name + ">" + xmlText(getS(fieldByName(t, name, 1), 2067)) + "</" + name + ">";
    return give(o + "</" + root + ">");
}
/* GetXMPFieldInfo: a snapshot of one field under the XMP field codes, or none. */
EXPORT H APTK_GetXMPFieldInfo(H mgr, wstr name, wstr instance)
{
    Toolkit *t = ownerOf(mgr);
    if (!t) return nullptr;
    int n = instance && *instance ? atoi(utf8(instance).c_str()) : 1;
    Obj *f = fieldByName(t, utf8(name), n);
    if (!f) return nullptr;
    Obj *x = make(new Obj(T_FIELD));
    t->xmpFields.push_back(x);
    setS(x, 3217, getS(f, 2022)); setS(x, 3218, getS(f, 2013)); setS(x, 3219, getS(f, 2067));
    setI(x, 3220, n); setI(x, 3221, getI(f, 2016));
    setD(x, 3222, getD(f, 2002)); setD(x, 3223, getD(f, 2068)); setD(x, 3224, getD(f, 2003)); setD(x, 3225, getD(f, 2004));
    setI(x, 3226, getI(f, 2066));
    for (int i = 0; i < getI(f, 2066); i++) { setS(x, 3227, getS(f, 2062, i), i); setS(x, 3228, getS(f, 2063, i), i); }
    return x;
}
/* The fields of the input's record, taken off its pages so that copies carry their current values. */
static void readInputFields(Toolkit *t)
{
    for (auto it = t->fields.begin(); it != t->fields.end();)
        if (getI(*it, F_SRC) == 1) { drop(*it); it = t->fields.erase(it); }
        else ++it;
    size_t kept = t->fields.size();
    for (size_t p = 0; p < t->in.pages.size(); p++) {
        auto &lines = t->in.pages[p].lines;
        for (auto it = lines.begin(); it != lines.end();) {
            auto w = words(*it);
            if (w[0] != "Field") { ++it; continue; }
            Obj *f = newField(t);
            long long id = getI(f, 2071);
            propsParse(f, w, 1);
            setI(f, 2071, id);
            setI(f, F_SRC, 1);
            setI(f, F_OUTPAGE, 0);
            setI(f, 2016, (long long)p + 1);
            setS(f, 2069, getS(f, 2067)); /* OriginalValue */
            it = lines.erase(it);
        }
    }
    std::vector<std::string> order; /* the form's order, from its FieldOrder lines */
    for (auto &w : t->in.find("FieldOrder")) order.insert(order.end(), w.begin() + 1, w.end());
    auto rank = [&](Obj *f) { return std::find(order.begin(), order.end(), getS(f, 2022)) - order.begin(); };
    std::stable_sort(t->fields.begin() + (long)kept, t->fields.end(), [&](Obj *a, Obj *b) { return rank(a) < rank(b); });
}
/* Output fields, and input fields whose page was copied, as "Field" lines on their pages and
   their names in the form's order on a "FieldOrder" line; with FlattenRemainingFormFields (3007)
   as flattened text instead. */
static void recordFields(Toolkit *t)
{
    std::string order;
    for (auto it = t->fields.begin(); it != t->fields.end();) {
        Obj *f = *it;
        int page = getI(f, F_SRC) == 1 ? (int)getI(f, F_OUTPAGE) : (int)getI(f, 2016);
        if (page > 0) {
            if (getI(t, 3007)) t->line(page, "FlattenedField " + q(getS(f, 2022)) + " " + q(getS(f, 2067)) + nums({getD(f, 2002), getD(f, 2068)}));
            else { t->line(page, "Field" + propsText(f)); order += " " + q(getS(f, 2022)); }
        }
        if (getI(f, F_SRC) == 1) { setI(f, F_OUTPAGE, 0); ++it; }
        else { drop(f); it = t->fields.erase(it); }
    }
    if (!order.empty()) t->docLine("FieldOrder" + order);
}

/* ---------- database merge (SQLite) ---------- */

/* The connection string names an SQLite database file: "Database=<path>" or "Data Source=<path>"
   (other keys are ignored), or the path alone. The queries run for real against it; values of
   the master row reach a related query through named parameters (":column"). */
static std::string dbPath(const std::string &conn)
{
    std::istringstream in(conn);
    std::string part;
    while (std::getline(in, part, ';')) {
        size_t eq = part.find('=');
        if (eq == std::string::npos) continue;
        std::string k = part.substr(0, eq), v = part.substr(eq + 1);
        while (!k.empty() && k[0] == ' ') k.erase(0, 1);
        if (ieq(k, "Database") || ieq(k, "Data Source") || ieq(k, "DataSource")) return v;
    }
    return conn.find('=') == std::string::npos ? conn : "";
}
typedef std::vector<std::pair<std::string, std::string>> Row;
/* Runs one query; binds ":name" parameters from the given row. Negative on failure. */
static int runQuery(Toolkit *t, const std::string &conn, const std::string &sql, const Row &params, std::vector<Row> &rows, const char *where)
{
    sqlite3 *db = nullptr;
    std::string path = dbPath(conn);
    if (path.empty() || sqlite3_open_v2(path.c_str(), &db, SQLITE_OPEN_READONLY, nullptr) != SQLITE_OK) {
        sqlite3_close(db);
        return t->fail(-2, "Unable to connect: " + conn, where);
    }
    sqlite3_stmt *st = nullptr;
    if (sqlite3_prepare_v2(db, sql.c_str(), -1, &st, nullptr) != SQLITE_OK) {
        std::string why = sqlite3_errmsg(db);
        sqlite3_close(db);
        return t->fail(-3, "Query failed: " + why, where);
    }
    for (int i = 1; i <= sqlite3_bind_parameter_count(st); i++) {
        const char *name = sqlite3_bind_parameter_name(st, i);
        for (auto &p : params)
            if (name && ieq(p.first, name + 1)) sqlite3_bind_text(st, i, p.second.c_str(), -1, SQLITE_TRANSIENT);
    }
    int rc;
    while ((rc = sqlite3_step(st)) == SQLITE_ROW) {
        Row r;
        for (int c = 0; c < sqlite3_column_count(st); c++) {
            const unsigned char *v = sqlite3_column_text(st, c);
            r.push_back({sqlite3_column_name(st, c), v ? (const char *)v : ""});
        }
        rows.push_back(r);
    }
    std::string why = sqlite3_errmsg(db);
    sqlite3_finalize(st);
    sqlite3_close(db);
    return rc == SQLITE_DONE ? (int)rows.size() : t->fail(-3, "Query failed: " + why, where);
}
/* A query is checked when it is set: its database must open and its SQL must prepare. */
static int checkQuery(Toolkit *t, const std::string &conn, const std::string &sql, const char *where)
{
    sqlite3 *db = nullptr;
    std::string path = dbPath(conn);
    if (path.empty() || sqlite3_open_v2(path.c_str(), &db, SQLITE_OPEN_READONLY, nullptr) != SQLITE_OK) {
        sqlite3_close(db);
        return t->fail(-2, "Unable to connect: " + conn, where);
    }
    sqlite3_stmt *st = nullptr;
    int rc = sqlite3_prepare_v2(db, sql.c_str(), -1, &st, nullptr);
    std::string why = sqlite3_errmsg(db);
    sqlite3_finalize(st);
    sqlite3_close(db);
    return rc == SQLITE_OK ? 1 : t->fail(-3, "Query failed: " + why, where);
}
EXPORT int APTK_SetMasterQuery(H tk, int, wstr conn, wstr, wstr, int, wstr query)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    int r = checkQuery(t, utf8(conn), utf8(query), "SetMasterQuery");
    if (r < 0) return r;
    t->masterConn = utf8(conn);
    t->masterQuery = utf8(query);
    return 1;
}
EXPORT int APTK_AddRelatedQuery(H tk, int, wstr conn, wstr, wstr, int, wstr query, int multiRows)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    int r = checkQuery(t, utf8(conn), utf8(query), "AddRelatedQuery");
    if (r < 0) return r;
    t->related.push_back({utf8(conn), utf8(query)});
    t->relatedMulti.push_back(multiRows != 0);
    return 1;
}
/* A map file has a "field=column" line for each mapped field. */
static int loadMapFile(Toolkit *t, const std::string &path)
{
    std::string text;
    if (!readFile(path, text)) return t->fail(-1, "Unable to find map file: " + path, "LoadDBMapFile");
    t->dbMap.clear();
    std::istringstream in(text);
    std::string line;
    while (std::getline(in, line)) {
        if (!line.empty() && line.back() == '\r') line.pop_back();
        size_t eq = line.find('=');
        if (eq != std::string::npos && eq > 0) t->dbMap.push_back({line.substr(0, eq), line.substr(eq + 1)});
    }
    return 1;
}
/* Fills the fields of the template (SetDBInputTemplate, else the open input) from each row of
   the master query and its related queries, and adds a filled copy of the template's pages to
   the output; only the first row unless MultiPage. Returns the number of rows merged. */
EXPORT int APTK_DBToForm(H tk, int multiPage)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    if (t->masterQuery.empty()) return t->fail(-1, "No master query", "DBToForm");
    if (!getS(t, 3068).empty() && loadMapFile(t, getS(t, 3068)) < 0) return -1;
    Doc tmpl;
    std::string tmplName = getS(t, 3125);
    if (!tmplName.empty()) { int r = t->loadContent(tmplName, tmpl, "DBToForm"); if (r < 0) return r; }
    else if (t->inOpen) {
        tmpl = t->in; /* the input's fields were taken off its pages: put them back */
        for (Obj *f : t->fields)
            if (getI(f, F_SRC) == 1 && getI(f, 2016) >= 1 && getI(f, 2016) <= (long long)tmpl.pages.size())
                tmpl.pages[getI(f, 2016) - 1].lines.push_back("Field" + propsText(f));
    } else return t->fail(-4, "No template for the merge", "DBToForm");

    std::vector<Row> rows;
    int r = runQuery(t, t->masterConn, t->masterQuery, Row(), rows, "DBToForm");
    if (r < 0) return r;
    if (!multiPage && rows.size() > 1) rows.resize(1);
    std::string sep = !getS(t, 3126).empty() ? getS(t, 3126) : !getS(t, 3066).empty() ? getS(t, 3066) : "\n";
    for (auto &row : rows) {
        Row values = row;
        for (size_t i = 0; i < t->related.size(); i++) {
            std::vector<Row> rel;
            int rr = runQuery(t, t->related[i].first, t->related[i].second, row, rel, "DBToForm");
            if (rr < 0) return rr;
            if (!t->relatedMulti[i] && rel.size() > 1) rel.resize(1);
            for (size_t k = 0; !rel.empty() && k < rel[0].size(); k++) {
                std::string joined;
                for (size_t j = 0; j < rel.size(); j++) joined += (j ? sep : "") + rel[j][k].second;
                setKey(values, rel[0][k].first, joined);
            }
        }
        for (auto &src : tmpl.pages) {
            Page &p = t->addPage(src.w, src.h, src.rot);
            for (auto &l : src.lines) {
                auto w = words(l);
                if (w[0] != "Field") { p.lines.push_back(l); continue; }
                Obj f(T_FIELD);
                propsParse(&f, w, 1);
                std::string column = getS(&f, 2022);
                if (!t->dbMap.empty()) {
                    std::string *m = findKey(t->dbMap, column);
                    column = m ? *m : "";
                }
                for (auto &v : values)
                    if (!column.empty() && ieq(v.first, column.c_str())) {
                        setS(&f, 2067, v.second);
                        if (getI(t, 3058)) setI(&f, 2028, 1); /* SetDefaultDBMergeFlag, as SetFormFieldData's flag */
                    }
                p.lines.push_back("Field" + propsText(&f));
            }
        }
    }
    t->ok();
    return (int)rows.size();
}

/* ---------- security ---------- */

/* "Encrypt level user owner print edit copy modify fill accessible assemble reproduce metadata".
   No cryptography: the record keeps what it was given. */
static std::string encryptLine(Toolkit *t, int level, wstr user, wstr owner, std::initializer_list<int> perms)
{
    std::string l = "Encrypt " + std::to_string(level) + " " + q(utf8(user)) + " " + q(utf8(owner));
    for (int p : perms) l += p ? " 1" : " 0";
    return l + " " + std::to_string(getI(t, 3243) ? 1 : 0);
}
static const std::vector<std::string> *encryption(const Doc &d)
{
    static std::vector<std::string> w;
    auto all = d.find("Encrypt");
    if (all.empty() || all[0].size() < 12) return nullptr;
    w = all[0];
    return &w;
}
/* The user password, or the owner password given as either, opens an encrypted record. */
static bool opens(const std::vector<std::string> &e, const std::string &user, const std::string &owner)
{
    return (!user.empty() && (user == e[2] || user == e[3])) || (!owner.empty() && owner == e[3]);
}
/* A record with a user password opens only with a password that SetInputPasswords (3130) gave;
   one with an empty user password opens freely. */
static int locked(Toolkit *t, const Doc &d, const char *where)
{
    const std::vector<std::string> *e = encryption(d);
    if (!e || (*e)[2].empty() || opens(*e, getS(t, 3130, 0), getS(t, 3130, 1))) return 0;
    setI(t, 3026, -3);
    return t->fail(-3, "The password does not open this file", where);
}
/* The Input* permissions (3014 print, 3010 edit, 3009 copy, 3013 modify, 3011 fill, 3012
   accessible, 3008 assemble, 3015 reproduce) and InputKeySize (3056) of a record that opens; the
   levels are those of EncryptPDF: 0 is 128-bit, 1 256-bit, 2 256-bit AES. */
static int unlock(Toolkit *t, const Doc &d, const char *where)
{
    static const int PERM[] = {3014, 3010, 3009, 3013, 3011, 3012, 3008, 3015};
    static const int KEY[] = {128, 256, 256};
    int r = locked(t, d, where);
    if (r < 0) return r;
    const std::vector<std::string> *e = encryption(d);
    for (int i = 0; i < 8; i++) setI(t, PERM[i], e ? atoi((*e)[4 + i].c_str()) : 1);
    setI(t, 3056, e ? KEY[std::min(2, std::max(0, atoi((*e)[1].c_str())))] : 0);
    setI(t, 3026, 0);
    return 0;
}
EXPORT int APTK_EncryptPDF(H tk, int, int level, wstr in, wstr out, wstr user, wstr owner, int print, int edit, int copy, int modify, int fill, int access, int assemble, int reproduce)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    Doc d;
    int r = t->loadContent(utf8(in), d, "EncryptPDF");
    if (r < 0) { setI(t, 3026, r); return r; }
    dropHead(d, "Encrypt ");
    d.head.push_back(encryptLine(t, level, user, owner, {print, edit, copy, modify, fill, access, assemble, reproduce}));
    if (!writeFile(utf8(out), d.text())) { setI(t, 3026, -2); return t->fail(-2, "Unable to write file", "EncryptPDF"); }
    setI(t, 3026, 0);
    return 1;
}
EXPORT void APTK_SetPDFSecurity(H tk, int, int level, wstr user, wstr owner, int print, int edit, int copy, int modify, int fill, int access, int assemble, int reproduce)
{
    if (Toolkit *t = TK(tk)) t->pendingEncrypt = encryptLine(t, level, user, owner, {print, edit, copy, modify, fill, access, assemble, reproduce});
}
/* Succeeds only with the user or owner password that was recorded. */
EXPORT int APTK_DecryptFile(H tk, int, wstr in, wstr out, wstr user, wstr owner)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    Doc d;
    int r = t->load(utf8(in), d, "DecryptPDF");
    if (r < 0) { setI(t, 3026, r); return r; }
    if (const std::vector<std::string> *e = encryption(d)) {
        if (!opens(*e, utf8(user), utf8(owner))) {
            setI(t, 3026, -3);
            return t->fail(-3, "Invalid password", "DecryptPDF");
        }
        dropHead(d, "Encrypt ");
    }
    if (!writeFile(utf8(out), d.text())) return t->fail(-2, "Unable to write file", "DecryptPDF");
    setI(t, 3026, 0);
    return 1;
}
/* Writes the input's record marked "Linearized"; an encrypted one needs its user password. */
EXPORT int APTK_LinearizeFile(H tk, int, wstr in, wstr out, wstr user)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    Doc d;
    int r = t->load(utf8(in), d, "LinearizeFile");
    if (r < 0) return r;
    if (const std::vector<std::string> *e = encryption(d))
        if (!(*e)[2].empty() && !opens(*e, utf8(user), "")) return t->fail(-3, "Invalid password", "LinearizeFile");
    if (d.find("Linearized").empty()) d.head.push_back("Linearized");
    return writeFile(utf8(out), d.text()) ? 1 : t->fail(-2, "Unable to write file", "LinearizeFile");
}

/* ---------- certificates and signatures ---------- */

/* The certificate stores that this stand-in keeps for the process: store name to the common
   names in it. */
static std::map<std::string, std::vector<std::string>> g_stores;
static std::string storeKey(wstr store, int localMachine) { return (localMachine ? "machine:" : "user:") + utf8(store); }

EXPORT int APTK_CreateSelfSignCertSigned(H tk, int, wstr cn, wstr, wstr, wstr, wstr, wstr, wstr, int lm, wstr store, short, int issuerLm, wstr issuer, wstr issuerStore)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    if (!cn || !*cn) return t->fail(-1, "A certificate needs a common name", "CreateCertificate");
    if (issuer && *issuer) {
        auto &v = g_stores[storeKey(issuerStore, issuerLm)];
        if (std::find(v.begin(), v.end(), utf8(issuer)) == v.end()) return t->fail(-2, "Issuer not found: " + utf8(issuer), "CreateCertificate");
    }
    auto &v = g_stores[storeKey(store, lm)];
    if (std::find(v.begin(), v.end(), utf8(cn)) == v.end()) v.push_back(utf8(cn));
    return 1;
}
/* Returns the signature number that the Sign calls take, or -1 when the name is not in the store. */
EXPORT int APTK_FindCertificate(H tk, int, wstr name, wstr store, int lm)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    auto &v = g_stores[storeKey(store, lm)];
    if (std::find(v.begin(), v.end(), utf8(name)) == v.end()) return t->fail(-1, "Certificate not found: " + utf8(name), "FindCertificate");
    t->foundCerts.push_back(utf8(name));
    return (int)t->foundCerts.size();
}
static const std::string *signer(Toolkit *t, int sig)
{
    return sig >= 1 && sig <= (int)t->foundCerts.size() ? &t->foundCerts[sig - 1] : nullptr;
}
static std::string signatureLine(const std::string &who, wstr field, wstr location, wstr reason, wstr contact, wstr appearance, const std::string &place)
{
    return "Signature " + q(who) + " field=" + q(utf8(field)) + " location=" + q(utf8(location)) + " reason=" + q(utf8(reason)) +
           " contact=" + q(utf8(contact)) + " appearance=" + q(utf8(appearance)) + place;
}
/* TimeStamping (3293) adds the TrustedServerURL (3292) to a signature; no server is contacted. */
static std::string timeStamp(Toolkit *t) { return getI(t, 3293) ? " timestamp=" + q(getS(t, 3292)) : ""; }
/* Signs a copy of an input file: the certificate must have been found and the input must exist. */
static int signFile(Toolkit *t, int sig, wstr in, wstr out, wstr field, wstr location, wstr reason, wstr contact, wstr appearance, const std::string &place, const char *where)
{
    const std::string *who = signer(t, sig);
    if (!who) return t->fail(-1, "No certificate was found for signature " + std::to_string(sig), where);
    Doc d;
    int r = t->loadContent(utf8(in), d, where);
    if (r < 0) return r == -1 ? -2 : r;
    if (field && *field) {
        bool found = false;
        for (auto &p : d.pages)
            for (auto &l : p.lines) {
                auto w = words(l);
                for (size_t i = 1; w[0] == "Field" && i + 2 < w.size(); i += 3)
                    if (w[i] == "2022.0" && w[i + 2] == utf8(field)) found = true;
            }
        if (!found) return t->fail(-3, "No such field: " + utf8(field), where);
    }
    d.head.push_back(signatureLine(*who, field, location, reason, contact, appearance, place + timeStamp(t)));
    return writeFile(utf8(out), d.text()) ? 1 : t->fail(-2, "Unable to write file", where);
}
EXPORT int APTK_VisiblySignFile(H tk, int, int sig, wstr in, wstr out, wstr location, wstr reason, wstr contact, wstr appearance, int flags, wstr altText, wstr altFont, float altSize, float x, float y, float w, float h, int page, int)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    std::string place = " page=" + std::to_string(page) + " rect=" + q(num(x) + " " + num(y) + " " + num(w) + " " + num(h)) + " flags=" + std::to_string(flags) +
                        " alt=" + q(utf8(altText)) + " altfont=" + q(utf8(altFont)) + " " + num(altSize);
    return signFile(t, sig, in, out, nullptr, location, reason, contact, appearance, place, "VisiblySignFile");
}
EXPORT int APTK_InvisiblySignFile(H tk, int, int sig, wstr in, wstr out, wstr location, wstr reason, wstr contact, int)
{
    Toolkit *t = TK(tk);
    return t ? signFile(t, sig, in, out, nullptr, location, reason, contact, nullptr, " invisible", "InvisiblySignFile") : 0;
}
EXPORT int APTK_SignExistingField(H tk, int, int sig, wstr in, wstr out, wstr field, wstr location, wstr reason, wstr contact, wstr appearance, int flags, wstr altText, wstr altFont, float altSize, int)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    std::string place = " flags=" + std::to_string(flags) + " alt=" + q(utf8(altText)) + " altfont=" + q(utf8(altFont)) + " " + num(altSize);
    return signFile(t, sig, in, out, field, location, reason, contact, appearance, place, "SignExistingField");
}
/* The open output is signed when it is closed. */
EXPORT int APTK_SignOutputFile(H tk, int, int sig, wstr location, wstr reason, wstr contact, int)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    const std::string *who = signer(t, sig);
    if (!who) return t->fail(-1, "No certificate was found for signature " + std::to_string(sig), "SignOutputFile");
    t->pendingSignatures.push_back(signatureLine(*who, nullptr, location, reason, contact, nullptr, timeStamp(t)));
    return 1;
}
/* Kept for the signature it names. */
EXPORT int APTK_SetEPMParams(H tk, int, int sig, wstr user, wstr password)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    setS(t, -40, user, sig);
    setS(t, -41, password, sig);
    return 1;
}

/* ---------- links, comments, attachments ---------- */

static std::string rect(short a, short b, short c, short d) { return nums({(double)a, (double)b, (double)c, (double)d}); }
EXPORT void APTK_AddHyperlink(H tk, int, int page, short a, short b, short c, short d, wstr url, short style)
{
    if (Toolkit *t = TK(tk)) t->line(page, "Hyperlink" + rect(a, b, c, d) + " " + q(utf8(url)) + " " + std::to_string(style));
}
EXPORT void APTK_AddInternalLink(H tk, int page, short a, short b, short c, short d, int dest, short x, short y, short style)
{
    if (Toolkit *t = TK(tk)) t->line(page, "InternalLink" + rect(a, b, c, d) + " " + std::to_string(dest) + nums({(double)x, (double)y}) + " " + std::to_string(style));
}
EXPORT void APTK_AddExternalLink(H tk, int, int page, short a, short b, short c, short d, wstr file, int dest, short x, short y, short style)
{
    if (Toolkit *t = TK(tk)) t->line(page, "ExternalLink" + rect(a, b, c, d) + " " + q(utf8(file)) + " " + std::to_string(dest) + nums({(double)x, (double)y}) + " " + std::to_string(style));
}
EXPORT void APTK_AddLaunchLink(H tk, int, int page, short a, short b, short c, short d, wstr command, short style)
{
    if (Toolkit *t = TK(tk)) t->line(page, "LaunchLink" + rect(a, b, c, d) + " " + q(utf8(command)) + " " + std::to_string(style));
}
/* "Comment name author subject text open x y w h popupx popupy popupw popuph type flags color" */
EXPORT H APTK_AddComment(H tk, int, float x, float y, float w, float h, wstr text, wstr name, int type, int flags, wstr color, int open, int page,
                         wstr user, wstr subject, float px, float py, float pw, float ph)
{
    if (Toolkit *t = TK(tk))
        t->line(page, "Comment " + q(utf8(name)) + " " + q(utf8(user)) + " " + q(utf8(subject)) + " " + q(utf8(text)) + " " + std::to_string(open != 0) +
                          nums({x, y, w, h, px, py, pw, ph}) + " " + std::to_string(type) + " " + std::to_string(flags) + " " + q(utf8(color)));
    return nullptr;
}
/* The comments of a page of the open output, else of the open input. */
static std::string exportComments(Toolkit *t, int page)
{
    const Doc &d = t->outOpen || !t->inOpen ? t->out : t->in;
    std::string o = "<comments page=\"" + std::to_string(page) + "\">";
    if (page >= 1 && page <= (int)d.pages.size())
        for (auto &l : d.pages[page - 1].lines) {
            auto w = words(l);
            if (w[0] != "Comment" || w.size() < 5) continue;
            o += "<comment name=\"" + xmlText(w[1]) + "\" author=\"" + xmlText(w[2]) + "\" subject=\"" + xmlText(w[3]) + "\">" + xmlText(w[4]) + "</comment>";
        }
    return o + "</comments>";
}
EXPORT int APTK_EmbedAnyFile(H tk, int, float x, float y, wstr file, int type, int flags, wstr color, int page, wstr user, wstr subject)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    std::string name = utf8(file), data;
    if (!readFile(name, data)) return t->fail(-1, "Unable to find file: " + name, "EmbedAnyFile");
    t->line(page, "EmbeddedFile " + q(name) + " " + std::to_string(data.size()) + nums({x, y}) + " " + std::to_string(type) + " " + std::to_string(flags) + " " +
                      q(utf8(color)) + " " + q(utf8(user)) + " " + q(utf8(subject)));
    return 1;
}
EXPORT int APTK_EmbedFlashFile(H tk, int, wstr file, float x, float y, float w, float h, wstr rendition, wstr annot, int flags, wstr params, int page)
{
    Toolkit *t = TK(tk);
    if (!t) return 0;
    std::string name = utf8(file);
    if (!exists(name)) return t->fail(-1, "Unable to find file: " + name, "EmbedFlashFile");
    t->line(page, "EmbeddedFlash " + q(name) + nums({x, y, w, h}) + " " + q(utf8(rendition)) + " " + q(utf8(annot)) + " " + std::to_string(flags) + " " + q(utf8(params)));
    return 1;
}

/* ---------- the Explorer: low-level objects ---------- */

/* Value kinds, as Obj_GetKind gives them. */
enum { K_INTEGER = 1, K_FLOAT, K_STRING, K_NAME, K_ARRAY, K_DICT, K_REF, K_STREAM };

struct PV : Obj {
    int kind;
    long long i = 0;
    double f = 0;
    std::string s;                                  /* string or name */
    std::vector<std::pair<std::string, PV *>> dict; /* a dictionary, or a stream's dictionary */
    std::vector<PV *> arr;
    std::string stream;
    PV *holder = nullptr; /* the dictionary or array that holds this value */
    int id = 0;           /* for an object of the table */
    explicit PV(int k) : Obj(T_PDFVAL), kind(k) {}
};
static void dropValue(Obj *o)
{
    PV *v = (PV *)o;
    if (!live(o)) return;
    for (auto &kv : v->dict) dropValue(kv.second);
    for (PV *a : v->arr) dropValue(a);
    drop(v);
}
static PV *pv(H h) { return as<PV>(h, T_PDFVAL); }
static PV *newInt(long long n) { PV *v = make(new PV(K_INTEGER)); v->i = n; return v; }
static PV *newName(const std::string &s) { PV *v = make(new PV(K_NAME)); v->s = s; return v; }
static PV *newStr(const std::string &s) { PV *v = make(new PV(K_STRING)); v->s = s; return v; }
static PV *newRef(int id) { PV *v = make(new PV(K_REF)); v->i = id; return v; }
static void dictSet(PV *d, const std::string &k, PV *v)
{
    v->holder = d;
    for (auto &kv : d->dict)
        if (kv.first == k) { if (kv.second != v) dropValue(kv.second); kv.second = v; return; }
    d->dict.push_back({k, v});
}
static PV *arrayOf(std::initializer_list<PV *> items)
{
    PV *a = make(new PV(K_ARRAY));
    for (PV *v : items) { v->holder = a; a->arr.push_back(v); }
    return a;
}
static PV *dictGet(PV *d, const std::string &k)
{
    if (d) for (auto &kv : d->dict) if (kv.first == k) return kv.second;
    return nullptr;
}

static void forgetObjects(Toolkit *t)
{
    for (Obj *o : t->objects) dropValue(o);
    t->objects.clear();
    t->objectsBuilt = false;
}
/* The object table of the open input, built from its record: 1 the catalog, 2 the pages, 3 the
   info, then for each page its dictionary and its content stream (the page's recorded lines). */
static std::vector<Obj *> &objectTable(Toolkit *t)
{
    if (t->objectsBuilt || !t->inOpen) return t->objects;
    t->objectsBuilt = true;
    const Doc &d = t->in;
    PV *catalog = make(new PV(K_DICT)), *pages = make(new PV(K_DICT)), *info = make(new PV(K_DICT));
    dictSet(catalog, "Type", newName("Catalog"));
    dictSet(catalog, "Pages", newRef(2));
    dictSet(pages, "Type", newName("Pages"));
    dictSet(pages, "Count", newInt((long long)d.pages.size()));
    PV *kids = make(new PV(K_ARRAY));
    dictSet(pages, "Kids", kids);
    for (auto &kv : d.info) dictSet(info, kv.first, newStr(kv.second));
    t->objects = {catalog, pages, info};
    for (size_t p = 0; p < d.pages.size(); p++) {
        int pageId = 4 + 2 * (int)p;
        PV *page = make(new PV(K_DICT)), *content = make(new PV(K_STREAM)), *res = make(new PV(K_DICT));
        PV *ref = newRef(pageId);
        ref->holder = kids;
        kids->arr.push_back(ref);
        dictSet(page, "Type", newName("Page"));
        dictSet(page, "Parent", newRef(2));
        PV *w = make(new PV(K_FLOAT)), *h = make(new PV(K_FLOAT));
        w->f = d.pages[p].w; h->f = d.pages[p].h;
        dictSet(page, "MediaBox", arrayOf({newInt(0), newInt(0), w, h}));
        dictSet(page, "Rotate", newInt(d.pages[p].rot));
        PV *fonts = make(new PV(K_DICT));
        for (auto &l : d.pages[p].lines) {
            auto wd = words(l);
            if (wd.size() > 1 && wd[0] == "SetFont") dictSet(fonts, wd[1], newName(wd[1]));
        }
        dictSet(res, "Font", fonts);
        dictSet(page, "Resources", res);
        dictSet(page, "Contents", newRef(pageId + 1));
        for (auto &l : d.pages[p].lines) content->stream += l + "\n";
        dictSet(content, "Length", newInt((long long)content->stream.size()));
        t->objects.push_back(page);
        t->objects.push_back(content);
    }
    for (size_t i = 0; i < t->objects.size(); i++) ((PV *)t->objects[i])->id = (int)i + 1;
    return t->objects;
}
static PV *objectById(Toolkit *t, long long id)
{
    auto &v = objectTable(t);
    return id >= 1 && id <= (long long)v.size() ? (PV *)v[id - 1] : nullptr;
}
static PV *deref(Toolkit *t, PV *v) { return v && v->kind == K_REF ? objectById(t, v->i) : v; }
/* A number, or the number that a string spells. */
static double numOf(PV *v) { return !v ? 0 : v->kind == K_FLOAT ? v->f : v->kind == K_STRING ? atof(v->s.c_str()) : (double)v->i; }
static void explored(Toolkit *t, int n, Page &p)
{
    PV *page = t->objectsBuilt ? objectById(t, 2 + 2 * n) : nullptr;
    if (!page) return;
    PV *box = deref(t, dictGet(page, "MediaBox")), *rot = deref(t, dictGet(page, "Rotate")), *content = deref(t, dictGet(page, "Contents"));
    if (box && box->kind == K_ARRAY && box->arr.size() == 4) {
        p.w = (float)(numOf(box->arr[2]) - numOf(box->arr[0]));
        p.h = (float)(numOf(box->arr[3]) - numOf(box->arr[1]));
    }
    if (rot) p.rot = (int)numOf(rot);
    if (content && content->kind == K_STREAM) {
        p.lines.clear();
        std::istringstream in(content->stream);
        for (std::string l; std::getline(in, l);) p.lines.push_back(l);
    }
}
/* The ADuplexMode number of the name, Simplex when there is none. */
static int duplexMode(Toolkit *t)
{
    PV *prefs = deref(t, dictGet(objectById(t, 1), "ViewerPreferences")), *mode = deref(t, dictGet(prefs, "Duplex"));
    if (!mode || mode->kind != K_NAME) return 0;
    return mode->s == "DuplexFlipLongEdge" ? 1 : mode->s == "DuplexFlipShortEdge" ? 2 : 0;
}
/* An object's text form: its size is Obj_GetSize, and the sizes before it give Obj_GetFileOffset. */
static std::string valueText(PV *v)
{
    switch (v->kind) {
    case K_INTEGER: return std::to_string(v->i);
    case K_FLOAT: return num(v->f);
    case K_STRING: return "(" + v->s + ")";
    case K_NAME: return "/" + v->s;
    case K_REF: return std::to_string(v->i) + " 0 R";
    case K_ARRAY: { std::string o = "["; for (PV *a : v->arr) o += " " + valueText(a); return o + " ]"; }
    }
    std::string o = "<<";
    for (auto &kv : v->dict) o += " /" + kv.first + " " + valueText(kv.second);
    o += " >>";
    if (v->kind == K_STREAM) o += "\nstream\n" + v->stream + "endstream";
    return o;
}
static std::string objectText(PV *o) { return std::to_string(o->id) + " 0 obj\n" + valueText(o) + "\nendobj\n"; }

EXPORT H APTK_GetPropertyLSizeT(H tk, H obj, int code, H arg)
{
    Toolkit *t = TK(tk);
    Obj *o = OBJ(tk, obj);
    if (!t || o != t) return nullptr;
    PV *v = pv(arg);
    long long n = (long long)(intptr_t)arg;
    switch (code) {
    case 3094: return objectById(t, n);                                     /* GetObject */
    case 3095: return deref(t, v);                                          /* Obj_AttrVal */
    case 3096: return (H)(intptr_t)(v && v->kind == K_DICT);
    case 3097: return (H)(intptr_t)(v && v->kind == K_REF);
    case 3098: return (H)(intptr_t)(v && v->kind == K_STRING);
    case 3099: return (H)(intptr_t)(v && v->kind == K_ARRAY);
    case 3100: return (H)(intptr_t)(v && (v->kind == K_INTEGER || v->kind == K_FLOAT));
    case 3101: return v && (v->kind == K_DICT || v->kind == K_STREAM) ? v : nullptr; /* Val_GetDict */
    case 3102: return (H)(intptr_t)(v && v->kind == K_STREAM);
    case 3103: return (H)(intptr_t)(long long)numOf(v);
    case 3104: return (H)(intptr_t)(v && v->kind == K_STREAM ? (long long)v->stream.size() : 0);
    case 3105: return v && v->kind == K_ARRAY && !v->arr.empty() ? v->arr[0] : nullptr; /* Val_GetFirstElem */
    case 3106:                                                                         /* Val_GetNextElem */
        if (v && v->holder && v->holder->kind == K_ARRAY)
            for (size_t i = 0; i + 1 < v->holder->arr.size(); i++)
                if (v->holder->arr[i] == v) return v->holder->arr[i + 1];
        return nullptr;
    case 3107: return (H)(intptr_t)(v ? v->kind : 0);
    case 3108: { /* Obj_GetFileOffset */
        if (!v || !v->id) return 0;
        long long off = (long long)strlen(RECORD_MARK) + 1;
        for (int i = 1; i < v->id; i++) off += (long long)objectText(objectById(t, i)).size();
        return (H)(intptr_t)off;
    }
    case 3109: return (H)(intptr_t)(v && v->id ? (long long)objectText(v).size() : 0);
    case 3110: { /* Obj_GetResourcesForPage */
        PV *page = objectById(t, 2 + 2 * n);
        return n >= 1 && page ? dictGet(page, "Resources") : nullptr;
    }
    }
    return nullptr;
}

/* A BSTR as Mono lays one out: a 4-byte length in bytes, then the UTF-16 text and a NUL; the
   pointer handed out is past the length, and Marshal.FreeBSTR frees from the length on. */
static char16_t *giveBstr(const std::string &bytes)
{
    uint32_t len = (uint32_t)bytes.size() * 2;
    char *m = (char *)malloc(4 + len + 2);
    memcpy(m, &len, 4);
    char16_t *text = (char16_t *)(m + 4);
    for (size_t i = 0; i < bytes.size(); i++) text[i] = (unsigned char)bytes[i];
    text[bytes.size()] = 0;
    return text;
}
EXPORT char16_t *APTK_Val_GetStreamCharsW(H tk, H val)
{
    PV *v = pv(val);
    return TK(tk) && v && v->kind == K_STREAM ? give(utf16(v->stream)) : nullptr;
}
EXPORT char16_t *APTK_Val_GetStreamCharsB(H tk, H val)
{
    PV *v = pv(val);
    return TK(tk) && v && v->kind == K_STREAM ? giveBstr(v->stream) : nullptr;
}
EXPORT char16_t *APTK_Val_GetStringW(H tk, H val)
{
    PV *v = pv(val);
    return TK(tk) && v && (v->kind == K_STRING || v->kind == K_NAME) ? give(utf16(v->s)) : nullptr;
}
EXPORT float APTK_Val_GetFloatVal(H tk, H val)
{
    PV *v = pv(val);
    return TK(tk) && v ? (float)(v->kind == K_FLOAT ? v->f : (double)v->i) : 0;
}
EXPORT char16_t *APTK_Dict_GetName(H tk, H dict, int pos)
{
    PV *d = pv(dict);
    return TK(tk) && d && pos >= 0 && pos < (int)d->dict.size() ? give(utf16(d->dict[pos].first)) : nullptr;
}
EXPORT H APTK_Dict_GetValue(H tk, H dict, int pos)
{
    PV *d = pv(dict);
    return TK(tk) && d && pos >= 0 && pos < (int)d->dict.size() ? d->dict[pos].second : nullptr;
}
EXPORT H APTK_Dict_GetAttrVal(H tk, int, H dict, wstr key)
{
    return TK(tk) ? dictGet(pv(dict), utf8(key)) : nullptr;
}

static H keepNew(H tk, PV *v)
{
    Toolkit *t = TK(tk);
    if (!t) { dropValue(v); return nullptr; }
    t->newValues.push_back(v);
    return v;
}
EXPORT H APTK_Val_New_String(H tk, bool, wstr s) { return keepNew(tk, newStr(utf8(s))); }
EXPORT H APTK_Val_New_Name(H tk, bool, wstr s) { return keepNew(tk, newName(utf8(s))); }
EXPORT H APTK_Val_New_Integer(H tk, int n) { return keepNew(tk, newInt(n)); }
EXPORT H APTK_Val_New_Float(H tk, float f) { PV *v = make(new PV(K_FLOAT)); v->f = f; return keepNew(tk, v); }
EXPORT H APTK_Val_New_Ref(H tk, int id) { return keepNew(tk, newRef(id)); }
EXPORT H APTK_Val_New_Dict(H tk) { return keepNew(tk, make(new PV(K_DICT))); }
EXPORT H APTK_Val_New_Array(H tk) { return keepNew(tk, make(new PV(K_ARRAY))); }
/* Frees a value that no dictionary or array holds; one that is held stays. */
EXPORT void APTK_Val_DeleteUnusedItem(H tk, H val)
{
    Toolkit *t = TK(tk);
    PV *v = pv(val);
    if (!t || !v || v->holder || v->id) return;
    removeFrom(t->newValues, v);
    dropValue(v);
}
EXPORT int APTK_Val_SetDictItem(H tk, int, H dict, wstr key, H val)
{
    Toolkit *t = TK(tk);
    PV *d = pv(dict), *v = pv(val);
    if (!t || !d || !v || (d->kind != K_DICT && d->kind != K_STREAM) || v->holder) return 0;
    removeFrom(t->newValues, v);
    dictSet(d, utf8(key), v);
    return 1;
}
EXPORT int APTK_Val_DeleteDictItem(H tk, int, H dict, wstr key)
{
    PV *d = pv(dict);
    if (!TK(tk) || !d) return 0;
    for (auto it = d->dict.begin(); it != d->dict.end(); ++it)
        if (it->first == utf8(key)) { dropValue(it->second); d->dict.erase(it); return 1; }
    return 0;
}
EXPORT int APTK_Val_AppendToArray(H tk, H array, H val)
{
    Toolkit *t = TK(tk);
    PV *a = pv(array), *v = pv(val);
    if (!t || !a || !v || a->kind != K_ARRAY || v->holder) return 0;
    removeFrom(t->newValues, v);
    v->holder = a;
    a->arr.push_back(v);
    return 1;
}

/* A PDF text string, one byte a character: UTF-16BE after its byte-order mark (the text ends at
   a NUL, as the string arrives NUL-terminated), else PDFDocEncoding (Latin-1 but for the codes
   below). */
EXPORT char16_t *APTK_Val_DecodePDFString(H tk, int, wstr s)
{
    static const char16_t LOW[8] = {0x02D8, 0x02C7, 0x02C6, 0x02D9, 0x02DD, 0x02DB, 0x02DA, 0x02DC}; /* 0x18-0x1F */
    static const char16_t HIGH[33] = {0x2022, 0x2020, 0x2021, 0x2026, 0x2014, 0x2013, 0x0192, 0x2044, 0x2039, 0x203A, 0x2212,
                                      0x2030, 0x201E, 0x201C, 0x201D, 0x2018, 0x2019, 0x201A, 0x2122, 0xFB01, 0xFB02, 0x0141,
                                      0x0152, 0x0160, 0x0178, 0x017D, 0x0131, 0x0142, 0x0153, 0x0161, 0x017E, 0xFFFD, 0x20AC}; /* 0x80-0xA0 */
    if (!TK(tk) || !s) return nullptr;
    ustr in = s, out;
    if (!in.empty() && in[0] == 0xFEFF) return give(in.substr(1)); /* a mark already read as one character */
    if (in.size() >= 2 && in[0] == 0xFE && in[1] == 0xFF) {
        for (size_t i = 2; i + 1 < in.size(); i += 2) out += (char16_t)((in[i] & 0xFF) << 8 | (in[i + 1] & 0xFF));
        return give(out);
    }
    for (char16_t c : in) {
        unsigned b = c & 0xFF;
        out += b >= 0x18 && b <= 0x1F ? LOW[b - 0x18] : b >= 0x80 && b <= 0xA0 ? HIGH[b - 0x80] : b == 0xAD ? 0xFFFD : (char16_t)b;
    }
    return give(out);
}

/* ---------- hooks of the toolkit ---------- */

static void beforeClose(Toolkit *t)
{
    for (Obj *a : t->annotList) {
        t->line((int)getI(a, 3287), "Annot" + propsText(a));
        removeFrom(t->loadedAnnots, a);
        drop(a);
    }
    t->annotList.clear();
    recordFields(t);
    recordXmp(t);
    recordView(t);
    if (!t->tops.empty()) {
        t->docLine("BookmarksExpanded " + std::to_string(getI(t, 3312)));
        if (t->hasRoot) t->docLine("BookmarkRoot");
        recordTree(t, t->tops, 0);
        dropTree(t->tops);
        t->bkLevel = t->bkLast = nullptr;
        t->hasRoot = false;
    }
}
static void afterOpenInput(Toolkit *t)
{
    readInputFields(t);
    forgetObjects(t);
    for (Obj *a : t->inAnnots) { removeFrom(t->loadedAnnots, a); drop(a); }
    t->inAnnots.clear();
    t->inAnnotsRead = false;
}

/* CopyBookmarks (3313), or the older AddBookmarks (3001), brings the bookmarks of copied pages
   along; SetInputBookmark (3067) adds one bookmark for the first copied page. */
static void afterCopy(Toolkit *t, const Doc &d, int first, int last, int at)
{
    if (&d == &t->in)
        for (Obj *f : t->fields)
            if (getI(f, F_SRC) == 1 && getI(f, 2016) >= first && getI(f, 2016) <= last) setI(f, F_OUTPAGE, at + getI(f, 2016) - first);
    if (getI(t, 3313) || getI(t, 3001)) importTree(t, d, first, last, at);
    if (!getS(t, 3067).empty()) {
        ustr title = utf16(getS(t, 3067));
        action(legacyBookmark(t, title.c_str()), "Internal", nullptr, at, 0, 0);
    }
}
