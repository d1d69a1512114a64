// Stand-in for java.net.URLEncoder (reached through IKVM), which no registry serves here: hands on to HttpUtility.
using System.Text;
using System.Web;

namespace java.net
{
    public static class URLEncoder
    {
        public static string encode(string text, string charset)
        {
            return HttpUtility.UrlEncode(text, Encoding.GetEncoding(charset));
        }
    }
}
