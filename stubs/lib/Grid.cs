// Stand-in for SSMS's result grid (not served): a grid that holds one result set and shows its
// rows.
using System.Data;
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class GridControl : DataGridView
    {
        public GridControl(DataTable rows)
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            DataSource = rows;
        }
    }
}
