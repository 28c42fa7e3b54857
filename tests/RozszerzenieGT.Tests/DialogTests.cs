/*
 * Runs formDefinicjeParametrow against a TdsServer that keeps its data in a new SQLite file for
 * each test, and checks what the dialog lists and what it deletes. The constructor starts the
 * server on a free port, opens a MARS connection, and replaces the rows of vw__Konfiguracja and
 * gr__KonfiguracjaEx with rows for users 7 and 8. Each test body runs inside Show, which starts
 * the modal loop and calls the body from a timer tick. Answer closes the message boxes that the
 * body opens, and reports their texts. Rows and Sections read the list and the tables back, and
 * private members are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using SqlServer;
using Xunit;

namespace RozszerzenieGT.Tests
{
    // Each test opens the dialog as the start does: an open MARS connection to the SQL Server stand-in on
    // a database file of its own, Connection and IdUzytkownik set, ShowDialog. User 7 is the dialog's
    // user, user 8 another one.
    public sealed class DialogTests : IDisposable
    {
        const int User = 7, OtherUser = 8;
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Expected Rows() strings for user 7. Dok#34 appears under its zst__Ewid name and is
        /// marked in both tables. Kontrahenci is in vw__Konfiguracja only, so it has only the
        /// Filter mark. Towary is in gr__KonfiguracjaEx only, so it has only the Grid mark.
        /// </summary>
        const string Dok = "Dok.Magazyn główny|ü|ü", Kontrahenci = "Kontrahenci|ü|", Towary = "Towary||ü";

        /// <summary>
        /// The Guid gives every test instance a database file of its own, so no test sees rows that
        /// another one wrote or deleted.
        /// </summary>
        readonly string _database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        readonly TdsServer _server;
        readonly SqlConnection _connection;
        readonly formDefinicjeParametrow _form = new formDefinicjeParametrow();

        public DialogTests()
        {
            // Port 0 lets the listener take any free port, and Port reports that port for the
            // connection string.
            _server = new TdsServer(_database, 0);
            _server.Start();
            // MultipleActiveResultSets makes the client wrap its packets in SMP, which
            // TdsServer.Serve unwraps. With Pooling=False, Dispose closes the socket instead of
            // keeping it for reuse.
            _connection = new SqlConnection("Data Source=127.0.0.1," + _server.Port +
                ";User ID=test;Password=test;MultipleActiveResultSets=True;Pooling=False");
            _connection.Open();

            // The test's own rows, in place of the stand-in's demo rows.
            Execute("DELETE FROM vw__Konfiguracja");
            Execute("DELETE FROM gr__KonfiguracjaEx");
            // Section Dok#34 ends in 34, and this row gives it the shown name "Dok.Magazyn główny"
            // in Dok. Each INSERT lists the section first and the user second, which is the order
            // Sections reads them in.
            Execute("INSERT INTO zst__Ewid VALUES (@p0, @p1)", 34, "Magazyn główny");
            foreach (object[] row in new[] { new object[] { "Dok#34", User }, new object[] { "Kontrahenci", User }, new object[] { "Kontrahenci", OtherUser } })
                Execute("INSERT INTO vw__Konfiguracja VALUES (@p0, @p1)", row);
            foreach (object[] row in new[] { new object[] { "Dok#34", User }, new object[] { "Towary", User }, new object[] { "Dok#34", OtherUser } })
                Execute("INSERT INTO gr__KonfiguracjaEx VALUES (@p0, @p1)", row);

            // Both properties are set before ShowDialog, in the same order as Program.Main.
            _form.Connection = _connection;
            _form.IdUzytkownik = User;
        }

        public void Dispose()
        {
            // The form goes first, then the connection, so that the server sees the client leave
            // before Stop closes the listener.
            _form.Dispose();
            _connection.Dispose();
            _server.Stop();
            File.Delete(_database);
        }

        [Fact]
        public void Opening_lists_this_users_sections_with_their_marks_and_a_zst_name()
        {
            Show(() =>
            {
                // The rows come in section order, and an item's Tag holds the raw section name,
                // not the shown one.
                Assert.Equal(new[] { Dok, Kontrahenci, Towary }, Rows());
                Assert.Equal("Dok#34", List.Items[0].Tag);
                Assert.True(Get<LinkLabel>("linkLabelUsunParametryWszystkie").Enabled);
            });
        }

        [Theory]
        [InlineData("linkLabelUsunParametryFiltrow", "filtrów", "", "Dok#34 Towary", "Dok.Magazyn główny||ü", Towary)]
        [InlineData("menuItemUsunParametryFiltrow", "filtrów", "", "Dok#34 Towary", "Dok.Magazyn główny||ü", Towary)]
        [InlineData("linkLabelUsunParametryList", "list", "Dok#34 Kontrahenci", "Towary", "Dok.Magazyn główny|ü|", Kontrahenci, Towary)]
        [InlineData("menuItemUsunParametryList", "list", "Dok#34 Kontrahenci", "Towary", "Dok.Magazyn główny|ü|", Kontrahenci, Towary)]
        [InlineData("linkLabelUsunParametry", "filtrów i list", "", "Towary", Towary)]
        [InlineData("menuItemUsunParametry", "filtrów i list", "", "Towary", Towary)]
        public void Deleting_the_selection_removes_the_chosen_kind_of_this_user_only(string control, string kind, string filters, string lists, params string[] rows)
        {
            Show(() =>
            {
                List.Items[0].Selected = true;
                List.Items[1].Selected = true;

                List<string> boxes = Answer(DialogResult.Yes, () => Click(control));

                Assert.Equal(new[] { "Czy na pewno usunąć wybrane parametry " + kind + " użytkownika ?" }, boxes);
                // Sections sorts by user and then by section, so stripping the "7:" prefix leaves
                // user 7's sections in order.
                Assert.Equal(filters, string.Join(" ", Sections("vw__Konfiguracja").Where(s => s.StartsWith("7:")).Select(s => s.Substring(2))));
                Assert.Equal(lists, string.Join(" ", Sections("gr__KonfiguracjaEx").Where(s => s.StartsWith("7:")).Select(s => s.Substring(2))));
                // User 8 has the same sections, so these checks show that the DELETE is limited to
                // the dialog's user.
                Assert.Equal(new[] { "8:Kontrahenci" }, Sections("vw__Konfiguracja").Where(s => s.StartsWith("8:")));
                Assert.Equal(new[] { "8:Dok#34" }, Sections("gr__KonfiguracjaEx").Where(s => s.StartsWith("8:")));
                Assert.Equal(rows, Rows());
            });
        }

        [Fact]
        public void Deleting_all_empties_both_tables_for_this_user_only_and_disables_its_link()
        {
            Show(() =>
            {
                List<string> boxes = Answer(DialogResult.Yes, () => Click("linkLabelUsunParametryWszystkie"));

                Assert.Equal(new[] { "Czy na pewno usunąć wszystkie parametry filtrów i list użytkownika ?" }, boxes);
                Assert.Equal(new[] { "8:Kontrahenci" }, Sections("vw__Konfiguracja"));
                Assert.Equal(new[] { "8:Dok#34" }, Sections("gr__KonfiguracjaEx"));
                Assert.Empty(Rows());
                // The link turns off once the user has no parameters left.
                Assert.False(Get<LinkLabel>("linkLabelUsunParametryWszystkie").Enabled);
            });
        }

        [Fact]
        public void Only_a_selection_enables_the_delete_links_and_menu_items_and_Ctrl_A_selects_every_row()
        {
            Show(() =>
            {
                // The six flags are the three delete links and then the three delete menu items,
                // and all are off while nothing is selected.
                Assert.Equal(new[] { false, false, false, false, false, false }, DeleteEnabled());

                List.Items[1].Selected = true;
                Assert.Equal(new[] { true, true, true, true, true, true }, DeleteEnabled());

                List.Focus();
                // ProcessCmdKey is protected, so it is invoked by reflection with an empty
                // Message. True means that the form handled Ctrl+A.
                object[] key = { new Message(), Keys.Control | Keys.A };
                Assert.True((bool)typeof(formDefinicjeParametrow).GetMethod("ProcessCmdKey", Private).Invoke(_form, key));
                Assert.All(List.Items.Cast<ListViewItem>(), item => Assert.True(item.Selected));

                List.SelectedItems.Clear();
                Assert.Equal(new[] { false, false, false, false, false, false }, DeleteEnabled());
            });
        }

        [Fact]
        public void Columns_keep_their_share_of_the_list_width_and_a_dragged_width_keeps_its_share()
        {
            Show(() =>
            {
                // Each share is the column width divided by the list width, taken before any
                // resize.
                float[] shares = List.Columns.Cast<ColumnHeader>().Select(c => (float)c.Width / List.Width).ToArray();

                _form.Width += 300;
                // DoEvents lets the resize messages run, so the column widths are updated before
                // they are read. The ±2 px range allows for rounding.
                Application.DoEvents();
                for (int i = 0; i < shares.Length; i++)
                    Assert.InRange(List.Columns[i].Width, shares[i] * List.Width - 2, shares[i] * List.Width + 2);

                // The user drags the first column to 150 px.
                int width = List.Width;
                // Raising OnColumnWidthChanging and then setting the width copies what a drag
                // does. The dialog should then take 150 px as the new share: with a 600 px list
                // that is 25%, and after the list shrinks to 400 px the column should be about 100
                // px.
                typeof(ListView).GetMethod("OnColumnWidthChanging", Private).Invoke(List, new object[] { new ColumnWidthChangingEventArgs(0, 150) });
                List.Columns[0].Width = 150;

                _form.Width -= 200;
                Application.DoEvents();
                Assert.InRange(List.Columns[0].Width, 150f * List.Width / width - 2, 150f * List.Width / width + 2);
            });
        }

        [Fact]
        public void Zamknij_ends_the_dialog()
        {
            // Show sets Abort when the test body leaves the dialog open, so Cancel proves that
            // btnAnuluj closed it.
            Assert.Equal(DialogResult.Cancel, Show(() => Get<Button>("btnAnuluj").PerformClick()));
        }

        [Fact]
        public void Answering_No_or_a_right_click_on_a_link_deletes_nothing()
        {
            Show(() =>
            {
                List.Items[0].Selected = true;

                // Answering No to both confirmations must delete nothing, but each link must still
                // ask once.
                List<string> boxes = Answer(DialogResult.No, () =>
                {
                    Click("linkLabelUsunParametry");
                    Click("linkLabelUsunParametryWszystkie");
                });
                Assert.Equal(2, boxes.Count);

                boxes = Answer(DialogResult.Yes, () =>
                {
                    // A right click must not open a confirmation at all, so no box is answered.
                    foreach (string link in new[] { "linkLabelUsunParametryFiltrow", "linkLabelUsunParametryList", "linkLabelUsunParametry", "linkLabelUsunParametryWszystkie" })
                        Click(link, MouseButtons.Right);
                });
                Assert.Empty(boxes);

                Assert.Equal(new[] { "7:Dok#34", "7:Kontrahenci", "8:Kontrahenci" }, Sections("vw__Konfiguracja"));
                Assert.Equal(new[] { "7:Dok#34", "7:Towary", "8:Dok#34" }, Sections("gr__KonfiguracjaEx"));
                Assert.Equal(new[] { Dok, Kontrahenci, Towary }, Rows());
            });
        }

        [Fact]
        public void A_failing_DELETE_shows_the_servers_message_and_what_was_deleted_before_it_stays_deleted()
        {
            Show(() =>
            {
                // Dropping the table while the dialog is open makes the second DELETE fail on the
                // server. The SQLite error then names the missing table.
                Execute("DROP TABLE gr__KonfiguracjaEx");
                List.Items[0].Selected = true;

                List<string> boxes = Answer(DialogResult.Yes, () => Click("linkLabelUsunParametry"));

                Assert.Equal(2, boxes.Count);
                // The first box is the confirmation and the second is the error, which starts with
                // the dialog's own line and goes on with the server's message.
                Assert.StartsWith("Usunięcie parametrów nie powiodło się !" + Environment.NewLine, boxes[1]);
                Assert.Contains("gr__KonfiguracjaEx", boxes[1]);
                Assert.Equal(new[] { "7:Kontrahenci", "8:Kontrahenci" }, Sections("vw__Konfiguracja"));
                // The vw__Konfiguracja delete that ran first is kept, so Dok loses its Filter
                // mark. Towary keeps its Grid mark because the list still shows it.
                Assert.Equal(new[] { "Dok.Magazyn główny||ü", Kontrahenci, Towary }, Rows());
            });
        }

        ListView List
        {
            get { return Get<ListView>("listViewDefinicjeParametrow"); }
        }

        T Get<T>(string name)
        {
            // This reads a private instance field by name. A misspelled name makes GetField return
            // null, which throws NullReferenceException here.
            return (T)typeof(formDefinicjeParametrow).GetField(name, Private).GetValue(_form);
        }

        // Shows the dialog as the start does and runs the test inside its modal loop; ends the loop
        // with Abort unless the test ended it.
        DialogResult Show(Action test)
        {
            ExceptionDispatchInfo failure = null;
            // This is a Windows Forms timer, so its Tick runs on the UI thread inside ShowDialog's
            // modal loop.
            using (Timer timer = new Timer { Interval = 10 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Stopping first makes the body run once, even while the body itself pumps
                    // messages.
                    timer.Stop();
                    try
                    {
                        test();
                    }
                    catch (Exception ex)
                    {
                        // A failure is kept and rethrown after ShowDialog returns, with its
                        // original stack trace. Throwing inside Tick would not end the modal loop.
                        failure = ExceptionDispatchInfo.Capture(ex);
                    }
                    if (_form.DialogResult == DialogResult.None)
                        _form.DialogResult = DialogResult.Abort;
                };
                timer.Start();
                DialogResult result = _form.ShowDialog();
                if (failure != null)
                    failure.Throw();
                return result;
            }
        }

        // Runs the action, answering each message box that it opens; returns the boxes' texts.
        static List<string> Answer(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            // The timer keeps running for the whole action. Every modal box that the action opens
            // pumps messages, so Tick gets to answer it.
            using (Timer timer = new Timer { Interval = 10 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Only boxes that are still unanswered are taken, so a box that is closing is
                    // not counted twice.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None).ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", Private).GetValue(box));
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        void Click(string control, MouseButtons button = MouseButtons.Left)
        {
            if (control.StartsWith("menuItem"))
            {
                Get<ToolStripMenuItem>(control).PerformClick();
                return;
            }
            LinkLabel link = Get<LinkLabel>(control);
            // LinkLabel has no PerformClick, so the protected OnLinkClicked is invoked with the
            // first link and the given mouse button.
            typeof(LinkLabel).GetMethod("OnLinkClicked", Private).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0], button) });
        }

        // The three delete links, then the three delete items of the context menu as it opens.
        bool[] DeleteEnabled()
        {
            ContextMenuStrip menu = Get<ContextMenuStrip>("contextMenuDefinicjeParametrow");
            // Raising Opening lets the menu's handler set the item states without the menu being
            // shown.
            typeof(ToolStripDropDown).GetMethod("OnOpening", Private).Invoke(menu, new object[] { new CancelEventArgs() });
            return new[] { "linkLabelUsunParametryFiltrow", "linkLabelUsunParametryList", "linkLabelUsunParametry" }.Select(n => Get<LinkLabel>(n).Enabled)
                .Concat(new[] { "menuItemUsunParametryFiltrow", "menuItemUsunParametryList", "menuItemUsunParametry" }.Select(n => Get<ToolStripMenuItem>(n).Enabled))
                .ToArray();
        }

        // Each row as "shown name|filter mark|list mark".
        string[] Rows()
        {
            return List.Items.Cast<ListViewItem>().Select(item => item.Text + "|" + item.SubItems["Filter"].Text + "|" + item.SubItems["Grid"].Text).ToArray();
        }

        // Each row of a table as "user:section".
        List<string> Sections(string table)
        {
            List<string> sections = new List<string>();
            // ORDER BY 2, 1 sorts by user and then by section. Column 1 is the user and column 0
            // the section.
            using (SqlCommand cmd = new SqlCommand("SELECT * FROM " + table + " ORDER BY 2, 1", _connection))
            using (SqlDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                    sections.Add(dr[1] + ":" + dr[0]);
            }
            return sections;
        }

        void Execute(string sql, params object[] values)
        {
            using (SqlCommand cmd = new SqlCommand(sql, _connection))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
