/*
 * Reboots or powers off the device on a background thread so the caller is not blocked. SetPower
 * starts a one-second timer before sending the command. If the Invoke call has not returned by
 * then, the timer's handler stops the timer and calls Device.Instance.Shutdown. If Invoke returns
 * first, the timer is stopped.
 */
using System.Timers;
using System.Threading;

namespace WindowsMobile
{
    /// <summary>
    /// 手机电源操作（关机、重起）
    /// </summary>
    public class PowerDevice
    {
        private enum POWER
        {
            Reboot = 1,
            PowerOFF = 2,
        }

        /// <summary>
        /// 重新启动设备
        /// </summary>
        public void Reboot()
        {
            Thread thread = new Thread(new ParameterizedThreadStart(this.SetPower));
            thread.Start(POWER.Reboot);
        }

        /// <summary>
        /// 关闭电源
        /// </summary>
        public void PowerOFF()
        {
            Thread thread = new Thread(new ParameterizedThreadStart(this.SetPower));
            thread.Start(POWER.PowerOFF);
        }

        private void SetPower(object obj)
        {
            // The object passed to Thread.Start must be a POWER value; any other type throws when
            // cast.
            POWER iPower = (POWER)obj;
            System.Timers.Timer time = new System.Timers.Timer();
            time.Interval = 1000;
            time.Elapsed += new ElapsedEventHandler(time_Elapsed);
            time.Start();
            switch (iPower)
            {
                case POWER.Reboot:
                    Device.Instance.Command.Invoke(Function.Reboot, null);
                    break;

                case POWER.PowerOFF:
                    Device.Instance.Command.Invoke(Function.PowerOFF, null);
                    break;
            }
            time.Stop();
        }

        /// <summary>
        /// Runs on a thread-pool thread; stopping the timer first keeps it from firing again.
        /// </summary>
        void time_Elapsed(object sender, ElapsedEventArgs e)
        {
            (sender as System.Timers.Timer).Stop();
            Device.Instance.Shutdown();
        }
    }

}
