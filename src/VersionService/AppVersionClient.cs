/*
 * Wraps a generated web service proxy built for a given URL and asks it for an application's
 * latest version string.
 */
using System.Windows.Forms;
using VersionService.WebReference;

namespace VersionService
{
    internal class AppVersionClient
    {
        private IVersionServiceService client;
        private string versionServiceURL;
      
        #region Constructor
        public AppVersionClient(string url)
        {
            this.versionServiceURL = url;
            this.client = new IVersionServiceService(url);
        }
        #endregion
        
        #region ApVersion

        /// <summary>
        /// 取得最新的程式版本
        /// </summary>
        /// <returns></returns>
        public string getAppVersionInformation(string appName)
        {
            try
            {
                // 呼叫WS取值
                return client.getVersion(appName);
            }
            catch
            {
                // Any failure of the call, such as an unreachable service, yields an empty string
                // instead of an exception.
                return "";
            }   
        }
        #endregion
    }
}
