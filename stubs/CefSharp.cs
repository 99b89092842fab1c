// Stand-in for CefSharp (Chromium embedding, a renderer; Windows-only and not served here).
// The program's files only import these namespaces, so they are declared empty.
namespace CefSharp { }
namespace CefSharp.WinForms { }
namespace CefSharp.Handler { }
