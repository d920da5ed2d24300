using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Windows.Navigation;
using System.Diagnostics;

namespace CarLoanCalc
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validation For Term Field
        /// Whereever used this method only allows Numeric Textbox
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumberValidationTextBox(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            

            Regex regex = new Regex("^((?:[A-Za-z-'{}\"<>~%*_;,@:?!()$#/\\]+|&[^#])*&?)$"); //regex that matches disallowed text
            // Setting Handled to true rejects the typed text when it matches the disallowed
            // pattern.
            e.Handled = regex.IsMatch(e.Text);
        }
        /// <summary>
        /// Method for validation for currency field. Whereever used this method only allows Currency format in Textbox.
        /// This method has added build in currency formatter also.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void CurrencyValidationTextBox(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            Regex regex = new Regex("^((?:[A-Za-z-'{}\"<>~%*_;,@:?!()$#/\\]+|&[^#])*&?)$"); //regex that matches disallowed text
            e.Handled = regex.IsMatch(e.Text);
            try
            {
                //To apply money format at run time in textbox
                TextBox textBox = (TextBox)sender;
                decimal value = Convert.ToDecimal(textBox.Text, CultureInfo.InvariantCulture);
                // The box that raised the event is reformatted, for example 25000 becomes "25,000",
                // and the caret goes to the end so the typed digit follows. Only whole numbers typed
                // at the end are regrouped, so a selection, the caret and the cents stay where the
                // user put them. Parse failures are swallowed.
                String text = value.ToString("##,##", CultureInfo.CreateSpecificCulture("en-US"));
                if (text != textBox.Text && textBox.SelectionLength == 0 && textBox.CaretIndex == textBox.Text.Length && !textBox.Text.Contains("."))
                {
                    textBox.Text = text;
                    textBox.CaretIndex = text.Length;
                }
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Button Click Event for Caculating Monthly EMI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCalculate_Click(object sender, RoutedEventArgs e)
        {
            CaclulateEMI();
        }
  
        private void CaclulateEMI()
        {
            decimal carPrice = 0;
            decimal downPayment = 0;
            decimal tradeIn = 0;
            decimal tax = 0;
            decimal annualRate = 0;
            int loanTime = 0;
            decimal monthlyPayment = 0;
            double monthlyRate = 0;
            decimal payOff;
            //Formula used to caculate EMI
            //((carPrice - downPayment - tradeIn) * monthlyRate * Power(1 + monthlyRate, loanTime)) / (Power(1 + monthlyRate, loanTime) - 1)

        // Applied Try Catch Instead of checking null or empty, Because we validate only number type can be entered in textboxes.

            try
            {
                // Commas are stripped because CurrencyValidationTextBox inserts en-US grouping
                // commas.
                carPrice = Convert.ToDecimal(tbVehiclePrice.Text.Replace(",", "").Trim(), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                carPrice = 0;
                tbVehiclePrice.Text = carPrice.ToString();
            }

            try
            {
                downPayment = Convert.ToDecimal(tbDownPayment.Text.Replace(",", "").Trim(), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                downPayment = 0;
                tbDownPayment.Text = downPayment.ToString();
            }
       
            try
            {
                tradeIn = Convert.ToDecimal(tbTradeInValue.Text.Replace(",", "").Trim(), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                tradeIn = 0;
                tbTradeInValue.Text = tradeIn.ToString();
            }


            try
            {
                tax = Convert.ToDecimal(tbSalesTax.Text.Replace(",", "").Trim(), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                tax = 0;
                tbSalesTax.Text = tax.ToString();
            }

            try
            {
                annualRate = Convert.ToDecimal(tbInterestRate.Text.Replace(",", "").Trim(), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                annualRate = 2.75m;
                tbInterestRate.Text ="2.75";
            }

            try
            {
                loanTime = Convert.ToInt32(tbTerm.Text.Replace(",", "").Trim());
            }
            catch (Exception)
            {
                loanTime = 36;
                tbTerm.Text = "36";
            }

            // The rate is entered as an annual percentage, so dividing by 1200 gives the monthly
            // fraction. For example, 2.75 becomes about 0.0022917.
            monthlyRate = Convert.ToDouble(annualRate / 1200);

            // temp is (1+r)^n. It is computed in double because Math.Pow has no decimal overload,
            // then converted back to decimal.
            decimal temp = Convert.ToDecimal(Math.Pow(1 + monthlyRate, loanTime));

            try
            {
                
                 // Amortized payment P·r·(1+r)^n / ((1+r)^n − 1). For example, 20000 financed at
                 // 2.75% over 36 months gives about 579 per month. If the rate is zero, temp is 1,
                 // so the amount is spread evenly over the term instead.
                 monthlyPayment = monthlyRate == 0 ? (carPrice - downPayment - tradeIn) / loanTime
                     : ((carPrice - downPayment - tradeIn) * Convert.ToDecimal(monthlyRate) * temp) / (temp - 1);

                 if (tax > 0)
                 {
                     // Tax is applied as a percentage on top of each payment, and only when it is
                     // positive.
                     monthlyPayment = monthlyPayment + (monthlyPayment * tax) / 100;


                 }
                 // The total is the rounded-before-display payment times the term. It is not
                 // summed from rounded payments.
                 payOff = monthlyPayment * loanTime;
                 tblMonthlyPayment.Text = Math.Round(monthlyPayment, 2).ToString("c", CultureInfo.CreateSpecificCulture("en-US"));
                 tblTotalofPayment.Text = Math.Round(payOff, 2).ToString("c", CultureInfo.CreateSpecificCulture("en-US"));
                 lblTotalEmi.Content = "Total of " + loanTime + " Payment:";

                 // If no month is selected, SelectedIndex is −1, so month becomes 0 and the
                 // DateTime constructor throws inside the try.
                 var month = cmbMonth.SelectedIndex+1;
                 // Items are boxed ints added in Window_Loaded.
                 int year = Convert.ToInt32(cmbYear.SelectedItem);

                 DateTime myDate = new DateTime(year, month, 1);

                 // The payoff month is the start month plus the term. For example, January 2020
                 // plus 36 months is January 2023.
                 myDate = myDate.AddMonths(loanTime);

                 String monthname = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(myDate.Month);

                 tblPayoffDate.Text = monthname + "," + myDate.Year.ToString(); 
            
            }
            catch (Exception)
            {
                // A term of 0, for example, cannot be calculated: clear the results rather than
                // leave those of the previous inputs on screen.
                tblMonthlyPayment.Text = "";
                tblTotalofPayment.Text = "";
                tblPayoffDate.Text = "";
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Dynamically Loading Year Combobox
            for (int i = 2000; i < Math.Max(2020, DateTime.Now.Year + 1); i++)
            {
                // The list covers years from 2000 up to the later of 2019 and the current year.
                cmbYear.Items.Add(i);
            }

            // This works because the items are ints, so the current year matches by value.
            cmbYear.SelectedItem = DateTime.Now.Year;
            cmbMonth.SelectedIndex = DateTime.Now.Month - 1;

            // Results are shown for the default inputs as soon as the window opens.
            CaclulateEMI();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            tbDownPayment.Text="0";
            tbTradeInValue.Text="0";
            tbVehiclePrice.Text="0";
            tbSalesTax.Text="0";
            tbTerm.Text="36";
            tbInterestRate.Text="2.75";

            cmbMonth.SelectedIndex = DateTime.Now.Month -1; 
            // Setting Text selects the item whose text matches the year.
            cmbYear.Text =DateTime.Now.Year.ToString();

            CaclulateEMI();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start("http://www.freeware-vendor.example/");
        }
      
    }
}
