using System;
using System.Runtime.InteropServices;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 非托管方法相关。
    /// </summary>
    internal class UnsafeNativeMethods
    {
        /// <summary>
        /// 使得指定的窗口获取输入焦点。
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns>如果成，返回以前具有该内存的窗口的句柄；否则为 IntPtr.Zero。</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr SetFocus(HandleRef hWnd);

        /// <summary>
        /// 发送消息。
        /// </summary>
        /// <param name="hWnd">要接收消息的窗口的句柄。</param>
        /// <param name="msg">要发送的消息指定。</param>
        /// <param name="wParam">消息的附加信息。</param>
        /// <param name="lParam">消息的附加信息。</param>
        /// <returns>消息处理的结果，该值取决于消息定义发送。</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// 由调用线程获取窗口关联的输入焦点。
        /// </summary>
        /// <returns>如果成，返回具有该内存的窗口的句柄。</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetFocus();
    }
}
