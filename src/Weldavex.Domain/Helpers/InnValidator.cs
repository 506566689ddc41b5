/*
 * Checks a taxpayer number's digits and check digits. IsValid rejects blank input and any length
 * other than the two Constants lengths, then sends the personal length to ValidatePerson and the
 * other length to ValidateCompany. Both reject any non-digit character. Each check digit is a
 * weighted sum modulo 11, and a remainder of 10 counts as 0.
 */
using System;

namespace Weldavex.Domain.Helpers
{
    public static class InnValidator
    {
        /// <summary>
        /// Проверяет корректность ИНН.
        /// </summary>
        /// <param name="value">ИНН, проверяемый на корректность.</param>
        /// <returns>Истина, если ИНН корректен. Ложь в противном случае.</returns>
        public static bool IsValid(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            if (value.Length != Constants.InnIpLength && value.Length != Constants.InnUlLength)
                return false;

            return value.Length switch
            {
                Constants.InnIpLength => ValidatePerson(value),
                _ => ValidateCompany(value)
            };
        }

        /// <summary>
        /// Weights the first nine digits and compares the result with the tenth. For 1234567894 the
        /// sum is 2+8+30+12+25+54+28+48+72 = 279, and 279 % 11 = 4, so it passes; 1234567890 fails.
        /// </summary>
        private static bool ValidateCompany(string value)
        {
            Span<byte> digits = stackalloc byte[Constants.InnUlLength];
            int count = 0;

            foreach (var c in value)
            {
                if (c is >= '0' and <= '9')
                {
                    // Writing by count stays within the span only because IsValid has already
                    // checked the string length.
                    digits[count] = (byte)(c - '0');
                    count++;
                }
                else
                    return false;
            }

            long sum = 0;
            int[] coefficients = { 2, 4, 10, 3, 5, 9, 4, 6, 8 };

            for (int i = 0; i < 9; i++)
            {
                sum += digits[i] * coefficients[i];
            }
            long control = sum % 11;

            if (control >= 10)
            {
                control -= 10;
            }
            return control == digits[9];
        }

        private static bool ValidatePerson(string value)
        {
            Span<byte> digits = stackalloc byte[Constants.InnIpLength];
            int count = 0;

            foreach (var c in value)
            {
                if (c is >= '0' and <= '9')
                {
                    digits[count] = (byte)(c - '0');
                    count++;
                }
                else
                    return false;
            }

            // The first check digit weights the first ten digits and must equal the eleventh; the
            // second weights the first eleven, including that check digit, and must equal the
            // twelfth.
            long n11 = 0;
            int[] c11 = { 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 };

            for (int i = 0; i < 10; ++i)
            {
                n11 += digits[i] * c11[i];
            }

            long k11 = n11 % 11;

            if (k11 >= 10)
            {
                k11 -= 10;
            }

            long n12 = 0;

            int[] c12 = { 3, 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 };
            for (int i = 0; i < 11; ++i)
            {
                n12 += digits[i] * c12[i];
            }

            long k12 = n12 % 11;

            if (k12 >= 10)
            {
                k12 -= 10;
            }

            return k11 == digits[10] && k12 == digits[11];
        }
    }
}
