/*
 * A window that checks one word's spelling: it sends the trimmed word, the trimmed app ID and the
 * en-US market to API.Spell. It then shows either a dialog listing the returned errors, or a
 * status image plus the first suggestion. A response with no results is taken to mean the word is
 * spelled correctly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Bing.Spell
{
    /// <summary>
    /// Interaction logic for SpellWindow.xaml
    /// </summary>
    public partial class SpellWindow : Window
    {
        public SpellWindow()
        {
            InitializeComponent();
        }

        private void btnCheckSpelling_Click(object sender, RoutedEventArgs e)
        {
            string appID = txtAppId.Text.Trim();
            string checkWord = txtCheckWord.Text.Trim();
            // Earlier output is cleared before every check, so a failed call leaves no old
            // suggestion on screen.
            txtResults.Text = "";

            // Blank input skips the service call and just clears the status image.
            if (string.IsNullOrEmpty(checkWord))
            {
                imgWordGood.Source = null;
            }
            else
            {
                SearchRequest serviceArgs = new SearchRequest { AppId = appID, Query = checkWord, Market = "en-US" };
                SpellResponse response = API.Spell(serviceArgs, new SpellRequest());

                // When errors come back, the image keeps its previous state.
                if (response.Errors.Count > 0)
                {
                    MessageBox.Show(
                        bingErrorMessage(response.Errors), "Bing.API Error",
                        MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    // Zero results means no suggestion, so the okay image shows; otherwise the
                    // error image shows with the first suggestion.
                    updateImage(response.Total == 0);
                    if (response.Total != 0)
                        txtResults.Text = response.Results[0].Value;
                }
            }
        }

        /// <summary>
        /// Numbering starts at 1, so two errors give blocks headed "Error #1." and "Error #2.",
        /// each followed by five tab-indented CRLF lines.
        /// </summary>
        static string bingErrorMessage(IEnumerable<Error> errors)
        {
            StringBuilder sb = new StringBuilder();
            int i = 1;

            foreach (var err in errors)
            {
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

        private void updateImage(bool spelledCorrectly)
        {
            imgWordGood.Source = spelledCorrectly ?
                new BitmapImage(new Uri("pack://application:,,,/Images/okay.png")) :
                new BitmapImage(new Uri("pack://application:,,,/Images/error_x.png"));
        }
    }
}
