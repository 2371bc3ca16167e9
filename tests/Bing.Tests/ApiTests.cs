/*
 * Checks API end to end against an HttpListener that answers one request with canned XML,
 * asserting the exact path and query that arrived and the fields parsed from the reply. Serve
 * points BING_API_URL at the listener, runs the call, clears the variable and then waits for the
 * raw URL of the served request.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Bing.Tests
{
	public class ApiTests
	{
		/// <summary>
		/// Answers the one request that <paramref name="call" /> makes with the given reply, from
		/// an HttpListener on a free loopback port that BING_API_URL points at, and returns the
		/// path and query that arrived.
		/// </summary>
		static string Serve(string reply, Action call)
		{
			// Binding port 0 lets the system pick a free port, which is released again so
			// HttpListener can claim it.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			using (var listener = new HttpListener())
			{
				listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
				listener.Start();
				// API reads this variable on every call, so setting it here redirects the very
				// next request.
				Environment.SetEnvironmentVariable("BING_API_URL", "http://127.0.0.1:" + port + "/xml.aspx");
				// The reply is served on another thread because call blocks until the response
				// arrives.
				var served = Task.Run(async () =>
				{
					var context = await listener.GetContextAsync();
					byte[] body = Encoding.UTF8.GetBytes(reply);
					context.Response.ContentType = "text/xml; charset=utf-8";
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
					return context.Request.RawUrl;
				});
				try
				{
					call();
				}
				finally
				{
					// Cleared even when call throws, so no later request goes to this listener's
					// port after it closes.
					Environment.SetEnvironmentVariable("BING_API_URL", null);
				}
				// Result blocks until the served task finishes and rethrows if it failed.
				return served.Result;
			}
		}

		static readonly SearchRequest Request = new SearchRequest { AppId = "MyAppId", Query = "the hóuse", Market = "en-US" };

		[Fact]
		public void SpellSendsTheQueryAndParsesTheSuggestion()
		{
			SpellResponse response = null;
			string sent = Serve(ResponseTests.Reply("<spl:Spell><spl:Total>1</spl:Total><spl:Results><spl:SpellResult>"
				+ "<spl:Value>the house</spl:Value></spl:SpellResult></spl:Results></spl:Spell>").ToString(),
				() => response = API.Spell(Request, new SpellRequest()));

			// The space is escaped as %20 and ó as its UTF-8 bytes C3 B3, and SpellRequest adds
			// nothing after Sources.
			Assert.Equal("/xml.aspx?AppId=MyAppId&Query=the%20h%C3%B3use&Market=en-US&Sources=Spell", sent);
			Assert.Equal(1u, response.Total);
			Assert.Equal("the house", response.Results[0].Value);
		}

		[Fact]
		public void TranslationSendsBothLanguagesAndParsesTheTranslation()
		{
			TranslationResponse response = null;
			string sent = Serve(ResponseTests.Reply("<tra:Translation><tra:Results><tra:TranslationResult>"
				+ "<tra:TranslatedTerm>la casa</tra:TranslatedTerm></tra:TranslationResult></tra:Results></tra:Translation>").ToString(),
				() => response = API.Translation(Request, new TranslationRequest { SourceLanguage = "En", TargetLanguage = "Es" }));

			Assert.Equal("/xml.aspx?AppId=MyAppId&Query=the%20h%C3%B3use&Market=en-US&Sources=Translation"
				+ "&Translation.SourceLanguage=En&Translation.TargetLanguage=Es", sent);
			Assert.Equal("la casa", response.TranslationResults[0].TranslatedTerm);
		}

		[Fact]
		public void AnErrorReplyComesBackAsErrors()
		{
			SpellResponse response = null;
			// Because Errors is present, ParseElement returns before reading Spell, so Total stays
			// 0 despite the reply's 1.
			Serve(ResponseTests.Reply("<Errors><Error><Code>1002</Code><Message>Parameter has invalid value.</Message></Error></Errors>"
				+ "<spl:Spell><spl:Total>1</spl:Total></spl:Spell>").ToString(),
				() => response = API.Spell(Request, new SpellRequest()));

			var error = Assert.Single(response.Errors);
			Assert.Equal(1002u, error.Code);
			Assert.Equal("Parameter has invalid value.", error.Message);
			Assert.Equal(0u, response.Total);
			Assert.Empty(response.Results);
		}
	}
}
