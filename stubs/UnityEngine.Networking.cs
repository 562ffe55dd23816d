// Stand-in for UnityEngine.Networking: a real HTTP GET through System.Net.Http, finished when SendWebRequest returns.
using System;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        private readonly string uri;

        private UnityWebRequest(string uri) => this.uri = uri;

        /// <summary>True when no answer came: refused, unknown host or time-out. Any HTTP status is an answer.</summary>
        public bool isNetworkError { get; private set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        /// <summary>The answer is let go of as soon as it comes, so there is nothing left to free.</summary>
        public void Dispose() { }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try { client.Send(new HttpRequestMessage(HttpMethod.Get, uri)).Dispose(); }
            catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException || e is InvalidOperationException || e is UriFormatException)
            {
                isNetworkError = true;
            }
            return new UnityWebRequestAsyncOperation();
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation() => isDone = true;
    }
}
