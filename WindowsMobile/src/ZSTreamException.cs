using System.Security.Permissions;
using System.IO;

namespace WindowsMobile
{
    /// <summary>
    /// 封装操作时所引发的异常类
    /// </summary>
    public class ZStreamException : System.IO.IOException
    {
        /// <summary>
        /// 构建类实例
        /// </summary>
        public ZStreamException()
        { }
        /// <summary>
        /// 构建类实例
        /// </summary>
        /// <param name="s"></param>
        public ZStreamException(string s)
            : base(s)
        {
        }
    }

}
