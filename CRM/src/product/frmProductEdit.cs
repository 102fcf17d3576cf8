/*
 * Reuses the add dialog to edit an existing product chosen by productid, which must be set before
 * the form loads. Load runs the base setup, then shows the stored product and locks the id. OK
 * reloads the stored record, overlays the form values and updates it, so fields the form does not
 * edit keep their saved values.
 */
using System;
using System.Windows.Forms;
using Dalreria.Data;
using Dalreria.Entity;

namespace CRM.product
{
    /// <summary>
    /// 修改商品或项目 (商品编号不能修改)
    /// </summary>
    public class frmProductEdit : frmProductAdd
    {
        /// <summary>
        /// 要修改的商品编号
        /// </summary>
        public string productid = "";

        public frmProductEdit()
        {
            this.Title = "修改商品";
        }

        protected override void frmProductAdd_Load(object sender, EventArgs e)
        {
            base.frmProductAdd_Load(sender, e);
            ProductInfo info = DatabaseProvider.GetInstance().GetProductInfo(productid);
            if (info != null)
                ShowProduct(info);
            // The id is locked even when no product was found.
            txtProductId.ReadOnly = true;
        }

        protected override void btnOk_Click(object sender, EventArgs e)
        {
            ProductInfo info = DatabaseProvider.GetInstance().GetProductInfo(productid);
            if (info == null || !ReadProduct(info))
                return;
            DatabaseProvider.GetInstance().UpdateProductInfo(info);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
