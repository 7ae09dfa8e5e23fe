/*
 * Plain model pairing a currency code and description with a decimal rate.
 */
namespace LANVIRIA.Models
{
    public class ExchangeRate
    {
        public int Id { get; set; }
        public string Currency { get; set; }
        public string CurrencyDesc { get; set; }
        public decimal  Rate { get; set; }

        /// <summary>
        /// "new" hides object.ToString instead of overriding it, so only calls typed as
        /// ExchangeRate use it; Currency "X" with Rate 1.5 gives "X 1.5".
        /// </summary>
        public new string ToString()
        {
            return Currency + " " + Rate;
        }
    }
}
