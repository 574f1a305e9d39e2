// Stand-in for UnityEngine's WWW, WWWForm and UnityEngine.Networking.UnityWebRequest (Unity engine, not rebuilt): no network; each request is answered by StandIn.Servers and is done on the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public void AddField(string fieldName, string value) => fields[fieldName] = value;
    }

    public class WWW : CustomYieldInstruction
    {
        readonly int sentFrame = Time.frameCount;
        readonly string response, failure;

        public WWW(string url, WWWForm form)
        {
            response = StandIn.Servers.Request(url, form.fields, out failure);
        }

        public bool isDone => Time.frameCount > sentFrame;
        public string error => isDone ? failure : null;
        public string text => isDone && failure == null ? response ?? "" : "";
        public override bool keepWaiting => !isDone;
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        string url;
        WWWForm form;

        UnityWebRequest() { }

        public string error { get; private set; }
        // the stand-in server fails with an HTTP status ("404"); without the network the error is words
        public bool isNetworkError => error != null && !isHttpError;
        public bool isHttpError => error != null && char.IsDigit(error[0]);
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public static UnityWebRequest Post(string uri, WWWForm postData) => new UnityWebRequest { url = uri, form = postData };

        // the answer is taken now and shown on the next frame
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            string answer = StandIn.Servers.Request(url, form.fields, out string failure);
            StandIn.Device.Post(() =>
            {
                error = failure;
                if (failure == null) downloadHandler.text = answer ?? "";
                op.Complete();
            });
            return op;
        }

        public void Dispose() { }
    }
}
