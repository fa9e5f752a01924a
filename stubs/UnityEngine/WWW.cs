// Stand-in for the Unity engine (not the engine): an HTTP GET in the background, through the
// proxy that the WWW_PROXY setting names, if any.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static HttpClient client = new HttpClient(new HttpClientHandler { Proxy = new WebProxy(Environment.GetEnvironmentVariable("WWW_PROXY")) });

		byte[] bytes;
		volatile bool done;

		public string error { get; private set; }

		public WWW(string url)
		{
			Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage response = await client.GetAsync(url);
					response.EnsureSuccessStatusCode();
					bytes = await response.Content.ReadAsByteArrayAsync();
				}
				catch(Exception e)
				{
					error = e.Message;
				}
				done = true;
			});
		}

		public bool isDone
		{
			get { return done; }
		}

		/// <summary>
		/// Empty when the request failed.
		/// </summary>
		public string text
		{
			get { return bytes == null ? string.Empty : System.Text.Encoding.UTF8.GetString(bytes); }
		}

		public Texture texture
		{
			get { return bytes == null ? null : new Texture(bytes); }
		}

		public void Dispose()
		{
		}
	}
}
