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

            // The cast to long throws OverflowException above long.MaxValue; words stop below one
            // trillion anyway.
            long integerPart = (long)Math.Floor(number);
            // Cents are truncated, not rounded: 10.999 gives 99 cents and 10.005 gives 0.
            int fractionalPart = (int)((number - integerPart) * 100);

            // Below one unit the whole part reads "Zero", so 0.5 gives "Zero and Fifty Cents".
            string words = integerPart == 0 ? "Zero" : ConvertIntegerToWords(integerPart);

            string fractional = ConvertFractionalToWords(fractionalPart);

            // With no cents the "and" part is dropped, so 20 gives "Twenty".
            string result = words + (fractional != null ? " and " + fractional : "");

            // The spaces left where a group or digit is zero, as in 100 giving "One Hundred " or
            // 20000 giving "Twenty  Thousand ", are dropped so single spaces join the words.
            return string.Join(" ", result.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        private static string ConvertIntegerToWords(long number)
        {
            // A negative number indexes ones below zero and throws.
            if (number < 10)
                return ones[number];
            if (number < 20)
                return teens[number - 10];
            // Inner spaces stay when a digit is zero: 1000 gives "One Thousand " until ToWords
            // drops them.
            if (number < 100)
                return $"{tens[number / 10]} {ones[number % 10]}";
            if (number < 1000)
                return $"{ones[number / 100]} Hundred {ConvertIntegerToWords(number % 100)}";
            if (number < 1000000)
                return $"{ConvertIntegerToWords(number / 1000)} Thousand {ConvertIntegerToWords(number % 1000)}";
            if (number < 1000000000)
                return $"{ConvertIntegerToWords(number / 1000000)} Million {ConvertIntegerToWords(number % 1000000)}";
            if (number < 1000000000000)
                return $"{ConvertIntegerToWords(number / 1000000000)} Billion {ConvertIntegerToWords(number % 1000000000)}";
            // At one trillion and above this text is returned in place of words.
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
