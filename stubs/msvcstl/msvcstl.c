/*
 * Stand-in for the three members of the MSVC C++ standard library's std::string that the bridges
 * in GitSccBridge/src/Module1.cs reach through DllImport("< PseudoDll >"): get (the characters),
 * length, and assign(const char *). Outside code (the native runtime of the provider DLL), so a
 * small replacement over the 28-byte block of the 32-bit MSVC std::string:
 *   +0  4-byte slot (unused here)
 *   +4  union { char buf[16]; char *ptr; }  the inline buffer, or the heap pointer
 *   +20 uint32 size
 *   +24 uint32 capacity                      below 16: the inline buffer holds the characters
 * An all-zero block is the empty string. assign(NULL) gives "".
 * GitSccBridge.dll.config maps each mangled entry point to the plain C name here.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define BUF_OFFSET 4
#define SIZE_OFFSET 20
#define CAPACITY_OFFSET 24
#define INLINE_CAPACITY 15

static uint32_t get_u32(const char *block, int offset)
{
	uint32_t value;
	memcpy(&value, block + offset, sizeof value);
	return value;
}

static void set_u32(char *block, int offset, uint32_t value)
{
	memcpy(block + offset, &value, sizeof value);
}

/* std::string::data: the characters, in the inline buffer or on the heap. */
char *std_string_data(char *block)
{
	char *ptr;
	if (get_u32(block, CAPACITY_OFFSET) <= INLINE_CAPACITY)
		return block + BUF_OFFSET;
	memcpy(&ptr, block + BUF_OFFSET, sizeof ptr);
	return ptr;
}

/* std::string::length */
uint32_t std_string_length(char *block)
{
	return get_u32(block, SIZE_OFFSET);
}

/* std::string::assign(const char *): copies the characters and the terminating zero. */
char *std_string_assign(char *block, const char *text)
{
	uint32_t capacity = get_u32(block, CAPACITY_OFFSET);
	size_t length = text ? strlen(text) : 0;
	char *data;
	if (length > capacity && length > INLINE_CAPACITY)
	{
		char *ptr = malloc(length + 1);
		if (capacity > INLINE_CAPACITY)
			free(std_string_data(block));
		memcpy(block + BUF_OFFSET, &ptr, sizeof ptr);
		capacity = (uint32_t)length;
	}
	else if (capacity < INLINE_CAPACITY)
		capacity = INLINE_CAPACITY;
	set_u32(block, CAPACITY_OFFSET, capacity);
	data = std_string_data(block);
	if (length)
		memcpy(data, text, length);
	data[length] = 0;
	set_u32(block, SIZE_OFFSET, (uint32_t)length);
	return block;
}
