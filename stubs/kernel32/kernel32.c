/*
 * A stand-in for the Windows kernel32 process API used by Process2
 * (SeldaFen.GitSccLib/src/Process2.cs), for running under Mono on Linux.
 * SeldaFen.GitSccLib.dll.config maps kernel32.dll to libkernel32.so, built next to
 * the library with: gcc -shared -fPIC -O2 -o libkernel32.so kernel32.c
 * Pipe handles are fds from Mono's own table (Mono's FileStream refuses others); a
 * process handle points at a slot whose first word stays 0, which Mono's
 * SafeWaitHandle release takes as nothing to close. The mono_* functions come from
 * the mono executable.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <spawn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>
#include <time.h>

extern char **environ;

/* The few Mono embedding API functions used; Mono's types are opaque here. */
typedef void MonoObject;
void *mono_get_corlib(void);
void *mono_class_from_name(void *image, const char *name_space, const char *name);
void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
void *mono_class_get_field_from_name(void *klass, const char *name);
void *mono_class_get_nesting_type(void *klass);
const char *mono_class_get_name(void *klass);
void *mono_object_get_class(MonoObject *obj);
void *mono_object_unbox(MonoObject *obj);
void mono_field_get_value(MonoObject *obj, void *field, void *value);
MonoObject *mono_runtime_invoke(void *method, void *obj, void **params, MonoObject **exc);
MonoObject *mono_thread_current(void);
void *mono_profiler_create(void *prof);
void mono_profiler_set_thread_stopping_callback(void *handle, void (*callback)(void *prof, uintptr_t tid));

typedef struct {
    uint32_t cb;
    void *lpReserved, *lpDesktop, *lpTitle;
    uint32_t dwX, dwY, dwXSize, dwYSize, dwXCountChars, dwYCountChars, dwFillAttribute, dwFlags;
    int16_t wShowWindow, cbReserved2;
    void *lpReserved2;
    intptr_t hStdInput, hStdOutput, hStdError;
} STARTUPINFOW;

typedef struct {
    void *hProcess, *hThread;
    uint32_t dwProcessId, dwThreadId;
} PROCESS_INFORMATION;

/* What a process handle points at; never freed, and "zero" stays 0. */
typedef struct {
    uint32_t zero;
    pid_t pid;
    int exited;
    uint32_t exit_code;
} Process;

enum { HANDLE_FLAG_INHERIT = 1, WAIT_OBJECT_0 = 0, WAIT_TIMEOUT = 258, STILL_ACTIVE = 259 };
#define INFINITE 0xFFFFFFFFu
#define WAIT_FAILED 0xFFFFFFFFu

static void *create_pipe_method, *dispose_method;

/* Reads a reference-type field by name; NULL when the object or the field is missing. */
static MonoObject *field(MonoObject *obj, const char *name)
{
    MonoObject *value = NULL;
    void *f = obj ? mono_class_get_field_from_name(mono_object_get_class(obj), name) : NULL;
    if (f)
        mono_field_get_value(obj, f, &value);
    return value;
}

/* Whether obj's class is called name and is nested in a class called outer (NULL: not nested). */
static int is_class(MonoObject *obj, const char *outer, const char *name)
{
    void *klass = obj ? mono_object_get_class(obj) : NULL;
    void *nesting = klass ? mono_class_get_nesting_type(klass) : NULL;
    return klass && strcmp(mono_class_get_name(klass), name) == 0 &&
           (nesting ? outer && strcmp(mono_class_get_name(nesting), outer) == 0 : !outer);
}

/*
 * Mono's FileStream(SafeFileHandle, FileAccess) never closes its handle, so Process2's
 * stdin would never see EOF and the pipe ends would leak. When the thread of a
 * Process2.AsyncWriter or AsyncReader stops, it is done with its stream, so dispose the
 * stream's SafeFileHandle, as .NET's FileStream.Close does.
 */
