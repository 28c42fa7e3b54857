namespace RozszerzenieGT
{
    partial class formDefinicjeParametrow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Data.SqlClient.SqlConnection sqlConnection;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formDefinicjeParametrow));
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.cmd_DefinicjeParametrowLista = new System.Data.SqlClient.SqlCommand();
            this.panelForm = new System.Windows.Forms.Panel();
            this.listViewDefinicjeParametrow = new System.Windows.Forms.ListView();
            this.columnSection = new System.Windows.Forms.ColumnHeader();
            this.columnFilter = new System.Windows.Forms.ColumnHeader();
            this.columnGrid = new System.Windows.Forms.ColumnHeader();
            this.contextMenuDefinicjeParametrow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemUsunParametryFiltrow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemUsunParametryList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemUsunParametry = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemZaznaczWszystko = new System.Windows.Forms.ToolStripMenuItem();
            this.panelOperacje = new System.Windows.Forms.Panel();
            this.linkLabelUsunParametryWszystkie = new System.Windows.Forms.LinkLabel();
            this.linkLabelUsunParametry = new System.Windows.Forms.LinkLabel();
            this.linkLabelUsunParametryList = new System.Windows.Forms.LinkLabel();
            this.linkLabelUsunParametryFiltrow = new System.Windows.Forms.LinkLabel();
            this.cmd_vwKonfiguracjaDelSection = new System.Data.SqlClient.SqlCommand();
            this.cmd_grKonfiguracjaExDelSection = new System.Data.SqlClient.SqlCommand();
            this.panelFormBorder = new System.Windows.Forms.Panel();
            this.cmd_vwKonfiguracjaDelUser = new System.Data.SqlClient.SqlCommand();
            this.cmd_grKonfiguracjaExDelUser = new System.Data.SqlClient.SqlCommand();
            this.cmd_zstEwidSelNazwa = new System.Data.SqlClient.SqlCommand();
            this.panelBottom = new System.Windows.Forms.Panel();
            sqlConnection = new System.Data.SqlClient.SqlConnection();
            this.panelForm.SuspendLayout();
            this.contextMenuDefinicjeParametrow.SuspendLayout();
            this.panelOperacje.SuspendLayout();
            this.panelFormBorder.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // sqlConnection
            // 
            sqlConnection.ConnectionString = "Data Source=dbserver.example;Initial Catalog=DEMO3;Integrated Security=True";
            sqlConnection.FireInfoMessageEventOnUserErrors = false;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(496, 8);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(80, 24);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "Zamknij";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            // 
            // cmd_DefinicjeParametrowLista
            // 
            this.cmd_DefinicjeParametrowLista.CommandText = resources.GetString("cmd_DefinicjeParametrowLista.CommandText");
            this.cmd_DefinicjeParametrowLista.Connection = sqlConnection;
            this.cmd_DefinicjeParametrowLista.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@User", System.Data.SqlDbType.Int, 4)});
            // 
            // panelForm
            // 
            this.panelForm.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelForm.Controls.Add(this.listViewDefinicjeParametrow);
            this.panelForm.Controls.Add(this.panelOperacje);
            this.panelForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForm.Location = new System.Drawing.Point(1, 1);
            this.panelForm.Name = "panelForm";
            this.panelForm.Padding = new System.Windows.Forms.Padding(4);
            this.panelForm.Size = new System.Drawing.Size(582, 400);
            this.panelForm.TabIndex = 0;
            // 
            // listViewDefinicjeParametrow
            // 
            this.listViewDefinicjeParametrow.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnSection,
            this.columnFilter,
            this.columnGrid});
            this.listViewDefinicjeParametrow.ContextMenuStrip = this.contextMenuDefinicjeParametrow;
            this.listViewDefinicjeParametrow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewDefinicjeParametrow.FullRowSelect = true;
            this.listViewDefinicjeParametrow.GridLines = true;
            this.listViewDefinicjeParametrow.HideSelection = false;
            this.listViewDefinicjeParametrow.Location = new System.Drawing.Point(4, 4);
            this.listViewDefinicjeParametrow.Name = "listViewDefinicjeParametrow";
            this.listViewDefinicjeParametrow.Size = new System.Drawing.Size(574, 372);
            this.listViewDefinicjeParametrow.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewDefinicjeParametrow.TabIndex = 0;
            this.listViewDefinicjeParametrow.UseCompatibleStateImageBehavior = false;
            this.listViewDefinicjeParametrow.View = System.Windows.Forms.View.Details;
            this.listViewDefinicjeParametrow.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.listViewDefinicjeParametrow_ColumnWidthChanged);
            this.listViewDefinicjeParametrow.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.listViewDefinicjeParametrow_ColumnWidthChanging);
            this.listViewDefinicjeParametrow.SelectedIndexChanged += new System.EventHandler(this.listViewDefinicjeParametrow_SelectedIndexChanged);
            this.listViewDefinicjeParametrow.Resize += new System.EventHandler(this.listViewDefinicjeParametrow_Resize);
            // 
            // columnSection
            // 
            this.columnSection.Text = "Nazwa definicji parametrów";
            this.columnSection.Width = 350;
            // 
            // columnFilter
            // 
            this.columnFilter.Text = "Parametry filtrów";
            this.columnFilter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnFilter.Width = 100;
            // 
            // columnGrid
            // 
            this.columnGrid.Text = "Parametry list";
            this.columnGrid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnGrid.Width = 100;
            // 
            // contextMenuDefinicjeParametrow
            // 
            this.contextMenuDefinicjeParametrow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemUsunParametryFiltrow,
            this.menuItemUsunParametryList,
            this.menuItemUsunParametry,
            this.toolStripMenuItem1,
            this.menuItemZaznaczWszystko});
            this.contextMenuDefinicjeParametrow.Name = "contextMenuDefinicjeParametrow";
            this.contextMenuDefinicjeParametrow.Size = new System.Drawing.Size(220, 98);
            this.contextMenuDefinicjeParametrow.Text = "Usuń parametry widoków";
            this.contextMenuDefinicjeParametrow.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuDefinicjeParametrow_Opening);
            // 
            // menuItemUsunParametryFiltrow
            // 
            this.menuItemUsunParametryFiltrow.Name = "menuItemUsunParametryFiltrow";
            this.menuItemUsunParametryFiltrow.Size = new System.Drawing.Size(219, 22);
            this.menuItemUsunParametryFiltrow.Text = "Usuń parametry filtrów";
            this.menuItemUsunParametryFiltrow.Click += new System.EventHandler(this.menuItemUsunParametryFiltrow_Click);
            // 
            // menuItemUsunParametryList
            // 
            this.menuItemUsunParametryList.Name = "menuItemUsunParametryList";
            this.menuItemUsunParametryList.Size = new System.Drawing.Size(219, 22);
            this.menuItemUsunParametryList.Text = "Usuń parametry list";
            this.menuItemUsunParametryList.Click += new System.EventHandler(this.menuItemUsunParametryList_Click);
            // 
            // menuItemUsunParametry
            // 
            this.menuItemUsunParametry.Name = "menuItemUsunParametry";
            this.menuItemUsunParametry.Size = new System.Drawing.Size(219, 22);
            this.menuItemUsunParametry.Text = "Usuń parametry filtrów i list";
            this.menuItemUsunParametry.Click += new System.EventHandler(this.menuItemUsunParametry_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(216, 6);
            // 
            // menuItemZaznaczWszystko
            // 
            this.menuItemZaznaczWszystko.Name = "menuItemZaznaczWszystko";
            this.menuItemZaznaczWszystko.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.menuItemZaznaczWszystko.Size = new System.Drawing.Size(219, 22);
            this.menuItemZaznaczWszystko.Text = "Zaznacz wszystko";
            this.menuItemZaznaczWszystko.Click += new System.EventHandler(this.menuItemZaznaczWszystko_Click);
            // 
            // panelOperacje
            // 
            this.panelOperacje.Controls.Add(this.linkLabelUsunParametryWszystkie);
            this.panelOperacje.Controls.Add(this.linkLabelUsunParametry);
            this.panelOperacje.Controls.Add(this.linkLabelUsunParametryList);
            this.panelOperacje.Controls.Add(this.linkLabelUsunParametryFiltrow);
            this.panelOperacje.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelOperacje.Location = new System.Drawing.Point(4, 376);
            this.panelOperacje.Name = "panelOperacje";
            this.panelOperacje.Size = new System.Drawing.Size(574, 20);
            this.panelOperacje.TabIndex = 1;
            // 
            // linkLabelUsunParametryWszystkie
            // 
            this.linkLabelUsunParametryWszystkie.ActiveLinkColor = System.Drawing.SystemColors.Highlight;
            this.linkLabelUsunParametryWszystkie.AutoSize = true;
            this.linkLabelUsunParametryWszystkie.Enabled = false;
            this.linkLabelUsunParametryWszystkie.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabelUsunParametryWszystkie.LinkColor = System.Drawing.Color.Black;
            this.linkLabelUsunParametryWszystkie.Location = new System.Drawing.Point(352, 4);
            this.linkLabelUsunParametryWszystkie.Name = "linkLabelUsunParametryWszystkie";
            this.linkLabelUsunParametryWszystkie.Size = new System.Drawing.Size(129, 13);
            this.linkLabelUsunParametryWszystkie.TabIndex = 3;
            this.linkLabelUsunParametryWszystkie.TabStop = true;
            this.linkLabelUsunParametryWszystkie.Text = "Usuń wszystkie parametry";
            this.linkLabelUsunParametryWszystkie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUsunParametryWszystkie_LinkClicked);
            // 
            // linkLabelUsunParametry
            // 
            this.linkLabelUsunParametry.ActiveLinkColor = System.Drawing.SystemColors.Highlight;
            this.linkLabelUsunParametry.AutoSize = true;
            this.linkLabelUsunParametry.Enabled = false;
            this.linkLabelUsunParametry.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabelUsunParametry.LinkColor = System.Drawing.Color.Black;
            this.linkLabelUsunParametry.Location = new System.Drawing.Point(216, 4);
            this.linkLabelUsunParametry.Name = "linkLabelUsunParametry";
            this.linkLabelUsunParametry.Size = new System.Drawing.Size(131, 13);
            this.linkLabelUsunParametry.TabIndex = 2;
            this.linkLabelUsunParametry.TabStop = true;
            this.linkLabelUsunParametry.Text = "Usuń parametry filtrów i list";
            this.linkLabelUsunParametry.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUsunParametry_LinkClicked);
            // 
            // linkLabelUsunParametryList
            // 
            this.linkLabelUsunParametryList.ActiveLinkColor = System.Drawing.SystemColors.Highlight;
            this.linkLabelUsunParametryList.AutoSize = true;
            this.linkLabelUsunParametryList.Enabled = false;
            this.linkLabelUsunParametryList.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabelUsunParametryList.LinkColor = System.Drawing.Color.Black;
            this.linkLabelUsunParametryList.Location = new System.Drawing.Point(116, 4);
            this.linkLabelUsunParametryList.Name = "linkLabelUsunParametryList";
            this.linkLabelUsunParametryList.Size = new System.Drawing.Size(96, 13);
            this.linkLabelUsunParametryList.TabIndex = 1;
            this.linkLabelUsunParametryList.TabStop = true;
            this.linkLabelUsunParametryList.Text = "Usuń parametry list";
            this.linkLabelUsunParametryList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUsunParametryList_LinkClicked);
            // 
            // linkLabelUsunParametryFiltrow
            // 
            this.linkLabelUsunParametryFiltrow.ActiveLinkColor = System.Drawing.SystemColors.Highlight;
            this.linkLabelUsunParametryFiltrow.AutoSize = true;
            this.linkLabelUsunParametryFiltrow.Enabled = false;
            this.linkLabelUsunParametryFiltrow.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabelUsunParametryFiltrow.LinkColor = System.Drawing.Color.Black;
            this.linkLabelUsunParametryFiltrow.Location = new System.Drawing.Point(0, 4);
            this.linkLabelUsunParametryFiltrow.Name = "linkLabelUsunParametryFiltrow";
            this.linkLabelUsunParametryFiltrow.Size = new System.Drawing.Size(111, 13);
            this.linkLabelUsunParametryFiltrow.TabIndex = 0;
            this.linkLabelUsunParametryFiltrow.TabStop = true;
            this.linkLabelUsunParametryFiltrow.Text = "Usuń parametry filtrów";
            this.linkLabelUsunParametryFiltrow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUsunParametryFiltrow_LinkClicked);
            // 
            // cmd_vwKonfiguracjaDelSection
            // 
            this.cmd_vwKonfiguracjaDelSection.CommandText = "DELETE FROM vw__Konfiguracja\r\nWHERE        (vwcg_Section = @vwcg_Section) AND (vwcg_User = @vwcg_User)";
            this.cmd_vwKonfiguracjaDelSection.Connection = sqlConnection;
            this.cmd_vwKonfiguracjaDelSection.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@vwcg_Section", System.Data.SqlDbType.VarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "vwcg_Section", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@vwcg_User", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "vwcg_User", System.Data.DataRowVersion.Original, null)});
            // 
            // cmd_grKonfiguracjaExDelSection
            // 
            this.cmd_grKonfiguracjaExDelSection.CommandText = "DELETE FROM gr__KonfiguracjaEx\r\nWHERE        (cge_Section = @cge_Section) AND (cge_User = @cge_User)";
            this.cmd_grKonfiguracjaExDelSection.Connection = sqlConnection;
            this.cmd_grKonfiguracjaExDelSection.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@cge_Section", System.Data.SqlDbType.VarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "cge_Section", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@cge_User", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "cge_User", System.Data.DataRowVersion.Original, null)});
            // 
            // panelFormBorder
            // 
            this.panelFormBorder.BackColor = System.Drawing.Color.Gray;
            this.panelFormBorder.Controls.Add(this.panelForm);
            this.panelFormBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFormBorder.Location = new System.Drawing.Point(0, 0);
            this.panelFormBorder.Name = "panelFormBorder";
            this.panelFormBorder.Padding = new System.Windows.Forms.Padding(1);
            this.panelFormBorder.Size = new System.Drawing.Size(584, 402);
            this.panelFormBorder.TabIndex = 0;
            // 
            // cmd_vwKonfiguracjaDelUser
            // 
            this.cmd_vwKonfiguracjaDelUser.CommandText = "DELETE FROM vw__Konfiguracja\r\nWHERE        (vwcg_User = @vwcg_User)";
            this.cmd_vwKonfiguracjaDelUser.Connection = sqlConnection;
            this.cmd_vwKonfiguracjaDelUser.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@vwcg_User", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "vwcg_User", System.Data.DataRowVersion.Original, null)});
            // 
            // cmd_grKonfiguracjaExDelUser
            // 
            this.cmd_grKonfiguracjaExDelUser.CommandText = "DELETE FROM gr__KonfiguracjaEx\r\nWHERE        (cge_User = @cge_User)";
            this.cmd_grKonfiguracjaExDelUser.Connection = sqlConnection;
            this.cmd_grKonfiguracjaExDelUser.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@cge_User", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "cge_User", System.Data.DataRowVersion.Original, null)});
            // 
            // cmd_zstEwidSelNazwa
            // 
            this.cmd_zstEwidSelNazwa.CommandText = "SELECT        zst_Nazwa\r\nFROM            zst__Ewid\r\nWHERE        (zst_Id = @zst_Id)";
            this.cmd_zstEwidSelNazwa.Connection = sqlConnection;
            this.cmd_zstEwidSelNazwa.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@zst_Id", System.Data.SqlDbType.Int, 4, "zst_Id")});
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Controls.Add(this.btnAnuluj);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 402);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(584, 40);
            this.panelBottom.TabIndex = 2;
            // 
            // formDefinicjeParametrow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(584, 442);
            this.Controls.Add(this.panelFormBorder);
            this.Controls.Add(this.panelBottom);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "formDefinicjeParametrow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Definicje parametrów filtrów i list użytkownika";
            this.Load += new System.EventHandler(this.formDefinicjeParametrow_Load);
            this.panelForm.ResumeLayout(false);
            this.contextMenuDefinicjeParametrow.ResumeLayout(false);
            this.panelOperacje.ResumeLayout(false);
            this.panelOperacje.PerformLayout();
            this.panelFormBorder.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnAnuluj;
        private System.Data.SqlClient.SqlCommand cmd_DefinicjeParametrowLista;
        private System.Windows.Forms.Panel panelForm;
        private System.Windows.Forms.ListView listViewDefinicjeParametrow;
        private System.Windows.Forms.ColumnHeader columnSection;
        private System.Windows.Forms.Panel panelOperacje;
        private System.Windows.Forms.LinkLabel linkLabelUsunParametry;
        private System.Data.SqlClient.SqlCommand cmd_vwKonfiguracjaDelSection;
        private System.Data.SqlClient.SqlCommand cmd_grKonfiguracjaExDelSection;
        private System.Windows.Forms.Panel panelFormBorder;
        private System.Windows.Forms.LinkLabel linkLabelUsunParametryFiltrow;
        private System.Windows.Forms.LinkLabel linkLabelUsunParametryList;
        private System.Windows.Forms.ColumnHeader columnFilter;
        private System.Windows.Forms.ColumnHeader columnGrid;
        private System.Windows.Forms.ContextMenuStrip contextMenuDefinicjeParametrow;
        private System.Windows.Forms.ToolStripMenuItem menuItemUsunParametryFiltrow;
        private System.Windows.Forms.ToolStripMenuItem menuItemUsunParametryList;
        private System.Windows.Forms.ToolStripMenuItem menuItemUsunParametry;
        private System.Data.SqlClient.SqlCommand cmd_vwKonfiguracjaDelUser;
        private System.Data.SqlClient.SqlCommand cmd_grKonfiguracjaExDelUser;
        private System.Windows.Forms.LinkLabel linkLabelUsunParametryWszystkie;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuItemZaznaczWszystko;
        private System.Data.SqlClient.SqlCommand cmd_zstEwidSelNazwa;
        private System.Windows.Forms.Panel panelBottom;
    }
}
