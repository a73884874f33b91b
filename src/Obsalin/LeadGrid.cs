/*
 * A data grid that shows its own Datas list of leads.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public class LeadGrid : DataGridView
    {
        public List<Lead> Datas { get; set; } = new List<Lead>();

        public void ShowDatas()
        {
            // Setting DataSource to null first forces a rebind even when Datas is the same list
            // instance.
            DataSource = null;
            DataSource = Datas;
        }
    }
}
