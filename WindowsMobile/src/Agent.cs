/*
 * Makes sure a helper DLL and a helper executable on the connected device match the copies in this
 * application's startup folder, copying them over RAPI when they are missing, differ in version,
 * or debug mode is on. The executable is then launched with an "address:port" argument built from
 * the ActiveSync registry value or the local host name, plus the SocketAgent port. Check() retries
 * each per-agent check and raises AgentConnected once both pass. The results are kept in static
 * flags, so IsCorrect is shared by every Agent instance.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Net;
using Microsoft.Win32;

namespace WindowsMobile
{
  ///<summary>辅助代理类</summary>
  public class Agent
  {
    ///<summary>辅助DLL(设备中安装)</summary>
    public const string AgentName = "NDAgent.dll";
    ///<summary>辅助DLL(PC端路径)</summary>
    public const string AgentPath = "\\";
    ///<summary>辅助进程(设备中安装)</summary>
    public const string AgentExeName = "NDAgent.exe";
    ///<summary>辅助进程(PC端路径)</summary>
    public const string AgentExePath = "\\";

    /// <summary>
    /// Only Check(Agents) sets these flags to true. The public setters are the only way to reset
    /// them.
    /// </summary>
    private static bool isDllCorrect;
    private static bool isExeCorrect;

    public static bool IsCorrect
    {
      get
      {
        if (isDllCorrect && isExeCorrect)
        {
          return true;
        }
        return false;
      }
    }
    public static bool IsDllCorrect
    {
      get { return Agent.isDllCorrect; }
      set { Agent.isDllCorrect = value; }
    }
    public static bool IsExeCorrect
    {
      get { return Agent.isExeCorrect; }
      set { Agent.isExeCorrect = value; }
    }

    public delegate void AgentConnectedHandler(object sender, AgentConnectedEventArgs e);
    public event AgentConnectedHandler AgentConnected;

    public class AgentConnectedEventArgs
    {
      public AgentConnectedEventArgs() { }
    }

    /// <summary>
    /// The device paths join the "\" prefix with the file name, giving "\NDAgent.dll" and
    /// "\NDAgent.exe" at the device root.
    /// </summary>
    public string AgentDevicePath
    {
      get { return string.Format("{0}{1}", AgentPath, AgentName); }
    }
    private string AgentLocalPath
    {
      get { return Path.Combine(Application.StartupPath, Agent.AgentName); }
    }
    private string AgentExeDevicePath
    {
      get { return string.Format("{0}{1}", AgentExePath, AgentExeName); }
    }
    private string AgentExeLocalPath
    {
      get { return Path.Combine(Application.StartupPath, Agent.AgentExeName); }
    }

    public bool Check()
    {
      // If UntieLock fails, an error box is shown and false is returned before any agent is
      // checked.
      DeviceLock deviceLock = new DeviceLock();
      if (!deviceLock.UntieLock())
      {
        MessageBox.Show("《91手机助手》缺少必要的组件，请重新运行《91手机助手》，并根据提示安装。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      // Each agent gets five attempts spaced 50 ms apart. After the fifth failure the method
      // returns false without raising AgentConnected, and a DLL failure means the executable is
      // never tried.
      int times = 0;
      while (!Check(Agents.AgentDll))
      {
        System.Threading.Thread.Sleep(50);
        times++;
        if (times >= 5)
        {
          return false;
        }
      }

      times = 0;
      while (!Check(Agents.AgentExe))
      {
        System.Threading.Thread.Sleep(50);
        times++;
        if (times >= 5)
        {
          return false;
        }
      }

      if (AgentConnected != null)
      {
        AgentConnected(this, new AgentConnectedEventArgs());
      }

      return true;
    }

    public enum Agents
    {
      AgentDll,
      AgentExe,
    }
    /// <summary>
    /// Returns whether the file is in place. For the executable it also needs an address and a
    /// successful launch, and it starts the process on every such call even when no copy was
    /// needed.
    /// </summary>
    public bool Check(Agents agent)
    {
      string agentDevicePath = string.Empty;
      string agentLocalPath = string.Empty;
      bool isPushSuccess = false;

      switch (agent)
      {
        case Agents.AgentDll:
          agentDevicePath = AgentDevicePath;
          agentLocalPath = AgentLocalPath;
          break;
        case Agents.AgentExe:
          agentDevicePath = AgentExeDevicePath;
          agentLocalPath = AgentExeLocalPath;
          break;
      }

      // CheckVersion is false when the device file is missing, either version cannot be read, or
      // the versions differ; DebugDLL.IsDebug forces a copy regardless.
      if (CheckVersion(agentDevicePath, agentLocalPath) == false || DebugDLL.IsDebug)
      {
        try
        {
          // Before being overwritten, the device executable is started with "-q" and then up to
          // five deletes are tried, with a 50 ms sleep after each failed one. Errors are ignored
          // and the copy goes ahead anyway.
          if (agent == Agents.AgentExe)
          {
            Device.Instance.RAPI.CreateProcess(agentDevicePath, "-q");
            int deleteTimes = 0;
            while (FileDevice.Exists(agentDevicePath) && deleteTimes < 5)
            {
              deleteTimes++;
              try
              {
                FileDevice.Delete(agentDevicePath);
              }
              catch
              {
                System.Threading.Thread.Sleep(50);
              }
            }
          }
        }
        catch
        { }

        try
        {
          // The copy overwrites the device file and then adds Hidden to its existing attributes.
          // Any failure leaves isPushSuccess false, so the method returns false.
          RAPI.Instance.CopyFileToDevice(agentLocalPath, agentDevicePath, true);
          RAPI.RAPIFileAttributes fa = RAPI.Instance.GetDeviceFileAttributes(agentDevicePath);
          fa |= RAPI.RAPIFileAttributes.Hidden;
          RAPI.Instance.SetDeviceFileAttributes(agentDevicePath, fa);

          isPushSuccess = true;
        }
        catch (Exception ex)
        {

        }
      }
      else
      {
        isPushSuccess = true;
      }


      //启动被推送的agent进程
      if (isPushSuccess && agent == Agents.AgentExe)
      {
        {
          //使用SOCKET连接进行通信
          try
          {
            string ip = string.Empty;

            if (string.IsNullOrEmpty(ip))
            {
              #region 获取DEVICE IP
              try
              {
                CERegistryKey csk = CERegistry.LocalMachine;
                csk = csk.OpenSubKey(@"Software\Microsoft\ActiveSync\Address");
                byte[] ips = (byte[])(csk.GetValue("Ip"));
                if (ips != null)
                {
                  int j = 4;
                  if (ips[j] != 0)
                  {
                    ip = ips[j++].ToString() + "." + ips[j++].ToString() + "." +
                          ips[j++].ToString() + "." + ips[j++].ToString();
                  }
                }

              }
              catch
              { }

              // The fallback is the first address of this host's DNS entry, which is discarded if
              // it is 127.0.0.1.
              if (string.IsNullOrEmpty(ip))
              {
                IPHostEntry host = Dns.GetHostByName(Dns.GetHostName());
                if (host.AddressList.Length > 0)
                {
                  ip = host.AddressList[0].ToString();
                  if (ip == "127.0.0.1")
                  {
                    ip = string.Empty;
                  }
                }
              }
              #endregion
            }

            if (!string.IsNullOrEmpty(ip))
            {
              string parameter = ip + ":" + SocketAgent.Instance.Port.ToString();
              Device.Instance.RAPI.CreateProcess(agentDevicePath, parameter);

              isExeCorrect = true;
              return true;
            }
            else
            {
              return false;
            }
          }
          catch (System.Exception ex)
          {
            return false;
          }
        }
      }
      else
      {
        if (isPushSuccess)
        {
          if (agent == Agents.AgentDll)
          {
            isDllCorrect = true;
          }
        }
      }
      return isPushSuccess;
    }
    /// <summary>
    /// The device version comes from the GetAgentVersion command with the device path as argument,
    /// and the local version is the file's FileVersion. An empty value on either side counts as a
    /// mismatch.
    /// </summary>
    private bool CheckVersion(string devicePath, string localPath)
    {
      if (FileDevice.Exists(devicePath) == false)
      {
        return false;
      }

      string deviceVersion = string.Empty;
      ByteWriter bw = new ByteWriter();
      bw.Write(devicePath);
      byte[] result = Device.Instance.Command.Invoke(Function.GetAgentVersion, bw.Buffer);
      if (result != null && result.Length > 0)
      {
        ByteReader br = new ByteReader(ref result);
        deviceVersion = br.ReadString();
      }
      if (deviceVersion.Length == 0)
      {
        return false;
      }

      string localVersion = string.Empty;
      if (File.Exists(localPath))
      {
        FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(localPath);
        localVersion = fvi.FileVersion;
      }
      if (localVersion.Length == 0)
      {
        return false;
      }

      return CompareVersion(deviceVersion, localVersion);
    }
    private bool CompareVersion(string deviceVersion, string localVersion)
    {
      string d = deviceVersion.Replace(",", "").Replace(".", "").Replace(" ", "");
      string l = localVersion.Replace(",", "").Replace(".", "").Replace(" ", "");
      if (d == l)
      {
        return true;
      }
      return false;
    }
  }
}
