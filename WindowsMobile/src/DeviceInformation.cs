using System; 
namespace WindowsMobile
{
    /// <summary>
    /// Static cache of handheld details read over the command link. Values are keyed by Info_ code
    /// in one shared table, so all callers in the process see the same snapshot until ClearAllInfo
    /// or a refresh replaces it.
    /// </summary>
    public class DeviceInformation
    {
        #region GetInfo Type and Value
        /// <summary>
        /// Get Device information all
        /// </summary>
        public const int Type_ALL = 0;
        /// <summary>
        /// Get Device information OSInfo
        /// </summary>
        public const int Type_OSInfo = 0x0001;
        /// <summary>
        /// Info_ codes are the keys both on the wire and in the cache. Each must appear once in
        /// GetTypeByInfo so a single value can be fetched by its group; an unmapped code falls back
        /// to Type_ALL and makes a full request.
        /// </summary>
        private const int Info_PlatformId = 0x0000;
        private const int Info_MajorVersion = 0x0001;
        private const int Info_MinorVersion = 0x0002;
        private const int Info_Param = 0x0003;
        /// <summary>
        /// Get Device information battery state
        /// </summary>
        public const int Type_BatteyInfo = 0x0002;
        /// <summary>
        /// Codes need not be contiguous, since lookup goes by value. A new code only has to stay
        /// distinct from the others and from Type_ALL as a group.
        /// </summary>
        private const int Info_ACLineStatus = 0x000A;
        private const int Info_BatteryFlag = 0x000B;
        private const int Info_BatteryLifePercent = 0x000C;
        private const int Info_BatteryLifeTime = 0x000D;
        private const int Info_BatteryFullLifeTime = 0x000E;
        private const int Info_BackupBatteryFlag = 0x000F;
        private const int Info_BackupBatteryLifePercent = 0x0010;
        private const int Info_BackupBatteryLifeTime = 0x0011;
        private const int Info_BackupBatteryFullLifeTime = 0x0012;
        /// <summary>
        /// Get Device information Memery state
        /// </summary>
        public const int Type_MemoryInfo = 0x0004;
        private const int Info_TotalPhys = 0x0015;
        private const int Info_AvailPhys = 0x0016;
        private const int Info_StoreSize = 0x0017;
        private const int Info_FreeSize = 0x0018;
        private const int Info_CardSize = 0x0019;
        private const int Info_CardFreeSize = 0x001A;
        /// <summary>
        /// CardName is one of the string-valued codes. Any code sent as a string must also be
        /// listed in the string cases of GetInfoByType, or the reply stream is read as an integer
        /// and goes out of step.
        /// </summary>
        private const int Info_CardName = 0x001B;
        /// <summary>
        /// Get Device information Screen infomations
        /// </summary>
        public const int Type_ScreenInfo = 0x0008;
        private const int Info_CXScreen = 0x001F;
        private const int Info_CYScreen = 0x0020;
        private const int Info_CYShell = 0x0022;
        private const int Info_CYMenu = 0x0024;
        private const int Info_BackLight = 0x0026;
        /// <summary>
        /// Backlight value when the backlight is off
        /// </summary>
        public const int Value_BackLightOff = -4;
        /// <summary>
        /// Get Device information system parametrs
        /// </summary>
        public const int Type_SystemInfo = 0x0010;
        /// <summary>
        /// SYSTime arrives as a string, not a numeric time, so GetStr must be used for it.
        /// </summary>
        private const int Info_SYSTime = 0x0029;
        private const int Info_SYSWeekday = 0x002A;
        private const int Info_SYSTick = 0x002B;

        /// <summary>
        /// Get Device information Bluetooth state
        /// </summary>
        public const int Type_BluetoothInfo = 0x0020;
        private const int Info_Bluetooth = 0x0033;

        /// <summary>
        /// Get Device information Line state
        /// </summary>
        public const int Type_Line = 0x0040;
        private const int Info_Line = 0x0034;

        /// <summary>
        /// Get Device information Model state
        /// </summary>
        public const int Type_ModelInfo = 0x0080;
        private const int Info_Model = 0x003D;

        /// <summary>
        /// Get Device information Hardware
        /// </summary>
        public const int Type_Hardware = 0x0100;
        private const int Info_Manufacturer = 0x0047;
        private const int Info_Mode = 0x0048;
        private const int Info_Revision = 0x0049;
        private const int Info_Serial = 0x004A;
        private const int Info_Subscriber = 0x004B;

