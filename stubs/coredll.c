/* Stand-in for coredll.dll, the Windows CE system library: ShowWindow alone. There is no window
   manager to ask here, so it reports the request on stderr. Built as libcoredll.so beside the
   exe, where Mono finds it. */
#include <stdio.h>

int ShowWindow(void *hWnd, int nCmdShow)
{
    fprintf(stderr, "ShowWindow(%p, %d)\n", hWnd, nCmdShow);
    return 1;
}
