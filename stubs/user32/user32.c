/* Stand-in for the Windows user32 calls in MainForm (ReleaseCapture, SendMessage, GetDesktopWindow,
   RedrawWindow), which don't exist under Mono. Built by the CRM build on systems other than Windows and
   mapped with <dllmap> in CRM.exe.config. Each does nothing but return. */
void *GetDesktopWindow(void) { return 0; }
int RedrawWindow(void *hwnd, void *rcUpdate, void *hrgnUpdate, int flags) { return 1; }
int ReleaseCapture(void) { return 1; }
int SendMessage(void *hwnd, unsigned int msg, int wParam, int lParam) { return 0; }
