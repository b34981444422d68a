// Stand-in for Unity's WWW: an HTTP GET started at construction; a coroutine that yields it waits until it is done.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> task;
        string failure;

        public WWW(string url)
        {
            task = Get(url);
        }

        async Task<string> Get(string u)
        {
            try
            {
                using (HttpResponseMessage r = await client.GetAsync(u))
                {
                    if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
                    return await r.Content.ReadAsStringAsync();
                }
            }
            catch (System.Exception e)
            {
                failure = e.Message;
                return "";
            }
        }

        public bool isDone { get { return task.IsCompleted; } }
        public string text { get { return task.IsCompleted ? task.Result : ""; } }
        public string error { get { return task.IsCompleted ? failure : null; } }
    }
}
