// A stand-in for the Bing XML service, which is gone. It answers only the two sources that the
// library's API calls, Spell and Translation, computing each answer with Debian's hunspell and
// apertium, and shapes its replies with the library's own XML namespaces (ApiHelper).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Web;
using System.Xml.Linq;
using Bing;

namespace BingService
{
	/// <summary>
	/// Serves GET /xml.aspx on http://127.0.0.1:PORT/ (PORT: the first argument, default 5005).
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Apertium's three-letter codes for the translate window's language codes.
		/// </summary>
		private static readonly Dictionary<string, string> apertiumCodes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Ar", "ara" }, { "zh-CHS", "zho" }, { "zh-CHT", "zho" }, { "Nl", "nld" }, { "En", "eng" }, { "Fr", "fra" }, { "De", "deu" },
			{ "It", "ita" }, { "Ja", "jpn" }, { "Ko", "kor" }, { "Pl", "pol" }, { "Pt", "por" }, { "Ru", "rus" }, { "Es", "spa" },
		};

		private static XName bing(string name)
		{
			return XName.Get(name, ApiHelper.BingNs);
		}

		public static void Main(string[] args)
		{
			string port = args.Length > 0 ? args[0] : "5005";
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("Bing XML service stand-in listening on http://127.0.0.1:{0}/xml.aspx", port);

			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					if (context.Request.Url.AbsolutePath != "/xml.aspx")
					{
						context.Response.StatusCode = 404;
					}
					else
					{
						byte[] body = Encoding.UTF8.GetBytes(answer(HttpUtility.ParseQueryString(context.Request.Url.Query)).ToString());
						context.Response.ContentType = "text/xml; charset=utf-8";
						context.Response.OutputStream.Write(body, 0, body.Length);
					}
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine(ex);
					context.Response.StatusCode = 500;
				}
				context.Response.Close();
			}
		}

		/// <summary>
		/// Builds the SearchResponse for one request.
		/// </summary>
		private static XElement answer(NameValueCollection query)
		{
			string appId = query["AppId"];
			string text = query["Query"];
			string sources = query["Sources"] ?? "";
			XElement response = new XElement(bing("SearchResponse"),
				new XElement(bing("Query"), new XElement(bing("SearchTerms"), text)));

			if (string.IsNullOrWhiteSpace(appId))
				return withError(response, "SearchRequest.AppId", appId, "Parameter has invalid value.");
			if (string.IsNullOrWhiteSpace(text))
				return withError(response, "SearchRequest.Query", text, "Parameter has invalid value.");

			foreach (string source in sources.Split(' '))
			{
				if (source.Equals("Spell", StringComparison.OrdinalIgnoreCase))
					spell(response, text, query["Market"] ?? "en-US");
				else if (source.Equals("Translation", StringComparison.OrdinalIgnoreCase))
					translate(response, text, query["Translation.SourceLanguage"], query["Translation.TargetLanguage"]);
			}

			return response;
		}

		/// <summary>
		/// Replaces each word that hunspell finds misspelt by its first suggestion, and offers the
		/// result when that changed the text.
		/// </summary>
		private static void spell(XElement response, string text, string market)
		{
			string output;
			string error;
			// The leading "^" makes hunspell take the line as text, whatever its first character.
			if (run("hunspell", new[] { "-a", "-d", market.Replace('-', '_') }, "^" + text.Replace('\n', ' ') + "\n", out output, out error) != 0)
			{
				withError(response, "SearchRequest.Market", market, error.Trim());
				return;
			}

			StringBuilder corrected = new StringBuilder();
			int done = 0;
			foreach (string line in output.Split('\n'))
			{
				// "& word count offset: first, second, ..." is a misspelt word with suggestions.
				if (!line.StartsWith("& "))
					continue;

				string[] parts = line.Split(' ');
				string word = parts[1];
				string suggestion = line.Substring(line.IndexOf(": ") + 2).Split(',')[0].Trim();
				int at = text.IndexOf(word, done, StringComparison.Ordinal);
				corrected.Append(text, done, at - done).Append(suggestion);
				done = at + word.Length;
			}
			corrected.Append(text, done, text.Length - done);

			XNamespace ns = ApiHelper.SpellNs;
			if (corrected.ToString() == text)
				response.Add(new XElement(ns + "Spell", new XElement(ns + "Total", 0)));
			else
				response.Add(new XElement(ns + "Spell", new XElement(ns + "Total", 1), new XElement(ns + "Results",
					new XElement(ns + "SpellResult", new XElement(ns + "Value", corrected.ToString())))));
		}

		/// <summary>
		/// Translates the text with apertium's mode for the language pair.
		/// </summary>
		private static void translate(XElement response, string text, string from, string to)
		{
			string source;
			string target;
			string pair = (apertiumCodes.TryGetValue(from ?? "", out source) ? source : from)
				+ "-" + (apertiumCodes.TryGetValue(to ?? "", out target) ? target : to);
			string output;
			string error;
			if (run("apertium", new[] { "-u", pair }, text, out output, out error) != 0)
			{
				withError(response, "Translation.SourceLanguage", from, "No translation is installed for the pair " + pair + ".");
				return;
			}

			XNamespace ns = ApiHelper.TranslationNs;
			response.Add(new XElement(ns + "Translation", new XElement(ns + "Results",
				new XElement(ns + "TranslationResult", new XElement(ns + "TranslatedTerm", output.Trim())))));
		}

		/// <summary>
		/// Adds an Errors element with one Error, in the shape SearchResponseBase reads.
		/// </summary>
		private static XElement withError(XElement response, string parameter, string value, string message)
		{
			response.Add(new XElement(bing("Errors"), new XElement(bing("Error"),
				new XElement(bing("Code"), 1002),
				new XElement(bing("Message"), message),
				new XElement(bing("Parameter"), parameter),
				new XElement(bing("Value"), value ?? ""))));
			return response;
		}

		/// <summary>
		/// Runs a program with the given standard input and returns its exit code.
		/// </summary>
		private static int run(string program, string[] arguments, string input, out string output, out string error)
		{
			ProcessStartInfo start = new ProcessStartInfo(program, arguments)
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				StandardInputEncoding = new UTF8Encoding(false),
				StandardOutputEncoding = Encoding.UTF8,
				StandardErrorEncoding = Encoding.UTF8,
			};
			using (Process process = Process.Start(start))
			{
				process.StandardInput.Write(input);
				process.StandardInput.Close();
				var errorTask = process.StandardError.ReadToEndAsync();
				output = process.StandardOutput.ReadToEnd();
				error = errorTask.Result;
				process.WaitForExit();
				return process.ExitCode;
			}
		}
	}
}
