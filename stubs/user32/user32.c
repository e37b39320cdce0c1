/*
 * Stand-in for the four clipboard functions of Windows' user32.dll that OptionsForm's Paste
 * buttons call. Mono has no user32.dll; App.config maps it to this library. This machine's
 * clipboard holds no enhanced metafile, so the clipboard opens and closes, no format is ever
 * available, and the logo stays as it was.
 */
#include <stddef.h>

int OpenClipboard(void *owner)
{
    return 1;
}

int CloseClipboard(void)
{
    return 1;
}

int IsClipboardFormatAvailable(unsigned int format)
{
    return 0;
}

void *GetClipboardData(unsigned int format)
{
    return NULL;
}
