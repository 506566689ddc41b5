/*
 * Drives WinForms dialogs without a user. It covers the import preview, which sorts, excludes and
 * returns listeners, and the activity picker, which exchanges scripts and messages with its
 * WebView2 page. Controls are found by type plus name or text. Events are raised by invoking the
 * controls' protected On* methods through reflection. For the activity picker, the test reads the
 * page and scripts recorded on CoreWebView2 and posts messages as the page would.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Weldavex.Domain;
using Weldavex.Win.Forms;
using Xunit;

// WinForms under Mono: one form at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Weldavex.Win.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Single throws when no control or more than one matches, so a renamed or duplicated
        /// control fails the test.
        /// </summary>
        private static T Find<T>(Control form, Func<T, bool> match) where T : Control =>
            form.Controls.OfType<T>().Single(match);

        // Clicks a control as the user would: its protected On* handler raises the event
        private static void Raise(object control, string method, EventArgs args) =>
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)!
                .Invoke(control, new object[] { args });

        // The grid is in virtual mode: a cell shows what CellValueNeeded gives (Mono's grid would show the value
        // the cell was first filled with instead)
        private static object Cell(DataGridView grid, int column, int row)
        {
            var e = new DataGridViewCellValueEventArgs(column, row);
            // The grid's handler fills e.Value; the row index is the display row, after sorting.
            Raise(grid, "OnCellValueNeeded", e);
            return e.Value;
        }

        private static string[] Rows(DataGridView grid) =>
            Enumerable.Range(0, grid.RowCount).Select(r => $"{Cell(grid, 1, r)} {Cell(grid, 2, r)}").ToArray();

        /// <summary>
        /// The listeners differ only in their names, so the preview's sort order depends on names
        /// alone.
        /// </summary>
        private static Listener NewListener(string lastname, string firstname) => new Listener
        {
            Id = Guid.NewGuid(),
            Lastname = lastname,
            Firstname = firstname,
            Middlename = "Иванович",
            Snils = "112-233-445 95",
            Category = Constants.CategoryList[1].Id,
            Employer = new Employer { Name = "ООО Ромашка", Inn = "7707083893", Location = Constants.LocationList[1].Id },
            Education = new Education
            {
                AttestationDate = new DateTime(2024, 3, 15),
                Completed = true,
                ProtocolNumber = "П-1",
                Programs = new[] { new ListenerProgram { Code = 1, EducationForm = Constants.EducationFormList[0].Id } }
            }
        };

        private static ImportPreviewForm ShowPreview()
        {
            var form = new ImportPreviewForm(null!)
            {
                Listeners = new[] { NewListener("Сидоров", "Пётр"), NewListener("Алексеев", "Олег"), NewListener("Алексеев", "Иван") }
            };
            // Show creates the handles so the controls and their event handlers are live.
            form.Show();
            return form;
        }

        [Fact]
        public void ImportPreview_ShowsListenersSortedByName_AndExcludesTickedOnes()
        {
            using var form = ShowPreview();
            var grid = Find<DataGridView>(form, _ => true);
            var count = Find<Label>(form, l => l.Name == "ctlCount");
            var exclude = Find<Button>(form, b => b.Text == "Исключить");
            var import = Find<Button>(form, b => b.Text == "Импорт");

            // Rows are sorted by last name and then first name.
            Assert.Equal(new[] { "Алексеев Иван", "Алексеев Олег", "Сидоров Пётр" }, Rows(grid));
            Assert.Equal("Всего: 3", count.Text);
            // For the first sorted row, column 5 shows the category name, column 11 the date as
            // dd.MM.yyyy, and column 17 the SNILS.
            Assert.Equal("Специалисты", Cell(grid, 5, 0));
            Assert.Equal("15.03.2024", Cell(grid, 11, 0));
            Assert.Equal("112-233-445 95", Cell(grid, 17, 0));

            // Clicking column 0 of row 1 ticks that row. Exclude removes it and updates the count.
            Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(0, 1));
            exclude.PerformClick();
            Assert.Equal(new[] { "Алексеев Иван", "Сидоров Пётр" }, Rows(grid));
            Assert.Equal("Всего: 2", count.Text);

            // Select-all ticks every remaining row, so Exclude empties the grid and Import is
            // disabled with nothing left.
            Raise(Find<CheckBox>(form, c => c.Name == "cbSelectAll"), "OnClick", EventArgs.Empty);
            exclude.PerformClick();
            Assert.Empty(Rows(grid));
            Assert.Equal("Всего: 0", count.Text);
            Assert.False(import.Enabled);

            Find<Button>(form, b => b.Text == "Отмена").PerformClick();
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }

        [Fact]
        public void ImportPreview_Import_ReturnsListenersLeft()
        {
            var form = ShowPreview();
            // After sorting, row 2 is the last row. Once it is excluded, Import returns OK and
            // leaves the other two listeners in sorted order.
            Raise(Find<DataGridView>(form, _ => true), "OnCellClick", new DataGridViewCellEventArgs(0, 2));
            Find<Button>(form, b => b.Text == "Исключить").PerformClick();
            Find<Button>(form, b => b.Text == "Импорт").PerformClick();

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(new[] { "Алексеев Иван Иванович", "Алексеев Олег Иванович" }, form.Listeners.Select(i => i.ListenerFullName()));
        }

        [Fact]
        public void ActivityForm_ShowsThePage_SearchesAndChoosesAClass()
        {
            // The preset activity makes the form run showClass for code 01 once the page loads.
            // The label must show ActivityList[0], so that entry has OKVED 01.
            var form = new ActivityForm { Activity = Constants.ActivityList.First(i => i.Okved == "01") };
            form.Show();
            var core = Find<WebView2>(form, _ => true).CoreWebView2!;
            Assert.Contains("<li data-code=\"41\">", core.Page);
            Assert.Equal(new[] { "showClass(\"01\");" }, core.Scripts);
            Assert.Equal("01 " + Constants.ActivityList[0].Name, Find<Label>(form, l => l.Name == "ctlOkved").Text);

            var search = Find<Button>(form, b => b.Text == "Найти");
            search.PerformClick();
            // Searching with an empty text box sends no script.
            Assert.Single(core.Scripts);
            var text = Find<TextBox>(form, _ => true);
            text.Text = "строит";
            search.PerformClick();
            // The search text is JSON-encoded, so quotes inside it cannot break the script.
            Assert.Equal($"search({JsonSerializer.Serialize("строит")});", core.Scripts.Last());
            text.Text = "добыча";
            // Pressing Enter in the text box runs the same search as the button.
            Raise(text, "OnKeyPress", new KeyPressEventArgs('\r'));
            Assert.Equal($"search({JsonSerializer.Serialize("добыча")});", core.Scripts.Last());

            var found = Find<Label>(form, l => l.Name == "ctlFoundCount");
            // A "found" message sets the count label. Clear sends clear() and empties both the
            // text box and the label.
            core.PostMessageFromPage("{\"name\":\"found\",\"result\":\"4\"}");
            Assert.Equal("Найдено: 4", found.Text);
            Find<Button>(form, b => b.Text == "Очистить").PerformClick();
            Assert.Equal(("clear();", "", ""), (core.Scripts.Last(), text.Text, found.Text));

            // A "select" message takes the leading code as the chosen activity, sets OK and closes
            // the form, and closing disposes it because it was shown non-modally.
            core.PostMessageFromPage("{\"name\":\"select\",\"result\":\"41 Строительство зданий\"}");
            Assert.Equal("41", form.Activity.Okved);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.True(form.IsDisposed);
        }
    }
}
