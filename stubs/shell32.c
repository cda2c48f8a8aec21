/* Stand-in for Windows' shell32.dll, built as libshell32.so for Mono: only SHGetFileInfo,
 * as ADSSUI's Win32 class calls it. The icon is a blank 16x16 placeholder (there is no art). */
#include <string.h>
#include "gdiplus.h"

#define SHGFI_ICON        0x100
#define SHGFI_DISPLAYNAME 0x200

/* Laid out as Windows' own SHFILEINFO: a pointer-sized icon handle, then a 32-bit icon index. */
typedef struct {
	void *hIcon;
	int32_t iIcon;
	uint32_t dwAttributes;
	char szDisplayName[260];
	char szTypeName[80];
} SHFILEINFO;

/* The last folder name of the path, or the path itself for a root such as "/" or "C:\". */
static void display_name(const char *path, char *out, size_t size)
{
	size_t len = strlen(path);
	while (len > 0 && (path[len - 1] == '/' || path[len - 1] == '\\'))
		len--;
	size_t start = len;
	while (start > 0 && path[start - 1] != '/' && path[start - 1] != '\\')
		start--;
	if (len == 0 || path[len - 1] == ':') {
		start = 0;
		len = strlen(path);
	}
	if (len - start >= size)
		len = start + size - 1;
	memcpy(out, path + start, len - start);
	out[len - start] = 0;
}

void *SHGetFileInfo(const char *path, uint32_t attributes, SHFILEINFO *info, uint32_t size, uint32_t flags)
{
	if (flags & SHGFI_DISPLAYNAME)
		display_name(path, info->szDisplayName, sizeof info->szDisplayName);
	if (flags & SHGFI_ICON) {
		void *bitmap = 0;
		start_gdiplus();
		if (GdipCreateBitmapFromScan0(16, 16, 0, PixelFormat32bppARGB, 0, &bitmap) != 0)
			return 0;
		GdipCreateHICONFromBitmap(bitmap, &info->hIcon);
		GdipDisposeImage(bitmap);
		if (!info->hIcon)
			return 0;
	}
	return (void *)1;
}
