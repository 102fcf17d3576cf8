// Stand-in for the maker's web API client (Toocar.Toolkit.DiscuzSession): the maker's site and its sign-in can't be had.
// No network: the sign-in answers 1 for a non-empty name with a non-empty password, else 0.
namespace Toocar.Toolkit
{
    public class DiscuzSession
    {
        private readonly string apiUrl;

        public DiscuzSession(string sessionKey, string secret, string apiUrl)
        {
            this.apiUrl = apiUrl;
        }

        /// <summary>
        /// Checks the web account: 1 when it is accepted, else 0.
        /// </summary>
        public int IsUserExistIsUserExist(string name, string pass, bool isMd5)
        {
            return string.IsNullOrEmpty(name) || string.IsNullOrEmpty(pass) ? 0 : 1;
        }

        /// <summary>
        /// The news check of the web API; there is no news service here.
        /// </summary>
        public int GetTest()
        {
            return 0;
        }
    }
}
