/* Stand-in for Windows' user32.dll, built as libuser32.so for Mono: the four functions that
 * drvCombo calls. Under Mono's X11 driver a window handle is an X window and an HDC is a
 * libgdiplus Graphics, so GetWindowDC hands back a Graphics that draws on the window. */
#include <X11/Xlib.h>
#include "gdiplus.h"

int GdipCreateFromXDrawable_linux(Drawable drawable, Display *display, void **graphics);

static Display *display;
static void *spare_bitmap;
static int x_failed;

static int note_x_error(Display *d, XErrorEvent *e)
{
	x_failed = 1;
	return 0;
}

void *GetWindowDC(void *hwnd)
{
	void *graphics = 0;
	start_gdiplus();
	if (!display)
		display = XOpenDisplay(0);
	if (display) {
		XWindowAttributes attributes;
		XErrorHandler old = XSetErrorHandler(note_x_error);
		x_failed = 0;
		if (XGetWindowAttributes(display, (Window)hwnd, &attributes) && !x_failed)
			GdipCreateFromXDrawable_linux((Drawable)hwnd, display, &graphics);
		XSync(display, False);
		XSetErrorHandler(old);
		if (x_failed && graphics) {
			GdipDeleteGraphics(graphics);
			graphics = 0;
		}
	}
	/* A window that is gone (or no display) draws into a small bitmap instead: never 0. */
	if (!graphics) {
		if (!spare_bitmap)
			GdipCreateBitmapFromScan0(1, 1, 0, PixelFormat32bppARGB, 0, &spare_bitmap);
		GdipGetImageGraphicsContext(spare_bitmap, &graphics);
	}
	return graphics;
}

int ReleaseDC(void *hwnd, void *hdc)
{
	GdipDeleteGraphics(hdc);
	if (display) {
		XErrorHandler old = XSetErrorHandler(note_x_error);
		XSync(display, False);
		XSetErrorHandler(old);
	}
	return 1;
}

/* Native code cannot reach Mono's windows: nothing is sent. */
int SendMessage(void *hwnd, int message, void *wParam, int lParam)
{
	return 0;
}

/* The shell32 stand-in's icon handles are libgdiplus bitmaps. */
int DestroyIcon(void *hicon)
{
	return GdipDisposeImage(hicon) == 0;
}
