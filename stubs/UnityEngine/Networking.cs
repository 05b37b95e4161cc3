// Stand-in for the Unity engine, which can't run here: web requests, done for real over HTTP.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>
    /// Not run
    /// </summary>
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// HttpClient gives up after 100 seconds by default, and the catch below then reports that
        /// as a network error. Unity's UnityWebRequest has no timeout unless one is set.
        /// </summary>
        readonly HttpClient client = new HttpClient();
        readonly HttpRequestMessage request;

        UnityWebRequest(HttpMethod method, string uri)
        {
            request = new HttpRequestMessage(method, uri);
        }

        public bool isNetworkError { get; private set; }

        public bool isHttpError { get; private set; }

        public string error { get; private set; }

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(HttpMethod.Get, uri);
        }

        /// <summary>
        /// The form goes as application/x-www-form-urlencoded, in UTF-8.
        /// </summary>
        public static UnityWebRequest Post(string uri, WWWForm form)
        {
            var www = new UnityWebRequest(HttpMethod.Post, uri);
            www.request.Content = new FormUrlEncodedContent(form.fields);
            return www;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            return new UnityWebRequestAsyncOperation { task = Send() };
        }

        async Task Send()
        {
            try
            {
                using (var response = await client.SendAsync(request))
                {
                    downloadHandler.text = await response.Content.ReadAsStringAsync();
                    if ((int)response.StatusCode >= 400)
                    {
                        isHttpError = true;
                        error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                // A connection that fails, or a name that doesn't resolve, is a network error.
                isNetworkError = true;
                error = e.Message;
            }
        }

        public void Dispose()
        {
            request.Dispose();
            client.Dispose();
        }
    }
}
