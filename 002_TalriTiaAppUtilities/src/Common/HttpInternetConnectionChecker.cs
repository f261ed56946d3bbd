/*
 * Tests connectivity by sending a HEAD request for a random path on a public web host. An HTTP 404
 * reply counts as proof that the internet is reachable; other status codes, timeouts and errors
 * count as offline.
 */
using System.Net;
using System;

namespace TalriTiaAppUtilities.Common
{
    public class HttpInternetConnectionChecker : IInternetConnectionChecker
    {
        public bool Check()
        {
            try
            {
                // A fresh GUID path on each call stops caches and proxies from answering with a
                // stored reply.
                string randomToSkipCaches = Guid.NewGuid().ToString();
                string urlString = "http://google.com/" + randomToSkipCaches;

                WebRequest request = WebRequest.Create(urlString);

                request.Method = "HEAD";
                request.Timeout = 10000;

                using (HttpWebResponse resp = (HttpWebResponse)request.GetResponse())
                {
                    return resp.StatusCode == HttpStatusCode.NotFound;
                }
            }
            catch (WebException ex)
            {
                // GetResponse throws WebException for a 404, so the expected answer normally
                // arrives here; ex.Response is null when no reply came at all, for example after
                // the 10-second timeout.
                using (var response = (HttpWebResponse)ex.Response)
                {
                    return response != null && response.StatusCode == HttpStatusCode.NotFound;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
