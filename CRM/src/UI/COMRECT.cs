using System.Runtime.InteropServices;

namespace CRM.UI
{
    /// <summary>
    /// Windows RECT (user32 的 RedrawWindow 参数)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class COMRECT
    {
        /// <summary>
        /// Field order must stay left, top, right, bottom to match the native layout.
        /// </summary>
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
