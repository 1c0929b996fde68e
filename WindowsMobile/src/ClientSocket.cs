/*
 * Per-connection state: the accepted socket, an 8 KB buffer and two send/receive events that start
 * unsignaled.
 */
using System.Net.Sockets;
using System.Threading;


namespace WindowsMobile
{
  public class ClientSocket
  {
    public const int bufferSize = 1024 * 8;
    public Socket workSocket = null;
    public byte[] buffer = new byte[bufferSize];

    internal ManualResetEvent eventSend = new ManualResetEvent(false);
    internal ManualResetEvent eventReceive = new ManualResetEvent(false);
  }
}
