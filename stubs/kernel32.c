/* Stand-in for KERNEL32's EncodePointer and DecodePointer, which Module1 imports from KERNEL32.dll and
   this machine lacks. The build compiles it beside the library as libkernel32stub.so, and
   DalvaTor.dll.config maps KERNEL32.dll to it for Mono. A pointer is encoded with a value chosen once
   per process, and decoding the result gives the pointer back. */
#include <stdint.h>
#include <time.h>
#include <unistd.h>

static uintptr_t cookie;

static uintptr_t process_cookie(void)
{
    if (cookie == 0)
        cookie = ((uintptr_t)getpid() * (uintptr_t)0x9E3779B97F4A7C15u) ^ (uintptr_t)time(NULL) ^ (uintptr_t)&cookie ^ 1u;
    return cookie;
}

void *EncodePointer(void *ptr)
{
    uintptr_t value = (uintptr_t)ptr ^ process_cookie();
    return (void *)((value >> 17) | (value << (sizeof(value) * 8 - 17)));
}

void *DecodePointer(void *ptr)
{
    uintptr_t value = (uintptr_t)ptr;
    return (void *)(((value << 17) | (value >> (sizeof(value) * 8 - 17))) ^ process_cookie());
}
