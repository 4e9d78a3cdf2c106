/*
 * Keeps the signed-in user's details in static properties shared across the program, and fetches a
 * table of URL paths from the file API. GetUrlPath needs EncodedUserId and UserId set first, since
 * it sends them as headers. It posts to ListUrlPath, Base64-decodes and AES-decrypts the reply,
 * and parses the result into a DataTable.
 */
using Raltavia.Common;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Data;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Raltavia
{
    class clsCommon
    {
        private static string _path = "";
        public static string Path { get { return _path; } set { _path = value; } }
        public static string EncodedUserId { get; set; }
        public static string UserId { get; set; }
        public static string UserName { get; set; }
        public static string MapDriveName { get; set; }
        public static string SysDriveName { get; set; }

        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }
        public static string Base64Decode(string base64EncodedData)
        {
            // Throws a FormatException when the text is not valid Base64.
            byte[] base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        public static DataTable GetUrlPath()
        {
            // If the FileApiUrl setting is missing, ToString throws a NullReferenceException.
            string apiUrl = ConfigurationManager.AppSettings["FileApiUrl"].ToString();
            DataTable dt = new DataTable();
            using (var client = new WebClient())
            {
                string credentials = EncodedUserId;
                client.Headers["Authorization"] = "Basic " + credentials;
                // A null UserId throws here, before any request is sent.
                client.Headers["uId"] = System.Convert.ToBase64String(AES.EncryptAes(UserId.ToString()));
                client.Headers.Add(HttpRequestHeader.ContentType, "application/json");

                dynamic result = client.UploadString(new Uri(apiUrl + "/API/ListUrlPath"), "POST");
                // The reply is a JSON string that holds Base64 text, and this call unwraps it to
                // that text.
                var dynJson = JsonConvert.DeserializeObject(result);


                byte[] utf8data = Convert.FromBase64String(dynJson);
                // The decrypted JSON is read as it is: removing all backslashes, as was done, also
                // removed the escapes in Windows paths, e.g. "C:\\docs" became "C:docs".
                var jsonstring = AES.DecryptAes(utf8data);

                dt = JsonConvert.DeserializeObject<DataTable>(jsonstring);
            }

            return dt;
        }
       
    }
}
