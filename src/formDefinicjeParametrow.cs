/*
 * Shows one user's saved parameter definitions, read from the database, and lets the user delete
 * their filter parameters, list parameters or both. The Connection setter binds and prepares every
 * SQL command, and IdUzytkownik supplies the user id to all of them, so both must be set before
 * the form loads. Load fills the list once. Each row keeps the raw section string in its Tag and
 * the two flags as bool Tags on its "Filter" and "Grid" subitems, which the delete methods read
 * and update. Column widths are kept as shares of the list width in each column's Tag, guarded by
 * _resizing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace RozszerzenieGT
{
    public partial class formDefinicjeParametrow : Form
    {
        #region Pola i właściwości
        private SqlConnection _connection;
        /// <summary>
        /// Assigning a connection rebinds the six commands and calls Prepare on each, so the
        /// connection has to be open at that point, since Prepare fails on a closed one. Every
        /// later query and delete in the form runs on this connection.
        /// </summary>
        public SqlConnection Connection
        {
            get { return _connection; }
            set
            {
                _connection = value;

                cmd_DefinicjeParametrowLista.Connection = _connection;
                cmd_DefinicjeParametrowLista.Prepare();

                cmd_zstEwidSelNazwa.Connection = _connection;
                cmd_zstEwidSelNazwa.Prepare();

                cmd_vwKonfiguracjaDelSection.Connection = _connection;
                cmd_vwKonfiguracjaDelSection.Prepare();

                cmd_grKonfiguracjaExDelSection.Connection = _connection;
                cmd_grKonfiguracjaExDelSection.Prepare();

                cmd_vwKonfiguracjaDelUser.Connection = _connection;
                cmd_vwKonfiguracjaDelUser.Prepare();

                cmd_grKonfiguracjaExDelUser.Connection = _connection;
                cmd_grKonfiguracjaExDelUser.Prepare();
            }
        }
        /// <summary>
        /// Sent as the user parameter of the listing query and of each DELETE, so only this user's
        /// rows are shown or removed.
        /// </summary>
        public int IdUzytkownik { get; set; }
        /// <summary>
        /// True while the code itself is setting column widths, or before the column Tags hold
        /// their shares; the resize and width-changing handlers skip their work while it is set.
        /// </summary>
        private bool _resizing = false;
        #endregion

        #region Konstruktor klasy
        public formDefinicjeParametrow()
        {
            //! Inicjalizacja komponentów.
            _resizing = true;
            InitializeComponent();

            //! Ustawienie indeksu (tag) kolumnom listy w celu ich zmiany dostosowywania szerokości.
            ListView list = listViewDefinicjeParametrow;
            foreach (ColumnHeader column in list.Columns)
            {
                // Each column's Tag holds its share of the list width as a float. The resize
                // handler casts Tag to float, so _resizing keeps it out until this has run: AutoScale
                // resizes the list inside InitializeComponent.
                column.Tag = (float)column.Width / list.Width;
            }
            // Once the shares are stored, the guard is cleared and the resize handler is called
            // once directly, so the columns already match their shares before the first Resize
            // event.
            _resizing = false;

            //! Inicjalizacja odwzorowania kolumn.
            listViewDefinicjeParametrow_Resize(list, EventArgs.Empty);
        }
        #endregion

        #region Moduł i metody zdarzeń komponentów
        /// <summary>
        /// The owner's icon is borrowed only when the form was shown with an owner; otherwise
        /// ShowIcon stays false, as the designer sets it.
        /// </summary>
        private void formDefinicjeParametrow_Load(object sender, EventArgs e)
        {
            //! Ustala ikonę formularza na ikonę programu głównego.
            if (Owner != null)
            {
                Icon = Owner.Icon;
                ShowIcon = true;
            }

            PobierzDefinicjeParametrow();
        }
        /// <summary>
        /// Rebuilds the list from the listing query, which must return the columns Section, Filter
        /// and Grid. Earlier rows and the selection are cleared first, so calling it again after
        /// deletions shows the current database state.
        /// </summary>
        private void PobierzDefinicjeParametrow()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                cmd_DefinicjeParametrowLista.Parameters["@user"].Value = this.IdUzytkownik;
                // The inner finally ends BeginUpdate even if reading fails, and the outer finally
                // restores the cursor; an exception still reaches the caller.
                using (SqlDataReader dr = cmd_DefinicjeParametrowLista.ExecuteReader())
                {
                    listViewDefinicjeParametrow.BeginUpdate();
                    listViewDefinicjeParametrow.SelectedItems.Clear();
                    listViewDefinicjeParametrow.Items.Clear();

                    try
                    {
                        Font fontWingdings = new Font("Wingdings", 10.5F);
                        while (dr.Read())
                        {
                            string section = dr["Section"].ToString();
                            string text = section;

                            //! Pobranie nazwy środowiska ewidencji ze słownika zestaw ewidencji (zst__Ewid).
                            int p = section.IndexOf('#');
                            // A section containing '#' ends in an id from zst__Ewid; the part
                            // after '#' is parsed and its name looked up. Example: "ABC#12" gives
                            // p = 3 and Substring(4, 2) = "12", so zstId = 12 and the shown text
                            // becomes "ABC." followed by that name.
                            if (p != -1)
                            {
                                int zstId = Int32.Parse(section.Substring(p + 1, section.Length - p - 1));
                                cmd_zstEwidSelNazwa.Parameters["@zst_Id"].Value = zstId;
                                string nazwa = (string)cmd_zstEwidSelNazwa.ExecuteScalar();

                                text = section.Substring(0, p) + "." + nazwa;
                            }

                            ListViewItem item = listViewDefinicjeParametrow.Items.Add(text);
                            item.UseItemStyleForSubItems = false;
                            item.Name = "Section";
                            // The display text may differ from the stored section, so the raw
                            // section is kept in Tag, and the deletes use it as the key.
                            item.Tag = section;

                            ListViewItem.ListViewSubItem subItem;

                            // The subitem text shows the Wingdings glyph "ü" when the flag is true
                            // and stays empty otherwise, while the bool in Tag is what the delete
                            // code tests. Setting UseItemStyleForSubItems to false above lets this
                            // font apply only to the two flag columns.
                            bool filter = Convert.ToBoolean(dr["Filter"]);
                            subItem = item.SubItems.Add(filter ? "ü" : "");
                            subItem.Name = "Filter";
                            subItem.Font = fontWingdings;
                            subItem.Tag = filter;

                            bool grid = Convert.ToBoolean(dr["Grid"]);
                            subItem = item.SubItems.Add(grid ? "ü" : "");
                            subItem.Name = "Grid";
                            subItem.Font = fontWingdings;
                            subItem.Tag = grid;
                        }
                    }
                    finally
                    {
                        listViewDefinicjeParametrow.EndUpdate();
                    }
                }

                // The "delete all" link depends only on whether any rows exist, unlike the other
                // three links, which follow the selection.
                linkLabelUsunParametryWszystkie.Enabled = listViewDefinicjeParametrow.Items.Count > 0;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// The three links that act on selected rows are enabled only while at least one row is
        /// selected.
        /// </summary>
        private void listViewDefinicjeParametrow_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView list = (ListView)sender;

            bool enabled = list.SelectedItems.Count > 0;

            linkLabelUsunParametryFiltrow.Enabled = enabled;
            linkLabelUsunParametryList.Enabled = enabled;
            linkLabelUsunParametry.Enabled = enabled;
        }
        /// <summary>
        /// Only a left-button click runs a delete; the other link handlers follow the same pattern.
        /// </summary>
        private void linkLabelUsunParametryFiltrow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            UsunParametry(true, false);
        }
        private void linkLabelUsunParametryList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            UsunParametry(false, true);
        }
        private void linkLabelUsunParametry_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            UsunParametry(true, true);
        }
        /// <summary>
        /// After a Yes answer, deletes the chosen kinds of parameters for every selected row,
        /// handling rows in order; a flag that is already false sends no DELETE. When both flags of
        /// a row end up false, the row is removed from the list. An exception stops the loop: rows
        /// handled before it keep their updated flags, the finally restores drawing and the cursor,
        /// and the error is shown in a message box.
        /// </summary>
        private void UsunParametry(bool parametryFiltrow, bool parametryList)
        {
            // Builds the question from the flags: for (true, true) it ends in "filtrów i list
            // użytkownika ?", and for (false, true) in "list użytkownika ?".
            string s = "Czy na pewno usunąć wybrane parametry ";
            s += parametryFiltrow ? "filtrów" : "";
            s += parametryFiltrow && parametryList ? " i " : "";
            s += parametryList ? "list" : "";
            s += " użytkownika ?";
            DialogResult result = MessageBox.Show(s, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            // With YesNo buttons the result is Yes or No, and No is the default button, so
            // pressing Enter cancels.
            if (result == DialogResult.No)
                return;

            try
            {
                Cursor = Cursors.WaitCursor;

                listViewDefinicjeParametrow.BeginUpdate();
                try
                {
                    foreach (ListViewItem item in listViewDefinicjeParametrow.SelectedItems)
                    {
                        string section = (string)item.Tag;

                        ListViewItem.ListViewSubItem subItemFilter = item.SubItems["Filter"];
                        // The flag is compared as a boxed bool, so the Tag must hold a bool, as
                        // PobierzDefinicjeParametrow sets it.
                        if (parametryFiltrow && subItemFilter.Tag.Equals(true))
                        {
                            cmd_vwKonfiguracjaDelSection.Parameters["@vwcg_Section"].Value = section;
                            cmd_vwKonfiguracjaDelSection.Parameters["@vwcg_User"].Value = this.IdUzytkownik;
                            cmd_vwKonfiguracjaDelSection.ExecuteNonQuery();

                            subItemFilter.Text = "";
                            subItemFilter.Tag = false;
                        }

                        ListViewItem.ListViewSubItem subItemGrid = item.SubItems["Grid"];
                        if (parametryList && subItemGrid.Tag.Equals(true))
                        {
                            cmd_grKonfiguracjaExDelSection.Parameters["@cge_Section"].Value = section;
                            cmd_grKonfiguracjaExDelSection.Parameters["@cge_User"].Value = this.IdUzytkownik;
                            cmd_grKonfiguracjaExDelSection.ExecuteNonQuery();

                            subItemGrid.Text = "";
                            subItemGrid.Tag = false;
                        }

                        // Both flags are tested after the updates, so a row is also removed when
                        // only one kind was deleted and the other was already false.
                        if (subItemFilter.Tag.Equals(false) && subItemGrid.Tag.Equals(false))
                        {
                            item.Remove();
                        }
                    }

                    linkLabelUsunParametryWszystkie.Enabled = listViewDefinicjeParametrow.Items.Count > 0;
                }
                finally
                {
                    listViewDefinicjeParametrow.EndUpdate();
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                s = "Usunięcie parametrów nie powiodło się !" + Environment.NewLine + ex.Message;
                MessageBox.Show(s, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void linkLabelUsunParametryWszystkie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            UsunParametryWszystkie();
        }
        /// <summary>
        /// Deletes every filter and list parameter row of the user with two DELETEs, then reloads
        /// the list from the database. The reload also runs after an error was shown, so the list
        /// reflects what remains stored.
        /// </summary>
        private void UsunParametryWszystkie()
        {
            string s = "Czy na pewno usunąć wszystkie parametry filtrów i list użytkownika ?";
            DialogResult result = MessageBox.Show(s, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.No)
                return;

            try
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    cmd_vwKonfiguracjaDelUser.Parameters["@vwcg_User"].Value = this.IdUzytkownik;
                    cmd_vwKonfiguracjaDelUser.ExecuteNonQuery();

                    cmd_grKonfiguracjaExDelUser.Parameters["@cge_User"].Value = this.IdUzytkownik;
                    cmd_grKonfiguracjaExDelUser.ExecuteNonQuery();
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                s = "Usunięcie parametrów nie powiodło się !" + Environment.NewLine + ex.Message;
                MessageBox.Show(s, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            PobierzDefinicjeParametrow();
        }

        /// <summary>
        /// Each time the menu opens, enables the three delete items from the selection; "Zaznacz
        /// wszystko" is left enabled.
        /// </summary>
        private void contextMenuDefinicjeParametrow_Opening(object sender, CancelEventArgs e)
        {
            bool enabled = listViewDefinicjeParametrow.SelectedItems.Count > 0;

            menuItemUsunParametryFiltrow.Enabled = enabled;
            menuItemUsunParametryList.Enabled = enabled;
            menuItemUsunParametry.Enabled = enabled;
        }
        private void menuItemUsunParametryFiltrow_Click(object sender, EventArgs e)
        {
            UsunParametry(true, false);
        }
        private void menuItemUsunParametryList_Click(object sender, EventArgs e)
        {
            UsunParametry(false, true);
        }
        private void menuItemUsunParametry_Click(object sender, EventArgs e)
        {
            UsunParametry(true, true);
        }
        /// <summary>
        /// Selecting each item raises SelectedIndexChanged, which enables the delete links.
        /// </summary>
        private void menuItemZaznaczWszystko_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewDefinicjeParametrow.Items)
            {
                item.Selected = true;
            }
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Mono passes no shortcut key to a ContextMenuStrip, so Ctrl+A of "Zaznacz wszystko" is
            // handled here while the list has the focus.
            if (keyData == menuItemZaznaczWszystko.ShortcutKeys && listViewDefinicjeParametrow.Focused)
            {
                menuItemZaznaczWszystko.PerformClick();
                // Returning true marks the key as handled, so it is not processed further.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Sets each column to the list width times its stored share, truncated to int. Example: a
        /// share of 350 / 574 ≈ 0.61 gives 500 px in an 820 px list. Nothing happens while
        /// _resizing is set, including during InitializeComponent, before the shares exist.
        /// </summary>
        private void listViewDefinicjeParametrow_Resize(object sender, EventArgs e)
        {
            ListView list = (ListView)sender;

            if (!_resizing)
            {
                this._resizing = true;

                foreach (ColumnHeader column in list.Columns)
                {
                    column.Width = (int)(list.Width * (float)column.Tag);
                }

                this._resizing = false;
            }
        }
        private void listViewDefinicjeParametrow_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (!_resizing)
            {
            }
        }
        private void listViewDefinicjeParametrow_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            ListView list = (ListView)sender;
            ColumnHeader column = list.Columns[e.ColumnIndex];
            // Records the dragged width as a fraction of the list width, so the next resize keeps
            // it. Example: 140 px in a 574 px list gives about 0.244, and at 820 px that column
            // becomes about 200 px. Widths that the resize handler sets keep the stored fraction.
            if (!_resizing)
            {
                column.Tag = (float)e.NewWidth / list.Width;
            }
        }
        #endregion
    }
}
