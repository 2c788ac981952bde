namespace NorraRo
{
    partial class frmDishOff
    {
        private void InitializeComponent()
        {
            this.Name = "frmDishOff";
            this.Text = "Dish Off";
        }
    }
}
