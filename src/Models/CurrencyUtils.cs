using System;

namespace LANVIRIA.Models
{
    /// <summary>
    /// Writes an amount in English words for invoices, for example 1234.5 gives "One Thousand Two
    /// Hundred Thirty Four and Fifty Cents".
    /// </summary>
    public class CurrencyUtils
    {
        private static readonly string[] ones = { "", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };
        private static readonly string[] teens = { "Ten", "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
        private static readonly string[] tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };
     
        // Default method: no currency label
        public static string ToWords(decimal number)
        {
            if (number == 0)
                return "Zero";

            // The cast to int throws OverflowException above int.MaxValue; words stop at
            // 999,999,999 anyway.
            int integerPart = (int)Math.Floor(number);
            // Cents are truncated, not rounded: 10.999 gives 99 cents and 10.005 gives 0.
            int fractionalPart = (int)((number - integerPart) * 100);

            string words = ConvertIntegerToWords(integerPart);

            string fractional = ConvertFractionalToWords(fractionalPart);

            // With no cents the "and" part is dropped, so 20 gives "Twenty".
            string result = words + (fractional != null ? " and " + fractional : "");

            // Trim removes the trailing space left when the last group ends in zero, as in 100
            // giving "One Hundred ".
            return result.Trim();
        }

        private static string ConvertIntegerToWords(int number)
        {
            // A negative number indexes ones below zero and throws.
            if (number < 10)
                return ones[number];
            if (number < 20)
                return teens[number - 10];
            // Inner spaces stay when a digit is zero: 1000 gives "One Thousand " before the trim.
            if (number < 100)
                return $"{tens[number / 10]} {ones[number % 10]}";
            if (number < 1000)
                return $"{ones[number / 100]} Hundred {ConvertIntegerToWords(number % 100)}";
            if (number < 1000000)
                return $"{ConvertIntegerToWords(number / 1000)} Thousand {ConvertIntegerToWords(number % 1000)}";
            if (number < 1000000000)
                return $"{ConvertIntegerToWords(number / 1000000)} Million {ConvertIntegerToWords(number % 1000000)}";
            // At one billion and above this text is returned in place of words.
            return "Number out of range";
        }

        private static string ConvertFractionalToWords(int number)
        {
            if (number == 0)
                return null;

            if (number < 10)
                return $"{ones[number]} Cents";
            if (number < 20)
                return $"{teens[number - 10]} Cents";

            return $"{tens[number / 10]} {ones[number % 10]} Cents";
        }
    }

}
