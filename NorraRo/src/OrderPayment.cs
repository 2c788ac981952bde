using System;
using System.Data;

namespace NorraRo
{
    /// <summary>
    /// What an order has had paid and what is still open, from its order row, its invoices and its
    /// detail lines. Invoice amounts do not hold the tip, which is summed on its own.
    /// </summary>
    public class OrderPayment
    {
        private double paidTotal, paidTipTotal, subTotal, tax, discount;

        public OrderPayment(DataTable orderTable, DataTable invoiceTable, DataTable orderDetailTable)
        {
            if (orderTable != null && orderTable.Rows.Count > 0) discount = Num(orderTable.Rows[0]["discount"]);
            if (orderDetailTable != null)
            {
                // Sum and tax as the order screen works them out (deleted and free lines left out).
                DataView dv = new DataView(orderDetailTable);
                if (CommonBase.CNN.IsTaxAfterDiscount)
                    CommonBase.CNN.caculateorderfeeEx(dv, discount, ref subTotal, ref tax);
                else
                    CommonBase.CNN.caculateorderfee(dv, ref subTotal, ref tax);
            }
            if (invoiceTable != null)
            {
                foreach (DataRow r in invoiceTable.Rows)
                {
                    paidTotal += Num(r["amount"]);
                    paidTipTotal += Num(r["tip"]);
                }
            }
        }

        public double getPaidTotal()
        {
            return paidTotal;
        }

        public double getPaidTipTotal()
        {
            return paidTipTotal;
        }

        /// <summary>
        /// Dishes plus tax, less discount and what was paid; the delivery charge and tip are added
        /// by the callers. E.g. 40.00 + 3.20 tax - 2.00 discount - 10.00 paid gives 31.20.
        /// </summary>
        public double getUnpaidTotal()
        {
            return subTotal + tax - discount - paidTotal;
        }

        public double getUnpaidTotalWithoutTax()
        {
            return subTotal - discount - paidTotal;
        }

        private static double Num(object value)
        {
            return value is DBNull ? 0 : Convert.ToDouble(value);
        }
    }
}
