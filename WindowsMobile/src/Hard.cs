/*
 * Returns the device's friendly name by reading the DeviceFriendlyName value under the current
 * user's Windows CE Services key and decoding its bytes as UTF-16 little-endian. If the value is
 * absent, it returns an empty string.
 */
using System;
using System.Text;

namespace WindowsMobile
{
    public class Hard
    {
        public static String Model
        {
            get
            {
                WindowsMobile.RegistryKey registry = new RegistryKey(WindowsMobile.Registry.CurrentUser, @"Software\Microsoft\Windows CE Services\");
                ValueItem value = registry.GetSubValue("DeviceFriendlyName");
                if (value != null)
                {
                    System.Text.UnicodeEncoding uni = new UnicodeEncoding();
                    String iModel = uni.GetString(value.ValueData);
                    return iModel;
                }
                return "";
            }
        }
    }
}