        /// <summary>
        /// Get Device information Owner
        /// </summary>
        public const int Type_Owner = 0x0200;
        private const int Info_OwnerName = 0x0051;
        private const int Info_OwnerTelephone = 0x0052;
        private const int Info_OwnerEMail = 0x0053;
        #endregion

        #region Public Method
        /// <summary>
        /// Whether Information value is avairable
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static bool Contains( string strValue)
        {
            // An empty string is the "not available" marker. A value that really is empty on the
            // device therefore reads as not available.
            if(strValue == StrNone)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Whether Information value is avairable
        /// </summary>
        /// <param name="iValue"></param>
        /// <returns></returns>
        public static bool Contains( int iValue)
        {
            // Compares against IntNone (-4095). A real reading of -4095 would be taken as missing.
            if( iValue == IntNone)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Clear all Device Information for current instance
        /// </summary>
        public static void ClearAllInfo()
        {
            // Resetting bIsReadAll lets the lazy getters fetch from the device again instead of
            // trusting an empty cache.
            if( currentFileds.Count > 0)
            {
                currentFileds.Clear();
            }
            bIsReadAll = false;
        }
        /// <summary>
        /// Get All Device Information
        /// </summary>
        public static void GetAllInfo()
        {           
            GetAllInfo(false);
        }
        /// <summary>
        /// Get All Device Information
        /// </summary>
        public static void GetAllInfo(bool Async)
        {
            // The cache is cleared first, so values the device no longer reports do not survive
            // from an earlier read.
            ClearAllInfo();

            GetInfoByType(DeviceInformation.Type_ALL, Async);
            // The flag is set even when the call was async or returned nothing. After that,
            // missing keys are reported as unavailable without another request.
            bIsReadAll = true;
        }
        /// <summary>
        /// Refresh Device Information by Type
        /// </summary>
        /// <param name="iType"></param>
        public static void RefreshByType(int iType)
        {
            // A refresh of one group also drops every other cached group, so those are re-fetched
            // lazily on next access.
            ClearAllInfo();

            GetInfoByType(iType);
            if( iType == Type_ALL)
            {
                bIsReadAll = true;
            }
        }
        #endregion

        #region Attribute Proterties

        private static int IntNone
        {
            get
            {
                // Sentinel for a missing integer. Chosen outside normal readings such as
                // Value_BackLightOff (-4).
                return -4095;
            }
        }
        private static string StrNone
        {
            get
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Hashtable keyed by boxed int codes. Values are int or string depending on the code, and
        /// GetInt/GetStr cast accordingly.
        /// </summary>
        private static System.Collections.Hashtable currentFileds = new System.Collections.Hashtable();
        private static bool bIsReadAll = false;

        /// <summary>
        /// Maps a single Info_ code to the Type_ group that the device returns it in. This lets one
        /// getter fetch just that group.
        /// </summary>
        private static int GetTypeByInfo(int iInfo)
        {
            switch (iInfo)
            {
                case Info_PlatformId:
                case Info_MajorVersion:
                case Info_MinorVersion:
                case Info_Param:
                    return DeviceInformation.Type_OSInfo;
                case Info_ACLineStatus:
                case Info_BatteryFlag:
                case Info_BatteryLifePercent:
                case Info_BatteryLifeTime:
                case Info_BatteryFullLifeTime:
                case Info_BackupBatteryFlag:
                case Info_BackupBatteryLifePercent:
                case Info_BackupBatteryLifeTime:
                case Info_BackupBatteryFullLifeTime:
                    return DeviceInformation.Type_BatteyInfo;
                case Info_TotalPhys:
                case Info_AvailPhys:
                case Info_StoreSize:
                case Info_FreeSize:
                case Info_CardSize:
                case Info_CardFreeSize:
                case Info_CardName:
                    return DeviceInformation.Type_MemoryInfo;
                case Info_CXScreen:
                case Info_CYScreen:
                case Info_CYShell:
                case Info_CYMenu:
                case Info_BackLight:
                    return DeviceInformation.Type_ScreenInfo;
                case Info_SYSTime:
                case Info_SYSWeekday:
                case Info_SYSTick:
                    return DeviceInformation.Type_SystemInfo;
                case Info_Bluetooth:
                    return DeviceInformation.Type_BluetoothInfo;
                case Info_Line:
                    return DeviceInformation.Type_Line;
                case Info_Model:
                    return DeviceInformation.Type_ModelInfo;
                case Info_Manufacturer:
                case Info_Mode:
                case Info_Revision:
                case Info_Serial:
                case Info_Subscriber:
                    return DeviceInformation.Type_Hardware;
                case Info_OwnerName:
                case Info_OwnerTelephone:
                case Info_OwnerEMail:
                    return DeviceInformation.Type_Owner;
            }
            // Unknown codes request everything rather than fail.
            return Type_ALL;
        }

        private static void GetInfoByType(int type)
        {
            GetInfoByType(type, false);
        }
        private static void GetInfoByType(int type, bool Async)
        {
            // The request payload is the group selector only, such as Type_ALL (0) or a single
            // flag like Type_ScreenInfo (0x0008).
            ByteWriter iv = new ByteWriter();
            iv.Write(type);
            byte[] rt = Device.Instance.Command.Invoke(Function.GetInformation, iv.Buffer, Async);
            // A null or empty reply leaves the cache untouched, so getters then return the None
            // sentinels.
            if (rt != null && rt.Length > 0)
            {
                ByteReader rd = new ByteReader(ref rt);
                // The reply is a flat sequence of (int code, value) pairs. The value's width
                // depends on the code, so this switch must list exactly the string-valued codes or
                // every later pair is misread.
                while (!rd.IsEnd)
                {
                    int iInfo = rd.ReadInt32();
                    switch (iInfo)
                    {
                        case Info_OwnerName:
                        case Info_OwnerTelephone:
                        case Info_OwnerEMail:
                        case Info_Model:
                        case Info_Manufacturer:
                        case Info_Mode:
                        case Info_Revision:
                        case Info_Serial:
                        case Info_Subscriber:
                        case Info_SYSTime:
                        case Info_CardName:
                            {
                                String strValue = rd.ReadString();
                                // Later pairs for the same code overwrite earlier ones instead of
                                // throwing on a duplicate key.
                                if (currentFileds.Contains(iInfo))
                                {
                                    currentFileds[iInfo] = strValue;
                                }
                                else
                                {
                                    currentFileds.Add(iInfo, strValue);
                                }
                            }
                            break;
                        // Every code not listed above, including unknown codes, is read as a
                        // 4-byte integer.
                        default:
                            {
                                int iValue = rd.ReadInt32();
                                if (currentFileds.Contains(iInfo))
                                {
                                    currentFileds[iInfo] = iValue;
                                }
                                else
                                {
                                    currentFileds.Add(iInfo, iValue);
                                }
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Get Integer value
        /// </summary>
        /// <param name="iInfo"></param>
        /// <returns></returns>
        private static int GetInt(int iInfo)
        {
            return GetInt(iInfo, false);
        }
        /// <summary>
        /// Get Integer value throw communication
        /// </summary>
        /// <param name="iInfo"> </param>
        /// <returns></returns>
        private static int GetInt(int iInfo, bool bComUpdate)
        {
            // Forced path: it always asks the device for the value's group, even if the value is
            // cached.
            if( bComUpdate)
            {
                GetInfoByType(GetTypeByInfo(iInfo));

                if (currentFileds.Contains(iInfo))
                {
                    return (int)currentFileds[iInfo];
                }
            }
            else
            {
                if (currentFileds.Contains(iInfo))
                {
                    return (int)currentFileds[iInfo];
                }
                else if( !bIsReadAll)
                {
                    GetInfoByType(GetTypeByInfo(iInfo));

                    if (currentFileds.Contains(iInfo))
                    {
                        return (int)currentFileds[iInfo];
                    }
                }
            }
            // Also returned when the device answers but omits this code.
            return IntNone;
        }
        /// <summary>
        /// Get String value
        /// </summary>
        /// <param name="iInfo"></param>
        /// <returns></returns>
        private static string GetStr(int iInfo)
        {
            return GetStr(iInfo, false);
        }
        /// <summary>
        /// Get String value throw communication
        /// </summary>
        /// <param name="iInfo"></param>
        /// <returns></returns>
        private static string GetStr(int iInfo, bool bComUpdate)
        {
            if (bComUpdate)
            {
                GetInfoByType(GetTypeByInfo(iInfo));

                if (currentFileds.Contains(iInfo))
                {
                    return (string)currentFileds[iInfo];
                }
            }
            else
            {
                if (currentFileds.Contains(iInfo))
                {
                    return (string)currentFileds[iInfo];
                }
                else if (!bIsReadAll)
                {
                    GetInfoByType(GetTypeByInfo(iInfo));

                    if (currentFileds.Contains(iInfo))
                    {
                        return (string)currentFileds[iInfo];
                    }
                }
            }
            return StrNone;
        }

        /// <summary>
        /// Platform Id
        /// </summary>
        public static int PlatformId
        {
            get
            {
                return GetInt(Info_PlatformId);
            }
        }
        /// <summary>
        /// Major Version
        /// </summary>
        public static int MajorVersion
        {
            get
            {
                return GetInt(Info_MajorVersion);
            }
        }
        /// <summary>
        /// Minor Version
        /// </summary>
        public static int MinorVersion
        {
            get
            {
                return GetInt(Info_MinorVersion);
            }
        }
        /// <summary>
        /// process parameter
        /// </summary>
        public static int Param
        {
            get
            {
                return GetInt(Info_Param);
            }
        }
        /// <summary>
        /// AC Line Status
        /// </summary>
        public static int ACLineStatus
        {
            get
            {
                return GetInt(Info_ACLineStatus);
            }
        }
        /// <summary>
        /// Battery Flag
        /// </summary>
        public static int BatteryFlag
        {
            get
            {
                return GetInt(Info_BatteryFlag);
            }
        }
        /// <summary>
        /// Battery Life Percent
        /// </summary>
        public static int BatteryLifePercent
        {
            get
            {
                return GetInt(Info_BatteryLifePercent);
            }
        }
        /// <summary>
        /// Battery Life Time
        /// </summary>
        public static int BatteryLifeTime
        {
            get
            {
                return GetInt(Info_BatteryLifeTime);
            }
        }
        /// <summary>
        /// Battery Full Life Time
        /// </summary>
        public static int BatteryFullLifeTime
        {
            get
            {
                return GetInt(Info_BatteryFullLifeTime);
            }
        }
        /// <summary>
        /// Backup Battery Flag
        /// </summary>
        public static int BackupBatteryFlag
        {
            get
            {
                return GetInt(Info_BackupBatteryFlag);
            }
        }
        /// <summary>
        /// Backup Battery Life Percent
        /// </summary>
        public static int BackupBatteryLifePercent
        {
            get
            {
                return GetInt(Info_BackupBatteryLifePercent);
            }
        }
        /// <summary>
        /// Backup Battery Life Time
        /// </summary>
        public static int BackupBatteryLifeTime
        {
            get
            {
                return GetInt(Info_BackupBatteryLifeTime);
            }
        }
        /// <summary>
        /// Backup Battery Full Life Time
        /// </summary>
        public static int BackupBatteryFullLifeTime
        {
            get
            {
                return GetInt(Info_BackupBatteryFullLifeTime);
            }
        }
        /// <summary>
        /// Total Physical Memory
        /// </summary>
        public static int TotalPhys
        {
            get
            {
                return GetInt(Info_TotalPhys);
            }
        }
        /// <summary>
        /// Available Physical Memory
        /// </summary>
        public static int AvailPhys
        {
            get
            {
                return GetInt(Info_AvailPhys);
            }
        }
        /// <summary>
        /// Usable Nand Memory total size
        /// </summary>
        public static int StoreSize
        {
            get
            {
                return GetInt(Info_StoreSize);
            }
        }
        /// <summary>
        /// Usable Nand Memory free size
        /// </summary>
        public static int FreeSize
        {
            get
            {
                return GetInt(Info_FreeSize);
            }
        }
        /// <summary>
        /// Storage Card total size
        /// </summary>
        public static int CardSize
        {
            get
            {
                return GetInt(Info_CardSize);
            }
        }
        /// <summary>
        /// Storage Card free size
        /// </summary>
        public static int CardFreeSize
        {
            get
            {
                return GetInt(Info_CardFreeSize);
            }
        }
        /// <summary>
        /// Storage Card DriverName
        /// </summary>
        public static string CardName
        {
            get
            {
                return GetStr(Info_CardName);
            }
        }
        /// <summary>
        /// Width of the screen of the device
        /// </summary>
        public static int CXScreen
        {
            get
            {
                return GetInt(Info_CXScreen);
            }
        }
        /// <summary>
        /// Height of the screen of the device
        /// </summary>
        public static int CYScreen
        {
            get
            {
                return GetInt(Info_CYScreen);
            }
        }
        /// <summary>
        /// Height of the standard shell window displayed at the top of the screen
        /// </summary>
        public static int CYShell
        {
            get
            {
                return GetInt(Info_CYShell);
            }
        }
        /// <summary>
        /// Height of standard single-line menubar
        /// </summary>
        public static int CYMenu
        {
            get
            {
                return GetInt(Info_CYMenu);
            }
        }
        /// <summary>
        /// Device screen backlight state
        /// </summary>
        public static int BackLight
        {
            get
            {
                return GetInt(Info_BackLight);
            }
        }
        /// <summary>
        /// Device current system time
        /// </summary>
        public static string SYSTime
        {
            get
            {
                return GetStr(Info_SYSTime);
            }
        }
        /// <summary>
        /// Device current system day
        /// </summary>
        public static int SYSWeekday
        {
            get
            {
                return GetInt(Info_SYSWeekday);
            }
        }
        /// <summary>
        /// Device current system tick
        /// </summary>
        public static int SYSTick
        {
            get
            {
                return GetInt(Info_SYSTick);
            }
        }
        /// <summary>
        /// Device current bluetooth state
        /// </summary>
        public static int Bluetooth
        {
            get
            {
                return GetInt(Info_Bluetooth);
            }
        }
        /// <summary>
        /// Device current line state
        /// </summary>
        public static int Line
        {
            get
            {
                return GetInt(Info_Line);
            }
        }
        /// <summary>
        /// The human-readable device name
        /// </summary>
        public static string Model
        {
            get
            {
                return GetStr(Info_Model);
            }
        }
        /// <summary>
        /// The descriptive name of the OEM for this Windows Mobile-based device
        /// </summary>
        public static string Manufacturer
        {
            get
            {
                return GetStr(Info_Manufacturer);
            }
        }
        /// <summary>
        /// Unique identifier of the device model
        /// </summary>
        public static string Mode
        {
            get
            {
                return GetStr(Info_Mode);
            }
        }
        /// <summary>
        /// The device revision
        /// </summary>
        public static string Revision
        {
            get
            {
                return GetStr(Info_Revision);
            }
        }
        /// <summary>
        /// The device's international mobile equipment identity if it has a mobile radio
        /// </summary>
        public static string Serial
        {
            get
            {
                return GetStr(Info_Serial);
            }
        }
        /// <summary>
        /// Keep only the digits of a value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FilterNumber(string value)
        {
            // Non-digits are dropped, for example "+1 (555) 01" becomes "155501". A null value
            // throws.
            string result = String.Empty;
            foreach (char ch in value)
            {
                if (ch >= '0' && ch <= '9')
                {
                    result += ch;
                }
            }
            return result;
        }
        /// <summary>
        /// Filter Serial
        /// </summary>
        public static string SerialFilter
        {
            get
            {
                // Falls back to Subscriber when Serial is empty. The result drops the characters \
                // / : * ? " < > |, which are not allowed in Windows file names.
                if (!string.IsNullOrEmpty(Serial))
                {
                    return Serial.Replace("\\", String.Empty).Replace("/", String.Empty).Replace(":", String.Empty)
                        .Replace("*", String.Empty).Replace("?", String.Empty).Replace("\"", String.Empty)
                        .Replace("<", String.Empty).Replace(">", String.Empty).Replace("|", String.Empty);
                }
                else
                {
                    // Subscriber is the empty marker when unavailable, so this path can return an
                    // empty string.
                    return Subscriber.Replace("\\", String.Empty).Replace("/", String.Empty).Replace(":", String.Empty)
                        .Replace("*", String.Empty).Replace("?", String.Empty).Replace("\"", String.Empty)
                        .Replace("<", String.Empty).Replace(">", String.Empty).Replace("|", String.Empty);
                }
            }
        }
        /// <summary>
        /// Remove the characters that are not allowed in file names
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FilterSpecSymbol(string value)
        {
            // Same character set as SerialFilter. A null value throws.
            return value.Replace("\\", String.Empty).Replace("/", String.Empty).Replace(":", String.Empty)
                .Replace("*", String.Empty).Replace("?", String.Empty).Replace("\"", String.Empty)
                .Replace("<", String.Empty).Replace(">", String.Empty).Replace("|", String.Empty);
        }
        /// <summary>
        /// The device's international mobile subscriber identity if it has a mobile radio
        /// </summary>
        public static string Subscriber
        {
            get
            {
                return GetStr(Info_Subscriber);
            }
        }
        /// <summary>
        /// Owner Name
        /// </summary>
        public static string OwnerName
        {
            get
            {
                return GetStr(Info_OwnerName);
            }
        }
        /// <summary>
        /// Owner Telephone
        /// </summary>
        public static string OwnerTelephone
        {
            get
            {
                return GetStr(Info_OwnerTelephone);
            }
        }
        /// <summary>
        /// Owner Email
        /// </summary>
        public static string OwnerEMail
        {
            get
            {
                return GetStr(Info_OwnerEMail);
            }
        }
        #endregion
    }
}
