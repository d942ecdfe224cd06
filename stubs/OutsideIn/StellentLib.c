/* Stand-in for Server.StellentLib.dll, the native wrapper over Oracle Outside In that the
 * Stellent class (017) calls. Mono loads this library in its place; each entry point hands the
 * call to OutsideIn.Exporter in OutsideIn.dll beside it, in the running Mono domain, which
 * converts what System.Drawing can read (images), plain text and e-mail files, and refuses the rest with -1 and
 * an error text, as the native library does on a failure. Hit highlights are not drawn, and the
 * colour flag of ExportToImageFileEx is not used (pages keep their colours). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

void *mono_domain_get(void);
void *mono_domain_assembly_open(void *domain, const char *name);
void *mono_assembly_get_image(void *assembly);
void *mono_class_from_name(void *image, const char *name_space, const char *name);
void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
void *mono_runtime_invoke(void *method, void *obj, void **params, void **exc);
void *mono_string_new(void *domain, const char *text);
void *mono_object_unbox(void *obj);

static void *exporter;

static int invoke(const char *name, void **args, int argc, char *error, int size)
{
    void *exc = NULL, *method, *ret;
    if (!exporter) {
        Dl_info info;
        char path[4096];
        dladdr((void *)invoke, &info);
        snprintf(path, sizeof path, "%s", info.dli_fname);
        char *slash = strrchr(path, '/');
        strcpy(slash ? slash + 1 : path, "OutsideIn.dll");
        void *assembly = mono_domain_assembly_open(mono_domain_get(), path);
        if (assembly)
            exporter = mono_class_from_name(mono_assembly_get_image(assembly), "OutsideIn", "Exporter");
    }
    method = exporter ? mono_class_get_method_from_name(exporter, name, argc) : NULL;
    if (!method) {
        snprintf(error, size, "OutsideIn.dll is missing beside Server.StellentLib.dll");
        return -1;
    }
    ret = mono_runtime_invoke(method, NULL, args, &exc);
    if (exc || !ret) {
        snprintf(error, size, "The conversion failed");
        return -1;
    }
    return *(int *)mono_object_unbox(ret);
}

#define STR(s) mono_string_new(mono_domain_get(), (s))

int ExportToImageFileEx(const char *in, const char *out, int quality, char *error, int size, int dpi, int color)
{
    void *args[] = { STR(in), STR(out), &quality, &error, &size, &dpi };
    return invoke("ExportToImageFile", args, 6, error, size);
}

int ExportToImageFile(const char *in, const char *out, int quality, char *error, int size)
{
    return ExportToImageFileEx(in, out, quality, error, size, 0, 1);
}

int ExportToImageFileWithHitHighlights(const char *in, const char *out, int quality, char *error, int size,
    int *offsets, int hitcount, int *hitsize)
{
    return ExportToImageFileEx(in, out, quality, error, size, 0, 1);
}

int GetNativeDocType(const char *in, char *error, int size)
{
    void *args[] = { STR(in), &error, &size };
    return invoke("GetNativeDocType", args, 3, error, size);
}

int ExportTextToFile(const char *in, const char *out, char *error, int size)
{
    void *args[] = { STR(in), STR(out), &error, &size };
    return invoke("ExportTextToFile", args, 4, error, size);
}

int ExportPageInfoFile(const char *in, const char *out, char *error, int size)
{
    void *args[] = { STR(in), STR(out), &error, &size };
    return invoke("ExportPageInfoFile", args, 4, error, size);
}
