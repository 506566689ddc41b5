/*
 * Reads a file of education centres: decrypts its bytes with CryptHelper, decodes them as UTF-16
 * and splits the text on line feeds. Lines are grouped into records; a record starts at a line
 * whose first 36 characters parse as a Guid, and the lines that follow are joined to it with
 * spaces. Each record is parsed as an id and a name separated by " ### ". Records that fail to
 * parse are dropped without an error.
 */
using System.Text;
using Weldavex.Common.Services;
using Weldavex.Domain;
using Weldavex.Domain.Helpers;

namespace Weldavex.Core.Services.Impl;

public class ImportCentersService : IImportCentersService
{
    public IEnumerable<EducationCenter> ReadCenters(string filepath)
    {
        var bytes = File.ReadAllBytes(filepath);
        var decrypted = CryptHelper.DecryptString(bytes);
        // Splitting on "\n" alone leaves any "\r" at the end of a line inside the record text.
        var lines = Encoding.Unicode.GetString(decrypted).Split(new string[] { "\n" }, StringSplitOptions.None);

        var builder = new StringBuilder();
        var centers = new List<EducationCenter>();
        foreach (var line in lines)
        {
            if (string.IsNullOrEmpty(line))
                continue;

            // Text before the first Guid line forms a record of its own, which is usually dropped
            // because its first field is not a Guid.
            if (IsBegin(line) && builder.Length > 0)
            {
                TryAddEducationCenter(centers, builder);
                builder.Clear();
            }

            // Every line gets a trailing space, so "id ### Centre" followed by "North" yields the
            // name "Centre North " with a trailing space.
            builder.Append($"{line} ");
        }

        if (builder.Length > 0)
            TryAddEducationCenter(centers, builder);

        return centers;
    }

    private void TryAddEducationCenter(List<EducationCenter> centers, StringBuilder buffer)
    {
        if (TryParseEducationCenter(buffer.ToString(), out EducationCenter? center))
            centers.Add(center);
    }

    private bool IsBegin(string line)
    {
        return line.Length >= 36 && Guid.TryParse(line.Substring(0, 36), out _);
    }

    private bool TryParseEducationCenter(string line, out EducationCenter? center)
    {
        // Fields after the second are ignored; a bad Guid in the first field throws inside the try
        // and ends in a false return.
        var split = line.Split(new string[] { " ### " }, StringSplitOptions.None);
        if (split.Length >= 2)
        {
            try
            {
                center = new EducationCenter()
                {
                    Id = Guid.Parse(split[0]),
                    Name = split[1]
                };

                return true;
            }
            catch
            {

            }
        }

        center = null;
        return false;
    }
}
