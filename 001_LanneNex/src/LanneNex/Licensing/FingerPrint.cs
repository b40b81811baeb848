using System;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace LanneNex.Licensing
{
    /// <summary>
    /// The PC id sent with a licence: a hash of the processor, BIOS and board ids (WMI) and the
    /// machine name, as XXXX-XXXX-XXXX-XXXX. Ids WMI can't give (e.g. off Windows) are left out.
    /// </summary>
    public static class FingerPrint
    {
        static string fingerPrint;

        public static string Value()
        {
            if (fingerPrint == null)
            {
                string s = Identifier("Win32_Processor", "ProcessorId") + Identifier("Win32_BIOS", "SerialNumber")
                    + Identifier("Win32_BaseBoard", "SerialNumber") + Environment.MachineName;
                using (MD5 md5 = MD5.Create())
                {
                    string hex = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "");
                    fingerPrint = hex.Substring(0, 4) + "-" + hex.Substring(4, 4) + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4);
                }
            }
            return fingerPrint;
        }

        static string Identifier(string wmiClass, string property)
        {
            try
            {
                using (ManagementClass mc = new ManagementClass(wmiClass))
                    foreach (ManagementObject mo in mc.GetInstances())
                        if (mo[property] != null) return mo[property].ToString();
            }
            catch (Exception) { }
            return "";
        }
    }
}
