/*
 * 代替部品（スタンドイン）: デスクトップの「文書を開く」処理。LD_PRELOAD で読み込む。
 * Debian の Mono 6.8 は Process.Start(文書のパス) を「Access denied」で止めてしまう（mono/mono#17204）。
 * このライブラリは、文書（.pdf .eml .tif .tiff）を Mono に実行可能と答え、その exec を
 * PATH 上の xdg-open（stubs/bin の代替スクリプト）の exec に置き換える。
 * また MONO_IOMAP は Mono 自身のファイル操作にしか効かず、画像を読み書きする libgdiplus は
 * Windows 形式のパス（\ 区切り）をそのまま fopen するため、/ 区切りに直して開く。
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

static int is_document(const char *path)
{
    static const char *exts[] = { ".pdf", ".eml", ".tif", ".tiff", NULL };
    const char *dot = path ? strrchr(path, '.') : NULL;
    int i;
    if (dot == NULL || strchr(dot, '/') != NULL)
        return 0;
    for (i = 0; exts[i] != NULL; i++)
        if (strcasecmp(dot, exts[i]) == 0)
            return 1;
    return 0;
}

int access(const char *path, int mode)
{
    static int (*real_access)(const char *, int);
    if (real_access == NULL)
        real_access = (int (*)(const char *, int))dlsym(RTLD_NEXT, "access");
    if ((mode & X_OK) && is_document(path) && real_access(path, R_OK) == 0)
        return 0;
    return real_access(path, mode);
}

int execve(const char *path, char *const argv[], char *const envp[])
{
    static int (*real_execve)(const char *, char *const[], char *const[]);
    if (real_execve == NULL)
        real_execve = (int (*)(const char *, char *const[], char *const[]))dlsym(RTLD_NEXT, "execve");
    if (is_document(path)) {
        char *args[] = { "xdg-open", (char *)path, NULL };
        return execvpe("xdg-open", args, envp);
    }
    return real_execve(path, argv, envp);
}

static FILE *open_mapped(const char *func, const char *path, const char *mode)
{
    FILE *(*real_fopen)(const char *, const char *) = (FILE *(*)(const char *, const char *))dlsym(RTLD_NEXT, func);
    FILE *f;
    char *unix_path, *p;
    if (path == NULL || strchr(path, '\\') == NULL)
        return real_fopen(path, mode);
    unix_path = strdup(path);
    for (p = unix_path; *p; p++)
        if (*p == '\\')
            *p = '/';
    f = real_fopen(unix_path, mode);
    free(unix_path);
    return f;
}

FILE *fopen(const char *path, const char *mode)
{
    return open_mapped("fopen", path, mode);
}

FILE *fopen64(const char *path, const char *mode)
{
    return open_mapped("fopen64", path, mode);
}
