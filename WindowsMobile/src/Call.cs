/*
 * Wraps phone-call actions (dial, answer, hang up, send tones, silence the ringer) as requests to
 * the device. Each method writes a Work code as the first Int32, appends its arguments, and sends
 * the buffer through Device.Instance.Command.Invoke under Function.CallWork. The first Int32 of
 * the reply is the outcome. LineMakeCall reads it as a TAPIERR code where only 0 means success,
 * while every other method treats any non-zero value as success. A null or empty reply makes every
 * method return false.
 */
using System;

namespace WindowsMobile
{
    /// <summary>
    /// 电话操作类
    /// </summary>
    public class Call
    {

        /// <summary>
        /// 电话操作类型
        /// </summary>
        public enum Work
        {
            /// <summary>
            /// 拨号
            /// </summary>
            MakeCall = 0x1,
            /// <summary>
            /// 接听
            /// </summary>
            Answer = 0x2,
            /// <summary>
            /// 挂断
            /// </summary>
            Drop = 0x3,
            /// <summary>
            /// 拨DTMPS
            /// </summary>
            GenerateDigits = 0x4,
            /// <summary>
            /// 停止铃声
            /// </summary>
            StopSounds = 0x5,
        }

        /// <summary>
        /// TAPI调用结果
        /// </summary>
        public enum TAPIERR
        {
            #region TAPI错误参数
            /// <summary>
            /// 操作完成
            /// </summary>
            TAPIERR_SUCCEEDS = 0,
            /// <summary>
            /// 操作失败
            /// </summary>
            TAPIERR_UNKNOWN = -1,
            /// <summary>
            /// 没有请求接受者
            /// </summary>
            TAPIERR_NOREQUESTRECIPIENT = -2,
            /// <summary>
            /// 请求队列阻塞
            /// </summary>
            TAPIERR_REQUESTQUEUEFULL = -3,
            /// <summary>
            /// 目标地址无效
            /// </summary>
            TAPIERR_INVALDESTADDRESS = -4,
            /// <summary>
            /// 请求失败
            /// </summary>
            TAPIERR_REQUESTFAILED = -16,
            /// <summary>
            /// 请求取消
            /// </summary>
            TAPIERR_REQUESTCANCELLED = -17,
            /// <summary>
            /// 无效指针
            /// </summary>
            TAPIERR_INVALPOINTER = -18,
            #endregion
        }


        /// <summary>
        /// 拨打电话
        /// </summary>
        /// <param name="strTelephoneNumber">号码</param>
        /// <returns></returns>
        public static bool LineMakeCall(string strTelephoneNumber)
        {
            // Discards the TAPI code; callers that need the reason for a failure should use the
            // overload with the out parameter.
            Call.TAPIERR iTAPIERR;
            return Call.LineMakeCall(strTelephoneNumber, out iTAPIERR);
        }

        /// <summary>
        /// 拨打电话
        /// </summary>
        /// <param name="strTelephoneNumber">号码</param>
        /// <param name="error">由TAPI返回的调用结果</param>
        /// <returns></returns>
        public static bool LineMakeCall(string strTelephoneNumber, out TAPIERR error)
        {
            // Preset so that an empty reply, or a code the enum does not define, leaves the error
            // as TAPIERR_UNKNOWN.
            error = Call.TAPIERR.TAPIERR_UNKNOWN;
            ByteWriter writer = new ByteWriter();
            // The payload is the Work code followed by the number. Every method here writes its
            // Work code first, which is what tells the operations apart under the single
            // Function.CallWork.
            writer.Write((int)Call.Work.MakeCall);
            writer.Write(strTelephoneNumber);
            byte[] readBuffer = Device.Instance.Command.Invoke(Function.CallWork, writer.Buffer);
            if (readBuffer != null && readBuffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref readBuffer);
                int Error = reader.ReadInt32();
                // Example: a reply of -16 becomes TAPIERR_REQUESTFAILED and the method returns
                // false. A reply of 5 is not defined, so error stays TAPIERR_UNKNOWN and the
                // result is also false.
                if (Enum.IsDefined(typeof(Call.TAPIERR), Error))
                    error = (Call.TAPIERR)Error;
                // Only TAPIERR_SUCCEEDS (0) counts as success, the inverse of the
                // non-zero-means-success rule in the other methods.
                return error == Call.TAPIERR.TAPIERR_SUCCEEDS;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 接听电话
        /// </summary>
        /// <returns></returns>
        public static bool LineAnswer(int hDevice)
        {
            ByteWriter writer = new ByteWriter();
            writer.Write((int)Call.Work.Answer);
            // The handle is sent unchanged after the Work code; this class does not check it.
            writer.Write(hDevice);
            byte[] readBuffer = Device.Instance.Command.Invoke(Function.CallWork, writer.Buffer);
            if (readBuffer != null && readBuffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref readBuffer);
                // Any non-zero Int32 means answered; 0 means the device reported failure.
                if (reader.ReadInt32() != 0)
                    return true;
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 挂断电话(0号线)
        /// </summary>
        /// <returns></returns>
        public static bool LineDrop()
        {
            // Shortcut that always sends handle 0.
            return Call.LineDrop(0);
        }

        /// <summary>
        /// 挂断电话
        /// </summary>
        /// <param name="hDevice">需要挂断的设备</param>
        /// <returns></returns>
        public static bool LineDrop(int hDevice)
        {
            ByteWriter writer = new ByteWriter();
            writer.Write((int)Call.Work.Drop);
            // Same layout as LineAnswer: the Drop code, then the handle.
            writer.Write(hDevice);
            byte[] readBuffer = Device.Instance.Command.Invoke(Function.CallWork, writer.Buffer);
            if (readBuffer != null && readBuffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref readBuffer);
                if (reader.ReadInt32() != 0)
                    return true;
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 发送DTMPS号码
        /// </summary>
        /// <param name="hDevice">设备</param>
        /// <param name="strKey">DTMPS号码</param>
        /// <returns></returns>
        public static bool LineGenerateDigits(int hDevice, string strKey)
        {
            ByteWriter writer = new ByteWriter();
            writer.Write((int)Call.Work.GenerateDigits);
            writer.Write(hDevice);
            // The tone string follows the handle, so the payload is Work code, handle and string,
            // in that order.
            writer.Write(strKey);
            byte[] readBuffer = Device.Instance.Command.Invoke(Function.CallWork, writer.Buffer);
            if (readBuffer != null && readBuffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref readBuffer);
                // A non-zero Int32 is success, as in the other handle-based methods.
                if (reader.ReadInt32() != 0)
                    return true;
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 关铃
        /// </summary>
        /// <returns></returns>
        public static bool RingMute()
        {
            ByteWriter writer = new ByteWriter();
            // No arguments follow the Work code; the request is only the StopSounds value.
            writer.Write((int)Call.Work.StopSounds);
            byte[] readBuffer = Device.Instance.Command.Invoke(Function.CallWork, writer.Buffer);
            if (readBuffer != null && readBuffer.Length > 0)
            {
                ByteReader reader = new ByteReader(ref readBuffer);
                if (reader.ReadInt32() != 0)
                    return true;
                return false;
            }
            else
            {
                return false;
            }
        }
    }
}
