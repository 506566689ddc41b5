/*
 * Checks a SNILS string: first its format, then its two-digit control number.
 */
using System.Linq;

namespace Weldavex.Domain.Helpers
{
    public static class SnilsValidator
    {
        // Номера до 001-001-998 выданы без контрольного числа
        private const int LastNumberWithoutControl = 1001998;

        /// <summary>
        /// Проверяет корректность СНИЛС: 11 цифр (пробелы и дефисы допускаются) и контрольное число.
        /// </summary>
        public static bool IsValid(string? value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            // Spaces and hyphens are dropped wherever they appear, so 112-233-445 95 yields 11
            // digits.
            var digits = value!.Where(c => c != ' ' && c != '-').ToArray();
            if (digits.Length != 11 || !digits.All(c => c is >= '0' and <= '9'))
                return false;

            var number = int.Parse(new string(digits, 0, 9));
            // Numbers up to the constant pass on format alone, whatever their last two digits are.
            if (number <= LastNumberWithoutControl)
                return true;

            var sum = 0;
            for (var i = 0; i < 9; i++)
            {
                sum += (digits[i] - '0') * (9 - i);
            }

            // Weights run from 9 down to 1. Example: 123-456-789 gives a sum of 165, and 165 % 101
            // = 64, so 64 is expected. Sums of 100 and 101 give 00.
            var control = sum < 100 ? sum : sum <= 101 ? 0 : sum % 101 % 100;
            return control == int.Parse(new string(digits, 9, 2));
        }
    }
}
