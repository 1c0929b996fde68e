using System;

namespace WindowsMobile
{
  ///<summary>屏幕消息通知</summary>
  public class ScreenNotify
  {
    /// <summary>
    /// 添加通知
    /// </summary>
    /// <returns></returns>
    public static bool AddNotify()
    {
      return Notify(1);
    }
    /// <summary>
    /// 消减通知
    /// </summary>
    /// <returns></returns>
    public static bool ReduceNotify()
    {
      return Notify(-1);
    }

    /// <summary>
    /// 发送通知
    /// </summary>
    /// <param name="addNumber"></param>
    /// <returns></returns>
    static bool Notify(int addNumber)
    {
      ByteWriter bw = new ByteWriter();
      bw.Write(addNumber);
      Device.Instance.Command.Invoke(Function.ScreenNotify, bw.Buffer);
      return true;
    }
  }
}
