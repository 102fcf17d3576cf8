/*
 * Turns the inherited inbound-stock form into an outbound one. The constructor retitles it, hides
 * the provider picker and replaces the in/out type list. The selection handler shows the
 * destination-store picker, next to the relabelled label, only for the stock-transfer type.
 */
using System;
using System.Windows.Forms;

namespace CRM.product
{
    /// <summary>
    /// 商品出库单; 库存调拨时从一个仓库调入另一个仓库
    /// </summary>
    public class frmProductOut : frmProductIn
    {
        public frmProductOut()
        {
            this.Title = "商品出库";
            this.docType = "出库";
            this.lblProvider.Text = "调入仓库：";
            // The label is relabelled for the destination store but stays hidden until the
            // transfer type is picked.
            this.lblProvider.Visible = false;
            this.cmbProvider.Visible = false;
            this.cmbInOutType.Items.Clear();
            this.cmbInOutType.Items.AddRange(new object[] { "领用出库", "销售出库", "报损出库", "库存调拨" });
            this.cmbInOutType.SelectedIndexChanged += new EventHandler(this.cmbInOutType_SelectedIndexChanged);
        }

        private void cmbInOutType_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool transfer = cmbInOutType.Text == "库存调拨";
            this.lblProvider.Visible = transfer;
            this.cmbStoreArrive.Visible = transfer;
            // Puts the destination-store combo where the hidden provider combo sits, so it lines
            // up with the reused label.
            this.cmbStoreArrive.Location = this.cmbProvider.Location;
        }
    }
}