static void on_thread_stopping(void *prof, uintptr_t tid)
{
    MonoObject *helper = field(field(mono_thread_current(), "m_Delegate"), "m_target");
    if (!is_class(helper, NULL, "ThreadHelper"))
        return;
    MonoObject *worker = field(field(helper, "_start"), "m_target");
    if (!is_class(worker, "Process2", "AsyncWriter") && !is_class(worker, "Process2", "AsyncReader"))
        return;
    MonoObject *handle = field(field(worker, "stream"), "safeHandle"), *exc = NULL;
    if (handle)
        mono_runtime_invoke(dispose_method, handle, NULL, &exc);
}

static void init(void)
{
    void *corlib = mono_get_corlib();
    create_pipe_method = mono_class_get_method_from_name(
        mono_class_from_name(corlib, "System.IO", "MonoIO"), "CreatePipe", 3);
    dispose_method = mono_class_get_method_from_name(
        mono_class_from_name(corlib, "System.Runtime.InteropServices", "SafeHandle"), "Dispose", 0);
    mono_profiler_set_thread_stopping_callback(mono_profiler_create(NULL), on_thread_stopping);
}

/* The children get only their three std handles, so the attributes and size do not matter. */
int CreatePipe(intptr_t *read_end, intptr_t *write_end, void *attributes, uint32_t size)
{
    static pthread_once_t once = PTHREAD_ONCE_INIT;
    pthread_once(&once, init);
    int32_t error = 0;
    void *args[] = { read_end, write_end, &error };
    MonoObject *exc = NULL, *ok = mono_runtime_invoke(create_pipe_method, NULL, args, &exc);
    if (exc || !*(uint8_t *)mono_object_unbox(ok)) {
        errno = error;
        return 0;
    }
    return 1;
}

int SetHandleInformation(intptr_t handle, uint32_t mask, uint32_t flags)
{
    int fd = (int)handle, fd_flags = fcntl(fd, F_GETFD);
    if (fd_flags < 0)
        return 0;
    if (mask & HANDLE_FLAG_INHERIT)
        fd_flags = (flags & HANDLE_FLAG_INHERIT) ? fd_flags & ~FD_CLOEXEC : fd_flags | FD_CLOEXEC;
    return fcntl(fd, F_SETFD, fd_flags) == 0;
}

static size_t length16(const uint16_t *s)
{
    size_t n = 0;
    while (s[n])
        n++;
    return n;
}

/* Converts a 0-terminated UTF-16 string to a new UTF-8 string. */
static char *utf8(const uint16_t *s)
{
    static const uint8_t lead[] = { 0, 0xC0, 0xE0, 0xF0 };
    char *out = malloc(3 * length16(s) + 1), *p = out;
    for (; *s; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        int more = c < 0x80 ? 0 : c < 0x800 ? 1 : c < 0x10000 ? 2 : 3;
        *p++ = lead[more] | c >> 6 * more;
        while (more--)
            *p++ = 0x80 | (c >> 6 * more & 0x3F);
    }
    *p = 0;
    return out;
}

/*
 * Splits a command line as CommandLineToArgvW does. argv[0] is a quoted or a
 * blank-delimited token. In the others, blanks separate and "..." groups; 2n
 * backslashes and a quote give n backslashes and a delimiter, 2n+1 give n and a
 * literal quote; "" inside quotes is a literal quote. argv[0] points at the block
 * holding all the strings.
 */
static char **split_command_line(const char *s)
{
    size_t n = strlen(s), argc = 0;
    char **argv = calloc(n + 2, sizeof *argv), *d = malloc(2 * n + 2);
    argv[argc++] = d;
    if (*s == '"') {
        for (s++; *s && *s != '"'; )
            *d++ = *s++;
        s += *s == '"';
    } else {
        while (*s && *s != ' ' && *s != '\t')
            *d++ = *s++;
    }
    *d++ = 0;
    for (;;) {
        int quoted = 0;
        while (*s == ' ' || *s == '\t')
            s++;
        if (!*s)
            return argv;
        argv[argc++] = d;
        while (*s && (quoted || (*s != ' ' && *s != '\t'))) {
            if (*s == '\\') {
                size_t backslashes = strspn(s, "\\");
                int before_quote = s[backslashes] == '"';
                size_t kept = before_quote ? backslashes / 2 : backslashes;
                s += backslashes;
                memset(d, '\\', kept);
                d += kept;
                if (before_quote && backslashes % 2)
                    *d++ = *s++;
            } else if (*s == '"') {
                if (quoted && s[1] == '"')
                    *d++ = *s++; /* a literal quote, and the quoted part ends */
                quoted = !quoted;
                s++;
            } else {
                *d++ = *s++;
            }
        }
        *d++ = 0;
    }
}

