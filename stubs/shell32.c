/* Stand-in for the Windows shell (shell32.dll), which Mono does not have.
 * Only SHGetFileInfo, as MainForm calls it: with SHGFI_ICON it hands back a
 * blank 16x16 icon. Under Mono an HICON is a libgdiplus image. */
#include <stddef.h>
#include <string.h>

#define SHGFI_ICON 0x100

typedef struct { void *hIcon; } SHFILEINFO_HEAD;

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipCreateHICONFromBitmap(void *bitmap, void **hicon);
int GdipDisposeImage(void *image);

size_t SHGetFileInfo(const void *path, unsigned attributes, void *info, unsigned size, unsigned flags)
{
    void *bitmap = NULL;
    SHFILEINFO_HEAD *head = info;

    memset(info, 0, size);
    if (!(flags & SHGFI_ICON))
        return 1;
    if (GdipCreateBitmapFromScan0(16, 16, 0, 0x26200A, NULL, &bitmap) != 0)
        return 0;
    GdipCreateHICONFromBitmap(bitmap, &head->hIcon);
    GdipDisposeImage(bitmap);
    return head->hIcon != NULL;
}
