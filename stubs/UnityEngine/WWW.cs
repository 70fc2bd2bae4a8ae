// Stands in for the game engine's API: an HTTP POST of a form, sent in the background.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        private StringBuilder mData = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (mData.Length > 0)
            {
                mData.Append('&');
            }
            mData.Append(Uri.EscapeDataString(fieldName ?? string.Empty));
            mData.Append('=');
            mData.Append(Uri.EscapeDataString(value ?? string.Empty));
        }

        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(mData.ToString()); }
        }
    }

    public class WWW
    {
        private static HttpClient mClient = new HttpClient();

        private volatile bool mIsDone;
        private string mError;

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            Task.Run(() => Send(url, postData, headers));
        }

        public bool isDone
        {
            get { return mIsDone; }
        }

        public string error
        {
            get { return mError; }
        }

        private async Task Send(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
                ByteArrayContent content = new ByteArrayContent(postData ?? new byte[0]);
                content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                        {
                            content.Headers.Remove("Content-Type");
                            content.Headers.TryAddWithoutValidation("Content-Type", header.Value);
                        }
                        else
                        {
                            request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        }
                    }
                }
                request.Content = content;
                // The response body is never read, so this stub, unlike Unity's WWW, exposes no
                // text or bytes; it keeps only completion and an error line.
                HttpResponseMessage response = await mClient.SendAsync(request);
                if (!response.IsSuccessStatusCode)
                {
                    mError = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                mError = e.Message;
            }
            mIsDone = true;
        }
    }
}
