/*
 * Pins the exact text Filter_Name builds for each filter type, include or exclude wording and
 * option. Also checks that the string-to-enum converters ignore case and fall back to a fixed
 * default on null, empty or unknown input.
 */
using System;
using NORREMEX.ExtraBackup.Common;
using Xunit;

public class FilterTests
{
    [Fact]
    public void FilterNameForEachType()
    {
        Filter file = new Filter();
        // A new filter is an include filter on the wildcard "*.*", and a blank mask of one space
        // shows that same wildcard.
        Assert.Equal("Include files mathing the wildcard: \"*.*\".", file.Filter_Name);
        file.file_masked_text = " ";
        Assert.Equal("Include files mathing the wildcard: \"*.*\".", file.Filter_Name);
        file.file_nameMathing = false;
        file.file_masked_text = "a.txt";
        file.filter_include = false;
        Assert.Equal("Exclude file: \"a.txt\".", file.Filter_Name);
        // filter_Name must return the same text as Filter_Name.
        Assert.Equal(file.Filter_Name, file.filter_Name);

        Filter folder = new Filter { filter_type = Filter.filter_Type.folder, folder_text = "tmp" };
        Assert.Equal("Include if folder name/path contains: \"tmp\".", folder.Filter_Name);
        folder.folder_empty = true;
        // Once folder_empty is set, the folder text no longer appears in the name.
        Assert.Equal("Include empty folders.", folder.Filter_Name);

        Filter date = new Filter { filter_type = Filter.filter_Type.dateTime, datetime_count_unit = 3, datetime_type = Filter.datetime_Type.days };
        Assert.Equal("Include if file modified in the last 3 days.", date.Filter_Name);
        date.datetime_variant = Filter.datetime_Variant.Last_Accessed;
        date.datetime_type = Filter.datetime_Type.date_beetwin;
        date.datetime_dateStart = new DateTime(2020, 1, 1);
        date.datetime_dateEnd = new DateTime(2020, 2, 1);
        // Dates are formatted with string.Format's default DateTime text, so the expected string
        // follows the current culture.
        Assert.Equal(string.Format("Include if file last accessed between {0} and {1}.", date.datetime_dateStart, date.datetime_dateEnd), date.Filter_Name);

        Filter attributes = new Filter { filter_type = Filter.filter_Type.attributes };
        Assert.Equal("Include if no file attributes set.", attributes.Filter_Name);
        attributes.attributes_Hidden = attributes.attributes_ReaadOnly = attributes.attributes_Encripted = true;
        // Set attributes are listed in a fixed order and joined with " or ".
        Assert.Equal("Include if file attribute(s) set: Read-only or Hidden or Encrypted.", attributes.Filter_Name);

        Filter size = new Filter { filter_type = Filter.filter_Type.size, size_size = 5, size_type = Filter.size_Type.KBytes };
        // The two spaces after "Include" are part of the expected text.
        Assert.Equal("Include  if file size < 5 KBytes.", size.Filter_Name);
        size.size_variant = Filter.size_Variant.Heigh;
        size.size_type = Filter.size_Type.MBytes;
        Assert.Equal("Include  if file size > 5 MBytes.", size.Filter_Name);
    }

    [Fact]
    public void ConvertersFallBack()
    {
        // "SIZE" and "ftp" show that case is ignored; each "bad", null or empty input yields that
        // converter's fallback value.
        Assert.Equal(Filter.filter_Type.size, Filter.filter_Type_Converter("SIZE"));
        Assert.Equal(Filter.filter_Type.file, Filter.filter_Type_Converter(null));
        Assert.Equal(Filter.datetime_Variant.Created, Filter.datetime_variant_Converter("bad"));
        Assert.Equal(Filter.datetime_Type.date_beetwin, Filter.datetime_type_Converter(""));
        Assert.Equal(Filter.size_Variant.Heigh, Filter.size_variant_Converter("bad"));
        Assert.Equal(Filter.size_Type.MBytes, Filter.size_type_Converter("bad"));
        Assert.Equal(Task.DestinationVariant.FTP, Task.Task_destination_Converter("ftp"));
        Assert.Equal(Task.DestinationVariant.LANorLOCAL, Task.Task_destination_Converter("bad"));
    }
}
