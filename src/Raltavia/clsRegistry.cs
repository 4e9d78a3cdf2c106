using Raltavia.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;

namespace Raltavia
{
    public class clsRegistry
    {
        private static string apiUrl = ConfigurationManager.AppSettings["FileApiUrl"].ToString();

        public static void SavetoRegistry(string usernamecripted, string pwdencripted, string userid, string mdrive)
        {
            string s = "";
            try
            {
                // CreateSubKey creates Software\Wow6432Node where it is missing; OpenSubKey returned
                // null there, so nothing was written.
                Microsoft.Win32.RegistryKey subreg = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Wow6432Node");
                Microsoft.Win32.RegistryKey key = subreg.CreateSubKey("BrileBex");
                // All four values are written as strings; GetKey and GetDriveName read them back
                // with ToString, so a missing value makes those readers throw.
                key.SetValue("Username", usernamecripted);
                key.SetValue("Password", pwdencripted);
                key.SetValue("UserId", userid);
                key.SetValue("Drive", mdrive);
                key.Close();

            }
            catch (Exception ex)
            {
                s = "";
                // A failed write reaches the caller, which would otherwise take the login as stored.
                throw;
            }
        }

        public static string GetDriveName()
        {
            string s = "";
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser;
            key = key.OpenSubKey("Software\\Wow6432Node\\BrileBex");
            if (key != null)
            {
                // GetValue returns null when "Drive" is absent, so ToString throws even though the
                // key exists; only a missing key yields "".
                s = key.GetValue("Drive").ToString();
                key.Close();
            }
            return s;
        }

        public static string GetKey()
        {
            string s = "";
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser;
            key = key.OpenSubKey("Software\\Wow6432Node\\BrileBex");
            if (key != null)
            {
                string Uname = key.GetValue("Username").ToString();
                string pwd = key.GetValue("Password").ToString();

                using (var client = new WebClient())
                {
                    // The stored encrypted username and password are sent as they are, in request
                    // headers, not in the body.
                    client.Headers["username"] = Uname;
                    client.Headers["password"] = pwd;

                    client.Headers.Add(HttpRequestHeader.ContentType, "application/json");

                    dynamic result = client.UploadString(new Uri(apiUrl + "/API/LoginUser"), "POST");
                    // The reply is a JSON string whose content is base64 of AES-encrypted text;
                    // deserializing strips the outer quotes so FromBase64String gets the raw
                    // base64.
                    var dynJson = JsonConvert.DeserializeObject(result);

                    byte[] utf8data = Convert.FromBase64String(dynJson);
                    // The decrypted text is the JSON array and is read as it is. It was serialized
                    // again and stripped of every backslash and of the quotes around the array,
                    // which corrupted values holding a backslash or quote, and failed on "[]".
                    var jsonstring = AES.DecryptAes(utf8data);

                    List<FirmUserObject> userList = JsonConvert.DeserializeObject<List<FirmUserObject>>(jsonstring);
                    // Only the first user is used; an empty list or empty Id both give "".
                    if (userList.Count > 0)
                    {
                        if (userList[0].Id == "")
                        {
                            s = "";
                        }
                        else
                        {
                            s = userList[0].Id;
                        }
                    }
                    else
                    {
                        s = "";
                    }
                }


                key.Close();
            }

            return s;
        }

    }
}
