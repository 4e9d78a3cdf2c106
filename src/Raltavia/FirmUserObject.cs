/*
 * Holds one firm user's record as plain get/set properties over private fields, so Newtonsoft.Json
 * can fill it from the login reply that clsRegistry.GetKey reads into a list.
 */
namespace Raltavia
{
    class FirmUserObject
    {
        /// <summary>
        /// Each field starts as an empty string or false, so a property absent from the JSON reads
        /// as that default rather than null; GetKey compares Id against "".
        /// </summary>
        private string id = "";
        private string firmId = "";
        private string username = "";
        private string password = "";
        private bool isFarmAdmin = false;
        private bool isFarmClient = false;
        private string defaultController = "";
        private string defaultAction = "";
        private bool isActive = false;

        public string Id { get => id; set => id = value; }
        public string FirmId { get => firmId; set => firmId = value; }
        public string UserName { get => username; set => username = value; }
        public string Password { get => password; set => password = value; }
        public bool IsFarmAdmin { get => isFarmAdmin; set => isFarmAdmin = value; }
        public bool IsFarmClient { get => isFarmClient; set => isFarmClient = value; }
        public string DefaultController { get => defaultController; set => defaultController = value; }
        public string DefaultAction { get => defaultAction; set => defaultAction = value; }
        public bool IsActive { get => isActive; set => isActive = value; }
    }
}
