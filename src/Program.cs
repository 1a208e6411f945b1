/*
 * Builds a JSON list of icon tags by walking every file under the parent directory, fetching the
 * matching HTML page from a base URL (taken from ICONS_BASE_URL when set) and reading tag links
 * from each page. Each HTML response adds one Icon record, and the finished list goes to the path
 * given as the first argument.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using HtmlAgilityPack;
using NScrape;

namespace IconUtils
{
	class Program
	{
		static void Main(string[] args)
		{
			var srcDirectory = "../.";
			var allFiles = System.IO.Directory.GetFiles(srcDirectory, "*.*", System.IO.SearchOption.AllDirectories)
				.Select(x => x.Replace(srcDirectory, ""))
				.ToArray();

			var baseUrl = Environment.GetEnvironmentVariable("ICONS_BASE_URL") ?? "http://game-icons.net/";

			List<Icon> icons = new List<Icon>();

			foreach (var file in allFiles)
			{
				// Maps a local file path to its page on the site by dropping the "svg" folder
				// segment and swapping the extension to ".html".
				string localPath = file.Replace(System.IO.Path.DirectorySeparatorChar + "svg", "").Replace(".svg", ".html");
				// For example, a relative path of /svg/a/b.svg becomes /a/b.html, which is
				// appended to baseUrl.
				var iconUrl = baseUrl + localPath;

				var client = new WebClient();
				var response = client.SendRequest(new Uri(iconUrl));
				
				// Responses of any other type are skipped, so those files get no entry in the
				// output.
				if (response.ResponseType == WebResponseType.Html)
				{
					var scraper = new TestScraper(((HtmlWebResponse)response).Html);
					var tags = scraper.GetTags();

					icons.Add(new Icon() { FileName = file, Tags = tags.ToList() });
				}
			}

			// The one command-line argument is the output JSON path.
			System.IO.File.WriteAllText(args[0], Newtonsoft.Json.JsonConvert.SerializeObject(icons));
		}

		class Icon
		{
			public string FileName;
			public List<string> Tags = new List<string>();
		}

		class TestScraper : Scraper
		{
			public TestScraper(string html) : base(html)
			{
			}

			public string[] GetTags()
			{
				// Only elements whose rel value equals exactly "tag" match, so a value such as
				// "tag nofollow" is not picked up.
				return HtmlDocument.DocumentNode.Descendants()
					.Where(n => n.Attributes.Contains("rel") && n.Attributes["rel"].Value == "tag")
					.Select(x => x.InnerText)
					.ToArray();
			}
		}
	}
}
