using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

namespace VALVIDEX.Tests
{
    /// <summary>
    /// 带会话的浏览器：GET 页面，像提交表单一样 POST（带上 __VIEWSTATE、__EVENTVALIDATION 和 __EVENTTARGET）
    /// </summary>
    public class Browser
    {
        readonly HttpClient oClient;
        public string LastUrl;

        public Browser(string baseUrl)
        {
            oClient = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true }) { BaseAddress = new Uri(baseUrl), Timeout = TimeSpan.FromMinutes(3) };
        }

        public string Get(string url)
        {
            return Read(oClient.GetAsync(url).Result);
        }

        /// <summary>
        /// 先 GET 页面，再带上它的隐藏字段和给出的字段（名称、值交替）提交；target 是服务器端按钮的 ID，可以为 null
        /// </summary>
        public string Post(string url, string target, params string[] fields)
        {
            return PostPage(url, Get(url), target, fields);
        }

        /// <summary>
        /// 从已经取得的页面 html 提交表单
        /// </summary>
        public string PostPage(string url, string html, string target, params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"__\\w+\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            if (target != null) form["__EVENTTARGET"] = target;
            for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
            return Read(oClient.PostAsync(url, new FormUrlEncodedContent(form)).Result);
        }

        /// <summary>
        /// 先 GET 页面，再带上它的隐藏字段、给出的字段和一个文件（表单字段 fileField，文件名 fileName）以 multipart/form-data 提交
        /// </summary>
        public string PostFile(string url, string target, string fileField, string fileName, byte[] content, params string[] fields)
        {
            string boundary = Guid.NewGuid().ToString("N");
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Get(url), "<input type=\"hidden\" name=\"(__\\w+)\" id=\"__\\w+\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            if (target != null) form["__EVENTTARGET"] = target;
            for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
            StringBuilder head = new StringBuilder();
            foreach (KeyValuePair<string, string> field in form) head.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
            head.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            List<byte> body = new List<byte>(Encoding.UTF8.GetBytes(head.ToString()));
            body.AddRange(content);
            body.AddRange(Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n"));
            ByteArrayContent post = new ByteArrayContent(body.ToArray());
            post.Headers.TryAddWithoutValidation("Content-Type", "multipart/form-data; boundary=" + boundary);
            return Read(oClient.PostAsync(url, post).Result);
        }

        string Read(HttpResponseMessage response)
        {
            LastUrl = response.RequestMessage.RequestUri.ToString();
            string html = response.Content.ReadAsStringAsync().Result;
            if (response.StatusCode != HttpStatusCode.OK) throw new Exception((int)response.StatusCode + " " + LastUrl + "\n" + html);
            return html;
        }
    }
}
