// Stand-in for the Unity engine (not the engine): an HTTP GET in the background. The standard
// http_proxy setting is honoured.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static HttpClient client = new HttpClient();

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
