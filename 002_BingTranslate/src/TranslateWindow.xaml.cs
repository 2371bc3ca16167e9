/*
 * Runs a translator window whose two combo boxes list the same language table, keyed by code and
 * showing the language name, with English and Spanish preselected. On the translate click it reads
 * the app ID and text, builds a search request and a translation request from the two selections,
 * and passes both to API.Translation. It then either lists every returned error in a message box
 * or shows the first translated term in an expander.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Bing.Translate
{
    /// <summary>
    /// Interaction logic for TranslateWindow.xaml
    /// </summary>
    public partial class TranslateWindow : Window
    {
        public TranslateWindow()
        {
            InitializeComponent();
      
            // Dictionary items bind as key/value pairs, so each box shows the language name while
            // SelectedValue yields the code, such as "En".
            cboFrom.DisplayMemberPath = cboTo.DisplayMemberPath = "Value";
            cboFrom.SelectedValuePath = cboTo.SelectedValuePath = "Key";

            // Each box gets its own dictionary from a separate call.
            cboFrom.ItemsSource = GetLanguages();
            cboTo.ItemsSource = GetLanguages();

            // These defaults must match keys in GetLanguages exactly, or no language is selected.
            cboFrom.SelectedValue = "En";
            cboTo.SelectedValue = "Es";
        }

        private void btnTranslate_Click(object sender, RoutedEventArgs e)
        {
            string appId = txtAppId.Text.Trim();
            string text = txtToTranslate.Text.Trim();
            // Clearing first means empty input, an error or no results all leave an empty,
            // collapsed panel.
            txtResults.Text = "";
            expander1.IsExpanded = false;

            // Text that is only whitespace trims to empty and skips the call; the app ID is not
            // checked.
            if (string.IsNullOrEmpty(text))
                return;

            SearchRequest serviceArgs = new SearchRequest
            {
                AppId = appId,
                Query = text,
                Market = "en-US",
            };

            // Both boxes need a selection, since ToString is called on SelectedValue.
            TranslationRequest request = new TranslationRequest
            {
                SourceLanguage = cboFrom.SelectedValue.ToString(),
                TargetLanguage = cboTo.SelectedValue.ToString(),
            };

            var response = API.Translation(serviceArgs, request);

            // Errors are checked before results, so any error hides returned translations.
            if (response.Errors.Count > 0)
            {
                MessageBox.Show(bingErrorMessage(response.Errors),"Bing.API Error",MessageBoxButton.OK,MessageBoxImage.Hand);
                return;
            }

            if (response.TranslationResults.Count > 0)
            {
                txtResults.Text = response.TranslationResults[0].TranslatedTerm;
                expander1.IsExpanded = true;
            }
        }

        /// <summary>
        /// Two errors yield "Error #1." and "Error #2." blocks, each with five tab-indented fields
        /// and CRLF line ends; no errors yields "".
        /// </summary>
        private static string bingErrorMessage(IEnumerable<Error> errors)
        {
            StringBuilder sb = new StringBuilder();

            int i = 1;
            foreach (var err in errors) {
                sb.AppendFormat("Error #{0}.\r\n", i);
                sb.AppendFormat("\tMessage: {0}\r\n", err.Message);
                sb.AppendFormat("\tCode: {0}\r\n", err.Code);
                sb.AppendFormat("\tHelpUrl: {0}\r\n", err.HelpUrl);
                sb.AppendFormat("\tParameter: {0}\r\n", err.Parameter);
                sb.AppendFormat("\tValue: {0}\r\n", err.Value);
                i++;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Add throws on a duplicate key, so codes must stay unique.
        /// </summary>
        public static Dictionary<string,string> GetLanguages() {
            Dictionary<string, string> ret = new Dictionary<string, string>();

            ret.Add("Ar", "Arabic");
            ret.Add("zh-CHS", "Simplified Chinese");
            ret.Add("zh-CHT", "Traditional Chinese");
            ret.Add("Nl", "Dutch");
            ret.Add("En", "English");
            ret.Add("Fr", "French");
            ret.Add("De", "German");
            ret.Add("It", "Italian");
            ret.Add("Ja", "Japanese");
            ret.Add("Ko", "Korean");
            ret.Add("Pl", "Polish");
            ret.Add("Pt", "Portuguese");
            ret.Add("Ru", "Russian");
            ret.Add("Es", "Spanish");

            return ret;
        }
    }
}
