/*
 * Modal dialog that lists document headers with a leading checkbox column. On Export, it copies
 * the checked rows from the caller's table into _docsHeadTable and closes with Yes. Cancel closes
 * with Cancel, and _docsHeadTable then stays empty.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CylaVan.GUI
{
    /// <summary>
    /// Wybór dokumentów do eksportu: kolumny ID, Nazwa, Typ, [Ilosc Pozyzji], [Czy Eksportowac];
    /// zaznaczone wiersze trafiają do _docsHeadTable.
    /// </summary>
    public class ExportSelectedDocumentFrm : Form
    {
        public DataTable _docsHeadTable;
        private readonly DataTable docs;
        private readonly DataGridView dgv_Docs = new DataGridView();
        private const string ColumnSelect = "Wybierz";

        public ExportSelectedDocumentFrm(DataTable docs)
        {
            this.docs = docs;
            // Clone copies only the schema, so the result starts empty and has no select column.
            _docsHeadTable = docs.Clone();

            // The grid binds to a copy, so adding the select column leaves the caller's table
            // unchanged.
            var view = docs.Copy();
            view.Columns.Add(ColumnSelect, typeof(bool)).DefaultValue = false;
            // DefaultValue applies only to rows added later; without this loop the cells would be
            // DBNull and the bool cast in export would throw.
            foreach (DataRow row in view.Rows) row[ColumnSelect] = false;
            view.Columns[ColumnSelect].SetOrdinal(0);

            Text = "Wybierz dokumenty do eksportu";
            Width = 640;
            Height = 400;
            dgv_Docs.Dock = DockStyle.Fill;
            dgv_Docs.AllowUserToAddRows = false;
            dgv_Docs.AllowUserToDeleteRows = false;
            dgv_Docs.DataSource = view;

            var btn_Export = new Button { Text = "Eksportuj zaznaczone", Dock = DockStyle.Bottom, Height = 32 };
            btn_Export.Click += btn_Export_Click;
            var btn_Cancel = new Button { Text = "Anuluj", Dock = DockStyle.Bottom, Height = 32, DialogResult = DialogResult.Cancel };

            // Docking lays out from the last added control: Export takes the very bottom, Cancel
            // sits above it, and the grid fills the rest.
            Controls.Add(dgv_Docs);
            Controls.Add(btn_Cancel);
            Controls.Add(btn_Export);
            CancelButton = btn_Cancel;
        }

        private void btn_Export_Click(object sender, EventArgs e)
        {
            // Commits a checkbox still in edit, so the last click is counted.
            dgv_Docs.EndEdit();
            var view = (DataTable)dgv_Docs.DataSource;
            for (int i = 0; i < view.Rows.Count; i++)
            {
                // Row i of the copy matches row i of docs because the copy keeps the row order and
                // the grid cannot add or delete rows.
                if ((bool)view.Rows[i][ColumnSelect]) _docsHeadTable.ImportRow(docs.Rows[i]);
            }
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.Yes;
        }
    }
}
