/*
 * Runs a single TCP listener, by default on port 9191, that the device executable connects to, and
 * splits each connection's stream into messages. Each accepted client is read on the thread
 * running its accept callback. That callback first re-arms accepting, then loops reading a header
 * of two Int32 values (message id, data size) and that many data bytes, raising OnReceiveCompleted
 * for each complete message. A background worker prunes disconnected clients every 100 ms. When a
 * connection ends while the device is connected and not in debug mode, Agent.Check relaunches the
 * device executable.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.ComponentModel;

namespace WindowsMobile
{
  /// <summary>
  /// Carries the listener's local endpoint and the client's remote endpoint to OnAcceptConnected
  /// handlers.
  /// </summary>
  public class ConnectArgs : EventArgs
  {
    private IPEndPoint localEndPoint;
    private IPEndPoint remoteEndPoint;
    public IPEndPoint LocalEndPoint
    {
      get
      {
        return localEndPoint;
      }
    }
    public IPEndPoint RemoteEndPoint
    {
      get
      {
        return remoteEndPoint;
      }
    }

    public ConnectArgs(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint)
    {
      this.localEndPoint = localEndPoint;
      this.remoteEndPoint = remoteEndPoint;
    }
  }


  /// <summary>
  /// One decoded message: the header's id and size, plus the data bytes, whose length equals
  /// DataSize.
  /// </summary>
  public class SocketArgs : EventArgs
  {
    private int msgId;
    private int dataSize;
    private byte[] data;

    /// <summary>
    /// 标记
    /// </summary>
    public int MsgId
    {
      get
      {
        return msgId;
      }
    }
    /// <summary>
    /// 大小
    /// </summary>
    public int DataSize
    {
      get
      {
        return dataSize;
      }
    }
    public byte[] Data
    {
      get
      {
        return data;
      }
    }

    public SocketArgs(int msgId, int dataSize, byte[] data)
    {
      this.msgId = msgId;
      this.dataSize = dataSize;
      this.data = data;
    }
  }

  ///<summary>套接字代理类</summary>
  public class SocketAgent
  {
    public delegate void ClientDisconnected(object sender, EventArgs e);
    public delegate void SocketErr(object sender, SocketError e);
    public delegate void AcceptConnected(object sender, ConnectArgs e);
    public delegate void ReceiveCompleted(object sender, SocketArgs e);
    private List<ClientSocket> listNDSocket;
    private Socket listener;

    public event ClientDisconnected OnClientDisconnected;
    public event SocketErr OnSocketError;
    public event AcceptConnected OnAcceptConnected;
    public event ReceiveCompleted OnReceiveCompleted;
    public event Listening OnListening;
    public event PhoneConnected Connceted;
    public event PhoneDisConnected DisConnceted;


    #region 手机状态监视
    BackgroundWorker threadClientSpy;

    /// <summary>
    /// Copies the list under its lock and walks the copy, so handlers run without holding the lock.
    /// A client is removed only when an OnClientDisconnected handler is attached. The finally keeps
    /// the 100 ms pace, but an exception still ends the loop after that sleep.
    /// </summary>
    void threadClientSpy_DoWork(object sender, DoWorkEventArgs e)
    {
      while (!(sender as BackgroundWorker).CancellationPending)
      {
        try
        {
          ClientSocket[] snapshot;
          lock (listNDSocket)
          {
            snapshot = listNDSocket.ToArray();
          }
          foreach (ClientSocket clientSocket in snapshot)
          {
            if (clientSocket.workSocket != null)
            {
              if (!clientSocket.workSocket.Connected && OnClientDisconnected != null)
              {
                OnClientDisconnected(clientSocket, EventArgs.Empty);
                lock (listNDSocket)
                {
                  listNDSocket.Remove(clientSocket);
                }
              }
            }
          }
        }
        finally
        {
          Thread.Sleep(100);
        }
      }
    }
    #endregion

    /// <summary>
    /// The monitor worker starts as soon as the single instance is built.
    /// </summary>
    private SocketAgent()
    {
      listNDSocket = new List<ClientSocket>();

      threadClientSpy = new BackgroundWorker();
      threadClientSpy.WorkerSupportsCancellation = true;
      threadClientSpy.DoWork += new DoWorkEventHandler(threadClientSpy_DoWork);
      threadClientSpy.RunWorkerAsync();
    }
    /// <summary>
    /// Cancels the monitor, closes the listener and every still-connected client, and ignores any
    /// error.
    /// </summary>
    ~SocketAgent()
    {
      threadClientSpy.CancelAsync();
      try
      {
        if (listener != null)
        {
          listener.Close();
        }
        foreach (ClientSocket cs in listNDSocket)
        {
          if (cs != null)
          {
            if (cs.workSocket.Connected)
            {
              cs.workSocket.Close();
            }
          }
        }
        listNDSocket.Clear();
      }
      catch
      { }
    }

    public static SocketAgent Instance
    {
      get { return SingletonCreator.uniqueInstance; }
    }

    /// <summary>
    /// This is the live list, the same object the monitor and the accept callback lock on.
    /// </summary>
    public List<ClientSocket> ListNDSocket
    {
      get { return listNDSocket; }
    }


    /// <summary>
    /// Agent.Check passes this to the device executable. StartListen may change it.
    /// </summary>
    int port = 9191;
    /// <summary>
    /// 监听及连接端口
    /// </summary>
    public int Port
    {
      get { return port; }
      set { port = value; }
    }

    /// <summary>
    /// Set as each client's ReceiveBufferSize, which then caps a message's data size, normally at
    /// 94,208 bytes.
    /// </summary>
    int RECVBUF_SIZE = 1024 * 92;
    /// <summary>
    /// Replaces any previous listener, and shuts down and forgets all current clients before
    /// binding.
    /// </summary>
    public void StartListen()
    {
      if (listener != null)
      {
        listener.Close();
      }

      listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

      //断开其它连接
      foreach (ClientSocket cs in listNDSocket)
      {
        if (cs != null)
        {
          if (cs.workSocket.Connected == true)
          {
            cs.workSocket.Shutdown(SocketShutdown.Both);
            cs.workSocket.Close();
          }
        }
      }
      listNDSocket.Clear();


      // Makes up to six bind attempts, changing the port each time. The first success raises
      // OnListening with null arguments and starts accepting. Port keeps the last port tried, and
      // if all attempts fail nothing is reported.
      for (int i = 0; i <= 5; i++)
      {
        try
        {
          port += i;
          IPEndPoint localEP = new IPEndPoint(IPAddress.Any, port);
          listener.Bind(localEP);
          listener.Listen(10);

          if (OnListening != null)
          {
            OnListening(listener, null);
          }

          listener.BeginAccept(new AsyncCallback(ConnectCallback), listener);
          break;
        }
        catch (Exception e)
        {

        }
      }
    }
    /// <summary>
    /// Closing the listener runs any pending accept callback, whose BeginAccept then throws
    /// ObjectDisposedException, so the callback returns.
    /// </summary>
    public void StopListen()
    {
      if (listener != null)
      {
        listener.Close();
      }
    }
    /// <summary>
    /// With false, it also shuts down and closes connected clients and empties the list.
    /// </summary>
    public void StopListen(bool isKeepExistConnect)
    {
      StopListen();

      if (!isKeepExistConnect)
      {
        //断开其它连接
        foreach (ClientSocket cs in listNDSocket)
        {
          if (cs != null)
          {
            if (cs.workSocket.Connected == true)
            {
              cs.workSocket.Shutdown(SocketShutdown.Both);
              cs.workSocket.Close();
            }
          }
        }
        listNDSocket.Clear();
      }
    }

    ManualResetEvent eventConnect = new ManualResetEvent(false);
    private void ConnectCallback(IAsyncResult result)
    {
      eventConnect.Set();
      Socket listener = result.AsyncState as Socket;
      if (listener == null)
      {
        return;
      }

      try
      {
        // Accepting is re-armed before EndAccept because this thread then stays in the receive
        // loop until the client leaves.
        listener.BeginAccept(new AsyncCallback(ConnectCallback), listener);
      }
      catch (ObjectDisposedException)
      {
        return;
      }

      ClientSocket cs = new ClientSocket();

      try
      {
        Socket handle = listener.EndAccept(result);
        cs.workSocket = handle;

        lock (listNDSocket)
        {
          listNDSocket.Add(cs);
        }

        if (OnAcceptConnected != null)
        {
          OnAcceptConnected(cs, new ConnectArgs((listener.LocalEndPoint as IPEndPoint), (cs.workSocket.RemoteEndPoint) as IPEndPoint));
        }

        if (Connceted != null)
        {
          Connceted(cs, null);
        }


        cs.workSocket.ReceiveBufferSize = RECVBUF_SIZE;

        while (true)
        {
          // Poll(-1) blocks until the socket is readable. Readable with nothing Available means
          // the peer closed, which ends the loop.
          if (!cs.workSocket.Poll(-1, SelectMode.SelectRead))
          {
            continue;
          }

          // An exception inside one pass is swallowed, and the loop polls again.
          try
          {
            int headSize = ByteWriter.SizeOf(typeof(Int32)) * 2;
            if (cs.workSocket.Available == 0)
            {
              break;
            }
            byte[] head = new byte[headSize];
            int recSize = 0;
            // Receive may return fewer bytes than asked, so both reads loop. A 0 return means the
            // stream closed, and a short header or body ends the connection.
            while (recSize < headSize)
            {
              int gotHead = cs.workSocket.Receive(head, recSize, headSize - recSize, SocketFlags.None);
              if (gotHead == 0) break;
              recSize += gotHead;
            }
            if (recSize < headSize)
            {
              break;
            }

            if (head.GetLength(0) == headSize)
            {
              ByteReader br = new ByteReader(ref head);
              int msgId = br.ReadInt32();

              int dataSize = br.ReadInt32();
              // A negative or oversized length discards the bytes available now and waits for the
              // next header. For example, a header (3, 100) leads to 100 data bytes being read and
              // an event with id 3.
              if (dataSize > cs.workSocket.ReceiveBufferSize || dataSize < 0)
              {
                byte[] abandon = new byte[cs.workSocket.Available];
                cs.workSocket.Receive(abandon);
                continue;
              }

              byte[] data = new byte[dataSize];
              int dataRecSize = 0;
              while (dataRecSize < dataSize)
              {
                int gotData = cs.workSocket.Receive(data, dataRecSize, dataSize - dataRecSize, SocketFlags.None);
                if (gotData == 0) break;
                dataRecSize += gotData;
              }
              if (dataRecSize == dataSize)
              {
                if (OnReceiveCompleted != null)
                {
                  OnReceiveCompleted(cs, new SocketArgs(msgId, dataSize, data));
                }
              }
              else
              {
                break;
              }
            }
            else
            {
              break;
            }
          }
          catch (Exception e)
          {
          }
        }
        if (OnClientDisconnected != null)
        {
          OnClientDisconnected(cs, null);
        }

        if (DisConnceted != null)
        {
          DisConnceted(cs, null);
        }

      }
      catch (SocketException e)
      {
        // Errors from EndAccept or from setting up the client are reported with the socket error
        // code.
        if (OnSocketError != null)
        {
          OnSocketError(cs, e.SocketErrorCode);
        }
      }
      catch (ObjectDisposedException)
      {
      }


      // Runs after every ended or failed connection.
      if (Device.Instance.IsConnected && DebugDLL.IsDebug == false)
      {
        Device.Instance.Agent.Check(Agent.Agents.AgentExe);
      }
      eventConnect.WaitOne();
    }

    ///<summary>监听状态</summary>
    public delegate void Listening(object sender, EventArgs e);
    ///<summary>下位机连接上</summary>
    public delegate void PhoneConnected(object sender, EventArgs e);
    ///<summary>下位机断开</summary>
    public delegate void PhoneDisConnected(object sender, EventArgs e);
    /// <summary>
    /// Holds the one SocketAgent in a static readonly field, which Instance returns.
    /// </summary>
    private class SingletonCreator
    {
      internal static readonly SocketAgent uniqueInstance = new SocketAgent();
    }

  }
}
