/*
 * Prepares a DataGridView for display: turns off column auto-generation, centers the headers of
 * the columns already present, and paints one-based row numbers into the row headers.
 */
using System.Windows.Forms;
using System.Drawing;
namespace WelneLor
{
    class Styles
    {
        public static void styleDataGridView(DataGridView dg)
        {
            dg.AutoGenerateColumns = false;
            foreach (DataGridViewColumn d in dg.Columns)
            {
                d.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                
            }
            // Numbers are drawn on each row paint rather than stored, so they follow display
            // position, e.g. RowIndex 0 shows 1.
            dg.RowPostPaint += dg_RowPostPaint;
        }

        private static void dg_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;

            // Four pixels narrower than the header so right-aligned text keeps a gap from its
            // right edge.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X,
                                 e.RowBounds.Location.Y,
                                dg.RowHeadersWidth - 4,
                                e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                dg.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dg.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }
    }
}
