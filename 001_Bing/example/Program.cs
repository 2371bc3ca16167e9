/*
 * Runs a spell check and then a translation of the same text through API, printing for each either
 * every error the service returned or its first result; fewer than four arguments print usage and
 * exit with code 2.
 */
using System;
using System.Collections.Generic;

namespace Bing.Example
{
	/// <summary>
	/// Checks the spelling of a text and translates it, as the two windows do.
	/// Usage: AppId From To text...
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 4)
			{
				Console.Error.WriteLine("usage: <AppId> <From> <To> <text...>   (service at BING_API_URL)");
				return 2;
			}

			// Words from the fourth argument on are joined with single spaces, so "id En Es teh
			// house" queries "teh house"; the market is fixed.
			SearchRequest serviceArgs = new SearchRequest
			{
				AppId = args[0],
				Query = string.Join(" ", args, 3, args.Length - 3),
				Market = "en-US",
			};

			SpellResponse spell = API.Spell(serviceArgs, new SpellRequest());
			// Errors take precedence, and a Total of zero with no errors means there is no
			// suggestion.
			if (spell.Errors.Count > 0)
				printErrors(spell.Errors);
			else if (spell.Total != 0)
				Console.WriteLine("Did you mean: {0}", spell.Results[0].Value);
			else
				Console.WriteLine("Spelled correctly: {0}", serviceArgs.Query);

			TranslationResponse translation = API.Translation(serviceArgs, new TranslationRequest { SourceLanguage = args[1], TargetLanguage = args[2] });
			if (translation.Errors.Count > 0)
				printErrors(translation.Errors);
			else if (translation.TranslationResults.Count > 0)
				Console.WriteLine("Translation: {0}", translation.TranslationResults[0].TranslatedTerm);

			return 0;
		}

		private static void printErrors(IEnumerable<Error> errors)
		{
			foreach (Error error in errors)
				Console.WriteLine("Error {0}: {1} (Parameter: {2}, Value: {3})", error.Code, error.Message, error.Parameter, error.Value);
		}
	}
}
