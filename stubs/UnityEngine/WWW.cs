// Stand-in for Unity's WWW and WWWForm: not the real engine. Requests are real HTTP through
// HttpClient; isDone waits for the answer so that simulated frames stay deterministic.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public byte[] data { get { return new FormUrlEncodedContent(m_Fields).ReadAsByteArrayAsync().Result; } }
        public Hashtable headers { get { return new Hashtable { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
    }

    public class WWW : IDisposable
    {
        /// <summary>
        /// Every request here has a fixed ten-second timeout, which Unity's WWW does not set.
        /// </summary>
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        readonly Task<string> m_Task;
        string m_Error;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData, Hashtable headers)
        {
            m_Task = Request(url, postData, headers);
        }

        async Task<string> Request(string url, byte[] postData, Hashtable headers)
        {
            try
            {
                HttpResponseMessage response;
                if (postData == null) response = await s_Client.GetAsync(url, m_Cancel.Token);
                else
                {
                    ByteArrayContent content = new ByteArrayContent(postData);
                    if (headers != null && headers.ContainsKey("Content-Type"))
                        content.Headers.TryAddWithoutValidation("Content-Type", (string)headers["Content-Type"]);
                    response = await s_Client.PostAsync(url, content, m_Cancel.Token);
                }
                string body = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                return body;
            }
            catch (Exception e)
            {
                m_Error = e.GetBaseException().Message;
                return "";
            }
        }

        /// <summary>
        /// Unlike Unity, where isDone stays false while the download runs, this getter blocks until
        /// the request ends and so never returns false; error blocks the same way.
        /// </summary>
        public bool isDone { get { m_Task.Wait(); return true; } }
        public string error { get { m_Task.Wait(); return m_Error; } }
        public string text { get { return m_Task.Result; } }
        // aborts the request if it is still running
        public void Dispose() { m_Cancel.Cancel(); }
    }
}