/* Converts a UTF-16 block of NAME=VALUE entries, each 0-terminated, plus a final 0. */
static char **environment_from_block(const uint16_t *block)
{
    size_t count = 0;
    for (const uint16_t *s = block; *s; s += length16(s) + 1)
        count++;
    char **envp = calloc(count + 1, sizeof *envp);
    for (size_t i = 0; i < count; block += length16(block) + 1)
        envp[i++] = utf8(block);
    return envp;
}

int CreateProcessW(const uint16_t *application, const uint16_t *command_line,
                   void *process_attributes, void *thread_attributes, int inherit_handles,
                   uint32_t creation_flags, const uint16_t *environment, const uint16_t *directory,
                   STARTUPINFOW *startup_info, PROCESS_INFORMATION *process_info)
{
    char *line = utf8(command_line), **argv = split_command_line(line);
    char *path = application ? utf8(application) : NULL; /* NULL: argv[0], searched in PATH */
    char *dir = directory && *directory ? utf8(directory) : NULL;
    char **envp = environment ? environment_from_block(environment) : environ;
    posix_spawn_file_actions_t actions;
    pid_t pid;

    posix_spawn_file_actions_init(&actions);
    if (startup_info->hStdInput == -1)
        posix_spawn_file_actions_addopen(&actions, 0, "/dev/null", O_RDONLY, 0);
    else
        posix_spawn_file_actions_adddup2(&actions, (int)startup_info->hStdInput, 0);
    posix_spawn_file_actions_adddup2(&actions, (int)startup_info->hStdOutput, 1);
    posix_spawn_file_actions_adddup2(&actions, (int)startup_info->hStdError, 2);
    if (dir)
        posix_spawn_file_actions_addchdir_np(&actions, dir);
    posix_spawn_file_actions_addclosefrom_np(&actions, 3);
    int rc = posix_spawnp(&pid, path ? path : argv[0], &actions, NULL, argv, envp);
    posix_spawn_file_actions_destroy(&actions);

    if (envp != environ) {
        for (char **e = envp; *e; e++)
            free(*e);
        free(envp);
    }
    free(dir);
    free(path);
    free(argv[0]);
    free(argv);
    free(line);
    if (rc != 0) {
        errno = rc;
        return 0;
    }
    Process *process = calloc(1, sizeof *process);
    process->pid = pid;
    *process_info = (PROCESS_INFORMATION){ .hProcess = process, .dwProcessId = pid };
    return 1;
}

/* Collects the child's exit status if it has ended; returns whether it has. */
static int reap(Process *process, int options)
{
    int status;
    if (!process->exited && waitpid(process->pid, &status, options) == process->pid) {
        process->exit_code = WIFEXITED(status) ? WEXITSTATUS(status) : 128 + WTERMSIG(status);
        process->exited = 1;
    }
    return process->exited;
}

uint32_t WaitForSingleObject(Process *process, uint32_t milliseconds)
{
    struct timespec start, now, nap = { 0, 200000 };
    if (milliseconds == INFINITE) {
        while (!reap(process, 0) && errno == EINTR)
            ;
        return process->exited ? WAIT_OBJECT_0 : WAIT_FAILED;
    }
    clock_gettime(CLOCK_MONOTONIC, &start);
    while (!reap(process, WNOHANG)) {
        clock_gettime(CLOCK_MONOTONIC, &now);
        if ((now.tv_sec - start.tv_sec) * 1000 + (now.tv_nsec - start.tv_nsec) / 1000000 >= milliseconds)
            return WAIT_TIMEOUT;
        nanosleep(&nap, NULL);
    }
    return WAIT_OBJECT_0;
}

int GetExitCodeProcess(Process *process, uint32_t *exit_code)
{
    *exit_code = reap(process, WNOHANG) ? process->exit_code : STILL_ACTIVE;
    return 1;
}
