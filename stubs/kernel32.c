/*
 * Stand-in for the three kernel32 calls that ToolkitWrapper's loader makes (LoadLibrary,
 * GetProcAddress, FreeLibrary), for running the library under Mono on Linux. It is not Windows'
 * kernel32: each call hands on to dlopen, dlsym or dlclose. Built as libkernel32.so with
 * -Wl,-rpath,'$ORIGIN', so that a bare name such as APT.DLL is found in this file's folder.
 */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

void *LoadLibrary(const char *fileName)
{
    char *path = strdup(fileName);
    for (char *p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    void *lib = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    free(path);
    return lib;
}

void *GetProcAddress(void *lib, const char *procedureName)
{
    return lib ? dlsym(lib, procedureName) : NULL;
}

int FreeLibrary(void *lib)
{
    return lib && dlclose(lib) == 0;
}
