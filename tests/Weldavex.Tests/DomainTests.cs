/*
 * Checks the listener domain rules. It covers whole-record validation, the SNILS control number,
 * the display helpers that format a listener in single-program and mixed-program mode, and that
 * the byte encryption helper round-trips. Each case starts from a TestData listener that is known
 * to be valid and changes one field, so a failure points at that field.
 */
using System.Text;
using Weldavex.Domain;
using Weldavex.Domain.Helpers;

namespace Weldavex.Tests;

public class DomainTests
{
    [Fact]
    public void IsValid_AcceptsCompleteListener_AndRejectsBadInnSnilsOrMissingProtocol()
    {
        Assert.True(TestData.ValidListener().IsValid());

        var badInn = TestData.ValidListener();
        // Only the last digit of the valid test INN changes, so the INN check digit no longer
        // matches and IsValid must fail on the employer alone.
        badInn.Employer.Inn = "7707083894";
        Assert.False(badInn.IsValid());

        var badSnils = TestData.ValidListener();
        // The valid SNILS ends in 95; changing it to 96 leaves the control number one off the
        // weighted sum.
        badSnils.Snils = "112-233-445 96";
        Assert.False(badSnils.IsValid());

        // Смешанный режим: у программ разные протоколы, и у одной протокола нет
        var mixed = TestData.ValidListener("Иванов", 1, 3);
        mixed.Education.ProtocolNumber = "";
        mixed.Education.Programs[0].ProtocolNumber = "П-2";
        mixed.Education.Programs[1].ProtocolNumber = "";
        // The listener-level protocol is cleared and the programs carry different protocols, so
        // the record counts as mixed mode. In that mode each program needs its own protocol: one
        // empty program protocol fails, and filling it in makes the record valid.
        Assert.True(mixed.IsMixProgramMode);
        Assert.False(mixed.IsValid());
        mixed.Education.Programs[1].ProtocolNumber = "П-3";
        Assert.True(mixed.IsValid());
    }

    /// <summary>
    /// For 112-233-445 the digits weighted 9 down to 1 give 9+8+14+12+15+12+12+8+5 = 95, which
    /// matches the control number. 94 misses by one, and the short, non-digit and null inputs
    /// return false rather than throwing.
    /// </summary>
    [Theory]
    [InlineData("112-233-445 95", true)]
    [InlineData("112-233-445 94", false)]
    [InlineData("112-233-44", false)]
    [InlineData("112-233-44a 95", false)]
    [InlineData("001-001-998 00", true)]   // до 001-001-998 контрольного числа нет
    [InlineData("123-456-789 64", true)]   // сумма 165 > 101: 165 mod 101
    [InlineData("002-229-651 00", true)]   // сумма 101: 00
    [InlineData("007-994-683 00", true)]   // сумма 201: 201 mod 101 = 100, то есть 00
    [InlineData(null, false)]
    public void SnilsValidator_ChecksControlNumber(string? snils, bool expected)
    {
        Assert.Equal(expected, SnilsValidator.IsValid(snils));
    }

    [Fact]
    public void DisplayHelpers_ShowOneValueInSingleMode_AndOnePerProgramInMixedMode()
    {
        // Both programs get the default protocol П-1 and the 15th as their date, the same as the
        // listener level, so mixed mode stays off and each helper returns one value.
        var single = TestData.ValidListener("Иванов", 3, 1);
        Assert.False(single.IsMixProgramMode);
        Assert.Equal("Иванов Иван Иванович", single.ListenerFullName());
        Assert.Equal("Иванов И. И.", single.ListenerShortName());
        Assert.Equal("Иванов Иван Иванович (112-233-445 95)", single.ListenerFullNameWithSnils());
        Assert.Equal("15.03.2024", single.AttestationDateInfo());
        Assert.Equal("П-1", single.ProtocolNumberInfo());
        Assert.Equal("Удовлетворительно", single.ResultInfo());
        Assert.StartsWith("1. Оказание первой помощи", single.ProgramInfo());
        Assert.Equal("ООО Ромашка (7707083893)", single.EmployerTitle());

        var mixed = TestData.ValidListener("Иванов", 3, 1);
        // Program 0 becomes code 3 with protocol П-3 on the 20th, so the programs now differ. The
        // helpers then join one value per program with Environment.NewLine, in program order.
        mixed.Education.Programs[0] = TestData.Program(3, "П-3", 20);
        mixed.Education.Programs[0].Completed = false;
        // With both export flags set, ExportedInfo joins the two marks with " / ".
        mixed.ExportedNso = mixed.ExportedRf = true;
        Assert.True(mixed.IsMixProgramMode);
        var nl = Environment.NewLine;
        Assert.Equal($"15.03.2024{nl}20.03.2024", mixed.AttestationDateInfo());
        Assert.Equal($"П-1{nl}П-3", mixed.ProtocolNumberInfo());
        Assert.Equal(new[] { "П-1", "П-3" }, mixed.ProtocolNumberList());
        Assert.Equal($"Удовлетворительно{nl}Неудовлетворительно", mixed.ResultInfo());
        Assert.Equal("НСО / РФ", mixed.ExportedInfo());
    }

    [Fact]
    public void CryptHelper_DecryptsWhatItEncrypted()
    {
        var text = Encoding.Unicode.GetBytes("Учебный центр ### 1");
        // The text is UTF-16 bytes. The test only checks that the output differs from the input
        // and that decrypting gives back the same bytes; it pins no particular cipher output.
        var encrypted = text.EncryptString();
        Assert.NotEqual(text, encrypted);
        Assert.Equal(text, encrypted.DecryptString());
    }
}
