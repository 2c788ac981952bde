/*
 * Holds per-instance state for the customer order form: sizing values for menu, category and
 * special buttons, the current menu filter and radio-button selections, a dish index list, and
 * running money amounts such as discount, delivery charge, tax and tip, each starting at zero.
 */
using System.Collections;
using System.Windows.Forms;

namespace NorraRo
{
	public partial class frmCustOrder : Form
	{
		private int btWidth;

		private int btHeight;

		private int btCataWidth;

		private int btCataHeight;

		private int iButtonWidth;

		private int iButtonHeight;

		private int iSpButtonHeight;

		private int iButtonNum;

		private int HeightTitle;

		private string menufilterstr;

		private bool roleback;

		public RadioButton CurrentRadioButton;

		private string CurCatagotyMenuItemName;

		private int gNextCategory;

		/// <summary>
		/// An untyped ArrayList stores its elements as object, so each value read from it must be
		/// cast back to its real type.
		/// </summary>
		private ArrayList dishindexlist;

		private double dchargeamount = 0.0;

		public double Discount = 0.0;

		private double PayableSum = 0.0;

		private double taxamount = 0.0;

		private double tipAmt = 0.0;

		internal double dGratuity = 0.0;

		internal double dcharge = 0.0;

		internal double PayableTax = 0.0;
		private RadioButton CurrentCataRd;
	}
}
