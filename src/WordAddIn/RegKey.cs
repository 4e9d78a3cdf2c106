/*
 * Stores and reads five per-user values (login ID, user name, password, firm ID and token) under
 * HKEY_CURRENT_USER\Software\Wow6432Node. Each value lives in its own subkey, and the single value
 * inside has the same name as the subkey. The setters pass text through Security.Encrypt before
 * writing it, and the getters pass what they read through Security.Decrypt, so both sides depend
 * on the same key and alphabet in Security. Logout deletes all five subkeys, after which every
 * getter returns an empty string. Two helpers also report the first usable MAC address and the
 * host's first IPv4 address.
 */
namespace WordAddIn
{
    using Microsoft.Win32;
    using System;
    using System.Data.SqlClient;
    using System.Net;
    using System.Net.NetworkInformation;

    /// <summary>
    /// Every member is static and no state is kept between calls. Each getter and setter pair
    /// agrees only through the subkey and value names written as literals in both, so renaming one
    /// side alone breaks the pair.
    /// </summary>
    public class RegKey
    {
        /// <summary>
        /// To Get KeyValue
        /// The KeyValue will be encrypted while setting the keyvalue in the SetLoginID method
        /// Here the KeyValue is deCrypted to the meaningful value
        /// </summary>
        public static string GetLoginID()
        {
            string getservice = "";
            RegistryKey rk = Registry.CurrentUser;
            // OpenSubKey returns null when the subkey is absent, for example before the first
            // SetLoginID or after Logout, and the method then returns the empty string.
            rk = rk.OpenSubKey(@"Software\Wow6432Node\brivarixid");
            //Check the key exists in the folder or not
            if (rk != null)
            {
                string Key = rk.GetValue("brivarixid").ToString();
                // Decrypt returns an empty string when the stored text is not valid Base64 or does
                // not decrypt, so a corrupt value reads the same as a missing one.
                getservice = Security.Decrypt(Key);
            }
            return getservice;
        }
        public static string GetUserName()
        {
            string getservice = "";
            RegistryKey rk = Registry.CurrentUser;
            // Same steps as GetLoginID, with brivarixN as both subkey and value name.
            rk = rk.OpenSubKey(@"Software\Wow6432Node\brivarixN");
            //Check the key exists in the folder or not
            if (rk != null)
            {
                string Key = rk.GetValue("brivarixN").ToString();
                getservice = Security.Decrypt(Key);
            }
            return getservice;
        }

        public static string GetFirmId()
        {
            string getservice = "";
            RegistryKey rk = Registry.CurrentUser;
            // Same steps as GetLoginID, with brivarixF as both subkey and value name.
            rk = rk.OpenSubKey(@"Software\Wow6432Node\brivarixF");
            //Check the key exists in the folder or not
            if (rk != null)
            {
                string Key = rk.GetValue("brivarixF").ToString();
                getservice = Security.Decrypt(Key);
            }
            return getservice;
        }

        public static string GetPassword()
        {
            string getservice = "";
            RegistryKey rk = Registry.CurrentUser;
            // Same steps as GetLoginID, with brivarixP as both subkey and value name.
            rk = rk.OpenSubKey(@"Software\Wow6432Node\brivarixP");
            //Check the key exists in the folder or not
            if (rk != null)
            {
                string Key = rk.GetValue("brivarixP").ToString();
                getservice = Security.Decrypt(Key);
            }
            return getservice;
        }

        public static string GetToken()
        {
            string getservice = "";
            RegistryKey rk = Registry.CurrentUser;
            // Same steps as GetLoginID, with mykaset as both subkey and value name.
            rk = rk.OpenSubKey(@"Software\Wow6432Node\mykaset");
            //Check the key exists in the folder or not
            if (rk != null)
            {
                string Key = rk.GetValue("mykaset").ToString();
                getservice = Security.Decrypt(Key);
            }
            return getservice;
        }

        /// <summary>
        /// To write registry Key value in the registry folder
        /// here the key value passed password will encrypt and will be saved in the registry
        /// </summary>
        public static string SetLoginID(string strkey)
        {
            string res = "";
            try
            {
                // CreateSubKey opens the key if it exists and creates it otherwise, and it returns
                // the key writable, which SetValue needs.
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Wow6432Node");
                RegistryKey key = rk.CreateSubKey("brivarixid");
                // Overwrites any earlier value under the same name, so repeated calls keep only
                // the latest text.
                key.SetValue("brivarixid", Security.Encrypt(strkey));
                // Returns "1" on success and the empty string when any registry call throws.
                res = "1";
            }
            catch (System.Exception ex)
            {
                res = "";
            }
            return res;
        }
        public static string SetUserName(string strkey)
        {
            string res = "";
            try
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Wow6432Node");
                RegistryKey key = rk.CreateSubKey("brivarixN");
                key.SetValue("brivarixN", Security.Encrypt(strkey));
                res = "1";
            }
            catch (System.Exception ex)
            {
                res = "";
            }
            return res;
        }


        public static string SetPassword(string strkey)
        {
            string res = "";
            try
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Wow6432Node");
                RegistryKey key = rk.CreateSubKey("brivarixP");
                key.SetValue("brivarixP", Security.Encrypt(strkey));
                res = "1";
            }
            catch (System.Exception ex)
            {
                res = "";
            }
            return res;
        }

        public static string SetFirmid(string strkey)
        {
            string res = "";
            try
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Wow6432Node");
                RegistryKey key = rk.CreateSubKey("brivarixF");
                key.SetValue("brivarixF", Security.Encrypt(strkey));
                res = "1";
            }
            catch (System.Exception ex)
            {
                res = "";
            }
            return res;
        }

        public static string SetToken(string strkey)
        {
            string res = "";
            try
            {
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Wow6432Node");
                RegistryKey key = rk.CreateSubKey("mykaset");
                key.SetValue("mykaset", Security.Encrypt(strkey));
                res = "1";
            }
            catch (System.Exception ex)
            {
                res = "";
            }
            return res;
        }

        public static string GetMACAddress()
        {
            // Adapters come back in the order the system reports them.
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            String sMacAddress = string.Empty;
            foreach (NetworkInterface adapter in nics)
            {
                // Adapters with an empty physical address, such as loopback, leave the string
                // empty, so the next adapter is tried. The result is the empty string if none has
                // one.
                if (sMacAddress == string.Empty)// only return MAC Address from first card  
                {
                    IPInterfaceProperties properties = adapter.GetIPProperties();
                    // PhysicalAddress.ToString gives uppercase hex digits with no separators, e.g.
                    // 12 characters for a 6-byte address.
                    sMacAddress = adapter.GetPhysicalAddress().ToString();
                }
            }
            return sMacAddress;
        }

        public static string GetLocalIPAddress()
        {
            // Resolves the machine's own host name through DNS to get its address list.
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                // IPv6 entries are skipped, so the first IPv4 address in list order is returned.
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            // Reached only when the list holds no IPv4 address at all.
            throw new Exception("No network adapters!");
        }
        public static string Logout()
        {
            string res = "";
            try
            {
                // Opens or creates the parent key so the deletes below have a key to work on.
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Wow6432Node");
                // Passing false stops a missing subkey from throwing, so Logout also succeeds for
                // a profile where some or all of the values were never set.
                rk.DeleteSubKey("brivarixid", false);
                rk.DeleteSubKey("brivarixN", false);
                rk.DeleteSubKey("brivarixP", false);
                rk.DeleteSubKey("brivarixF", false);
                rk.DeleteSubKey("mykaset", false);
                res = "1";
            }
            catch (System.Exception ex)
            {
                res = "";
            }
            return res;
        }
    }


}
