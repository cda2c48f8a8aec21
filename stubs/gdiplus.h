/* The few libgdiplus functions that the shell32 and user32 stand-ins call (libgdiplus ships no header). */
#include <stdint.h>

typedef struct {
	uint32_t GdiplusVersion;
	void *DebugEventCallback;
	int SuppressBackgroundThread;
	int SuppressExternalCodecs;
} GdiplusStartupInput;

int GdiplusStartup(uintptr_t *token, const GdiplusStartupInput *input, void *output);
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
int GdipCreateHICONFromBitmap(void *bitmap, void **hicon);
int GdipDisposeImage(void *image);
int GdipGetImageGraphicsContext(void *image, void **graphics);
int GdipDeleteGraphics(void *graphics);

#define PixelFormat32bppARGB 0x26200A

/* Mono may not have started GDI+ yet when a stand-in is first called. */
static void start_gdiplus(void)
{
	static uintptr_t token;
	if (!token) {
		GdiplusStartupInput input = { 1, 0, 0, 0 };
		GdiplusStartup(&token, &input, 0);
	}
}
