/*
 * Lets the user pick an activity class from an HTML page embedded as an assembly resource and
 * shown in a WebView2 control. On load, the form shows the current Activity title and creates the
 * WebView2 core, retrying once and offering a runtime download if the runtime is missing. It then
 * disables the browser's menus, dev tools and zoom and navigates to the page text. When navigation
 * completes, the page is asked to highlight the current class. The search and clear buttons call
 * page functions through script, and the page posts JSON messages back with a match count or a
 * chosen class; a chosen class sets Activity, returns OK and closes the form.
 */
using Weldavex.Domain;
using Weldavex.Win.App;
using Microsoft.Web.WebView2.Core;
using Serilog;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Weldavex.Win.Forms
{
    public partial class ActivityForm : Form
    {
        #region Fields

        /// <summary>
        /// Shown in ctlOkved when Activity is null at load time.
        /// </summary>
        private const string NoOkved = "Пожалуйста укажите  класс ОКВЭД";

        /// <summary>
        /// Download address for the runtime installer; SaveWebViewAsync writes the response body to
        /// the user's chosen file and runs it.
        /// </summary>
        private const string WebviewUrl = "https://go.microsoft.com/fwlink/p/?LinkId=2124703";

        #endregion

        #region Properties

        /// <summary>
        /// Set by the caller before showing the form to preselect a class; on selection it is
        /// replaced by the matching entry from Constants.ActivityList.
        /// </summary>
        public Activity Activity { get; set; }

        #endregion

        #region Constructors

        public ActivityForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// An async void handler, so every failure is caught here, logged, shown to the user, and
        /// the form is closed.
        /// </summary>
        private async void OnLoad(object sender, EventArgs e)
        {
            try
            {
                Log.Information($"{nameof(ActivityForm)}.{nameof(OnLoad)} start");

                ctlOkved.Text = Activity?.Title ?? NoOkved;

                await InitializeCoreWebView2Async();

                // InitializeCoreWebView2Async only logs its failures, so CoreWebView2 can still be
                // null here; this check turns that into a visible error.
                if (ctlWeb == null || ctlWeb?.CoreWebView2 == null || ctlWeb?.CoreWebView2?.Settings == null)
                    throw new Exception("Сбой элемента управления Webview2. Попробуйте открыть форму ОКВЭД повторно.");

                ctlWeb.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
                ctlWeb.CoreWebView2.Settings.AreDevToolsEnabled = false;
                ctlWeb.CoreWebView2.Settings.IsZoomControlEnabled = false;

                // FindResource returns the first resource whose name contains "okved.html" in any
                // loaded assembly; if none matches it returns null, the StreamReader constructor
                // throws, and the catch below closes the form.
                using (var reader = new StreamReader(FindResource((names) =>
                    names?.FirstOrDefault(rn => rn.Contains("okved.html")))))
                {
                    var content = reader.ReadToEnd();
                    // Loading the string raises NavigationCompleted, which highlights the
                    // preselected class.
                    ctlWeb.CoreWebView2.NavigateToString(content);
                    Log.Information($"{nameof(ActivityForm)}.{nameof(OnLoad)} end");
                }
            }
            catch (Exception err)
            {
                Log.Error(err, "error");
                App.Helper.ShowErrorMessageBox(err);
                Close();
            }
        }

        public async Task InitializeCoreWebView2Async()
        {
            Log.Information($"{nameof(InitializeCoreWebView2Async)}");

            // Gives two tries: a failure with attempts at 2 decrements to 1 and loops, a second
            // failure decrements to 0 and leaves without throwing, so the caller must check
            // CoreWebView2 itself.
            var attempts = 2;

            do
            {
                try
                {
                    // The user data folder sits under the common application data folder, shared
                    // by every user of the machine.
                    string environmentFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Weldavex");
                    // A missing runtime surfaces here as WebView2RuntimeNotFoundException, caught
                    // below.
                    var environment = await CoreWebView2Environment.CreateAsync(null, environmentFolder, null);
                    await ctlWeb.EnsureCoreWebView2Async(environment);

                    break;
                }
                catch (WebView2RuntimeNotFoundException err)
                {
                    Log.Error(err, $"error {attempts}");
                    // The install offer is made only on the first attempt; the second attempt then
                    // uses the runtime if it was just installed.
                    if (attempts == 2)
                        await SaveWebViewAsync();
                }
                catch (Exception err)
                {
                    Log.Error(err, $"error {attempts}");
                }
            }
            while (--attempts > 0);
        }

        /// <summary>
        /// Asks the user, then asks for a save path, downloads the installer there, runs it and
        /// waits for it to finish; a refusal or a cancelled dialog returns without doing anything.
        /// </summary>
        private async Task SaveWebViewAsync()
        {
            Log.Information($"{nameof(SaveWebViewAsync)}");

            var result = MessageBox.Show("Для формы выбора ОКВЭД необходимо установить Microsoft Edge Webview2 Runtime.\n\nВы можете выполнить это самостоятельно по ссылке https://developer.microsoft.com/ru-ru/microsoft-edge/webview2 или автоматически через программу АСОД.\n\nУстановить автоматически?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result != DialogResult.Yes) return;

            try
            {
                using (var client = new HttpClient())
                {
                    using SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Title = "Сохранить Microsoft Edge Webview2 Runtime";
                    dialog.Filter = "Все файлы (*.*)|*.*";
                    dialog.FileName = "MicrosoftEdgeWebview2Setup.exe";
                    dialog.FilterIndex = 1;
                    dialog.RestoreDirectory = true;
                    dialog.OverwritePrompt = true;

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        using var response = await client.GetAsync(WebviewUrl);
                        response.EnsureSuccessStatusCode();

                        var filename = dialog.FileName;
                        // FileMode.CreateNew throws if the file exists, so the old file is removed
                        // first; the dialog's OverwritePrompt has already asked the user to
                        // confirm replacing it.
                        if (File.Exists(filename))
                            File.Delete(filename);

                        using (var fs = new FileStream(filename, FileMode.CreateNew))
                            await response.Content.CopyToAsync(fs);

                        // UseShellExecute false starts the executable directly; waiting for exit
                        // keeps the next attempt from starting before the installer ends.
                        using (System.Diagnostics.Process process = new System.Diagnostics.Process())
                        {
                            process.StartInfo.UseShellExecute = false;
                            process.StartInfo.FileName = filename;
                            process.StartInfo.CreateNoWindow = true;
                            process.Start();
                            await process.WaitForExitAsync();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Log.Error(err, "error");
                App.Helper.ShowErrorMessageBox(err);
                Close();
            }
        }

        private static System.Reflection.Assembly[] AllAssembliesOfCurrentAppDomain => AppDomain.CurrentDomain.GetAssemblies();

        /// <summary>
        /// Scans the loaded assemblies in order and returns the resource stream for the first
        /// non-null name the finder picks, or null when no assembly matches.
        /// </summary>
        private static Stream FindResource(Func<string[], string> finder)
        {
            Log.Information($"{nameof(FindResource)}");

            foreach (var assembly in AllAssembliesOfCurrentAppDomain)
            {
                var resourceNames = assembly.GetManifestResourceNames();
                var resourceName = finder(resourceNames);
                if (resourceName != null)
                {
                    Console.WriteLine("Resource " + resourceName + " found in " + assembly.FullName);
                    return assembly.GetManifestResourceStream(resourceName);
                }
            }

            return null;
        }

        /// <summary>
        /// Reading through the StreamReader also disposes the given stream.
        /// </summary>
        private static void DisplayResource(string resourceName, Stream resourceStream)
        {
            Log.Information($"{nameof(DisplayResource)}");

            using (var reader = new StreamReader(resourceStream))
            {
                string content = reader.ReadToEnd();
                Console.WriteLine("Resource " + resourceName + " content:");
                Console.WriteLine(content);
            }
        }

        /// <summary>
        /// Shape of the JSON the page posts, for example {"name":"found","result":"12"}.
        /// </summary>
        private class WebViewResult
        {
            [JsonPropertyName("name")]
            public string Name { get; set; }

            [JsonPropertyName("result")]
            public string Result { get; set; }
        }

        private void ctlWeb_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            try
            {
                Log.Information($"{nameof(ctlWeb_WebMessageReceived)} start");

                // The page must post a string message; a message with any other name falls through
                // the switch and is ignored.
                var res = JsonSerializer.Deserialize<WebViewResult>(e.TryGetWebMessageAsString());
                switch (res.Name)
                {
                    case "found":
                        ctlFoundCount.Text = $"Найдено: {res.Result}";
                        break;

                    case "select":
                        ctlOkved.Text = res.Result;
                        // The first two characters of the chosen text are the code looked up in
                        // the list, so "62.01 ..." gives "62"; First throws when no entry matches,
                        // the error is shown below and the form stays open.
                        var okvedCode = res.Result.Substring(0, 2);
                        Activity = Constants.ActivityList.First(i => i.Okved == okvedCode);
                        // Setting DialogResult tells a caller using ShowDialog that a class was
                        // chosen.
                        DialogResult = DialogResult.OK;
                        Close();
                        break;
                }

                Log.Information($"{nameof(ctlWeb_WebMessageReceived)} end");
            }
            catch (Exception err)
            {
                Log.Error(err, "error");
                App.Helper.ShowErrorMessageBox(err);
            }
        }

        private async void ctlSearch_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Information($"{nameof(ctlSearch_Click)} start");

                await Search(ctlSearchText.Text);

                Log.Information($"{nameof(ctlSearch_Click)} end");
            }
            catch (Exception err)
            {
                Log.Error(err, "error");
                App.Helper.ShowErrorMessageBox(err);
            }
        }

        /// <summary>
        /// Blank or whitespace-only text is ignored; JsonSerializer.Serialize turns the text into
        /// an escaped, quoted script string, so quotes in the input cannot break the script.
        /// </summary>
        private async Task Search(string search)
        {
            Log.Information($"{nameof(Search)}");

            if (!string.IsNullOrWhiteSpace(search))
                await ctlWeb.CoreWebView2.ExecuteScriptAsync($"search({JsonSerializer.Serialize(search)});");
        }

        /// <summary>
        /// Resets the search box and the count label, then asks the page to remove its filter.
        /// </summary>
        private async void ctlClearFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Information($"{nameof(ctlClearFilter_Click)} start");

                ctlSearchText.Clear();
                ctlFoundCount.Text = "";
                await ctlWeb.CoreWebView2.ExecuteScriptAsync("clear();");

                Log.Information($"{nameof(ctlClearFilter_Click)} end");
            }
            catch (Exception err)
            {
                Log.Error(err, "error");
                App.Helper.ShowErrorMessageBox(err);
            }
        }

        /// <summary>
        /// Runs after NavigateToString finishes, when the page's showClass function exists; with no
        /// Activity the page is left as loaded.
        /// </summary>
        private async void ctlWeb_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            try
            {
                Log.Information($"{nameof(ctlWeb_NavigationCompleted)} start");

                if (Activity != null)
                    await ctlWeb.CoreWebView2.ExecuteScriptAsync($"showClass({JsonSerializer.Serialize(Activity.Okved)});");

                Log.Information($"{nameof(ctlWeb_NavigationCompleted)} end");
            }
            catch (Exception err)
            {
                Log.Error(err, "error");
                App.Helper.ShowErrorMessageBox(err);
            }
        }

        /// <summary>
        /// Enter arrives as '\r' and runs the same search as the button.
        /// </summary>
        private async void ctlSearchText_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                    await Search(ctlSearchText.Text);
            }
            catch (Exception err)
            {
                App.Helper.ShowErrorMessageBox(err);
            }
        }

        #endregion
    }
}
