// Stand-in for the NScrape library, which no registry here serves: only the members that Program.cs calls.
using System;
using System.Net.Http;

namespace NScrape
{
	public enum WebResponseType
	{
		Html,
		Other
	}

	public class WebResponse
	{
		public WebResponseType ResponseType = WebResponseType.Other;
	}

	public class HtmlWebResponse : WebResponse
	{
		public string Html;
	}

	public class WebClient
	{
		static readonly HttpClient http = new HttpClient();

		public WebResponse SendRequest(Uri uri)
		{
			var answer = http.GetAsync(uri).Result;
			if (!answer.IsSuccessStatusCode || answer.Content.Headers.ContentType?.MediaType != "text/html")
			{
				return new WebResponse();
			}
			return new HtmlWebResponse { ResponseType = WebResponseType.Html, Html = answer.Content.ReadAsStringAsync().Result };
		}
	}

	public abstract class Scraper
	{
		protected HtmlAgilityPack.HtmlDocument HtmlDocument = new HtmlAgilityPack.HtmlDocument();

		protected Scraper(string html)
		{
			HtmlDocument.LoadHtml(html);
		}
	}
}
