// Stand-in for Unity's WWW: a real multipart POST through HttpClient; WWW_BASE_URL, where set, replaces the URL's scheme and host.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal MultipartFormDataContent content = new MultipartFormDataContent();

		public void AddField(string fieldName, string value)
		{
			content.Add(new StringContent(value), fieldName);
		}

		public void AddBinaryData(string fieldName, byte[] contents)
		{
			content.Add(new ByteArrayContent(contents), fieldName, fieldName + ".dat");
		}
	}

	public sealed class WWW
	{
		static HttpClient client = new HttpClient();
		Task<string> request;

		public WWW(string url, WWWForm form)
		{
			string baseUrl = Environment.GetEnvironmentVariable("WWW_BASE_URL");
			if (!string.IsNullOrEmpty(baseUrl)) url = baseUrl.TrimEnd('/') + new Uri(url).PathAndQuery;
			request = Send(url, form);
		}

		static async Task<string> Send(string url, WWWForm form)
		{
			HttpResponseMessage response = await client.PostAsync(url, form.content);
			string text = await response.Content.ReadAsStringAsync();
			if (!response.IsSuccessStatusCode) throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
			return text;
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }
		public string error { get { return request.IsFaulted ? request.Exception.InnerException.Message : null; } }
	}
}
