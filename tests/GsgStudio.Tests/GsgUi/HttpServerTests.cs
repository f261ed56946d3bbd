using System.IO;
using System.Net;
using global::GsgUi.Common;
using TalriTiaAppUtilities.Application;
using Xunit;

namespace GsgStudio.Tests.GsgUi
{
    [Collection(GsgUiStateCollection.Name)]
    public class HttpServerTests
    {
        [Fact]
        public void ServesThePagesOfTheWebPagesFolderOnLoopback()
        {
            string dir = AppPath.GetDirAppRoot() + GsgUiServices.WebPagesFolder;
            Directory.CreateDirectory(dir);
            string page = Path.Combine(dir, "test-page.html");
            File.WriteAllText(page, "<html>map</html>");
            GsgUiServices.RunHttpServer();
            try
            {
                string url = GsgUiServices.HttpServerUrl;
                Assert.StartsWith("http://127.0.0.1:", url);
                using (var client = new WebClient())
                {
                    Assert.Equal("<html>map</html>", client.DownloadString(url + "test-page.html"));
                    var missing = Assert.Throws<WebException>(() => client.DownloadString(url + "missing.html"));
                    Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
                }
            }
            finally
            {
                GsgUiServices.StopHttpServer();
                File.Delete(page);
            }
            Assert.Null(GsgUiServices.HttpServerUrl);
        }
    }
}
