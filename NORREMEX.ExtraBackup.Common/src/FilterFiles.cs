/*
 * Walks the semicolon-separated source paths of a Task and keeps the files or folders that its
 * enabled filters let through. exclude turns each source into files: a file source is itself, and
 * a folder source gives every file below it. It drops repeated full paths, ignoring case, and adds
 * up the kept lengths. excludePath does the same for a folder source and all its subfolders. Both
 * pass every candidate to Passes with a predicate, Passes walks the task's Filter list, and the
 * Match methods decide for each filter type whether an item matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace NORREMEX.ExtraBackup.Common
{
    /// <summary>
    /// Lists the files and folders of a task's sources that pass the task's enabled filters.
    /// </summary>
    public class FilterFiles
    {
        /// <summary>
        /// Every file of the task's sources that passes the filters, each once, and the sum of their lengths.
        /// </summary>
        public List<string> exclude(Task task, out long size)
        {
            // Only files that pass are counted, each once.
            size = 0;
            List<string> files = new List<string>();
            // Case-insensitive set of full paths, so a file reached through two overlapping
            // sources is listed once.
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string source in Sources(task))
            {
                // A source that is neither an existing file nor a folder contributes nothing.
                string[] found = File.Exists(source) ? new string[] { source }
                    : Directory.Exists(source) ? Directory.GetFiles(source, "*", SearchOption.AllDirectories) : new string[0];
                foreach (string file in found)
                {
                    FileInfo info = new FileInfo(file);
                    // seen.Add runs first, so a repeated file skips the filters; a file that fails
                    // the filters is still marked as seen.
                    if (seen.Add(info.FullName) && Passes(task, false, delegate(Filter f) { return MatchFile(f, info); }))
                    {
                        files.Add(info.FullName);
                        size += info.Length;
                    }
                }
            }
            return files;
        }

        /// <summary>
        /// The folders of the task's sources, each once, that pass the folder filters.
        /// </summary>
        public List<string> excludePath(Task task)
        {
            List<string> paths = new List<string>();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string source in Sources(task))
            {
                if (!Directory.Exists(source))
                    continue;
                // The source folder itself is put first so that it is tested along with its
                // subfolders.
                List<string> found = new List<string>(Directory.GetDirectories(source, "*", SearchOption.AllDirectories));
                found.Insert(0, source);
                foreach (string folder in found)
                {
                    // FullName gives the same form of path for the duplicate check and for the
                    // folder matching.
                    string path = new DirectoryInfo(folder).FullName;
                    if (seen.Add(path) && Passes(task, true, delegate(Filter f) { return MatchFolder(f, path); }))
                        paths.Add(path);
                }
            }
            return paths;
        }

        private static IEnumerable<string> Sources(Task task)
        {
            // A null list acts as empty; entries are trimmed and blanks dropped, so "a; ;b;" gives
            // a and b.
            foreach (string source in (task.TaskSourceList ?? "").Split(';'))
            {
                if (source.Trim().Length > 0)
                    yield return source.Trim();
            }
        }

        /// <summary>
        /// An enabled exclude filter that matches leaves the item out; where enabled include
        /// filters exist, one of them must match. Folders meet the folder filters only.
        /// </summary>
        private static bool Passes(Task task, bool folder, Predicate<Filter> match)
        {
            // Example with include *.doc and exclude folder tmp: a.doc under tmp fails on the
            // exclude, a.txt elsewhere fails because no include matched, and a.doc elsewhere
            // passes.
            bool hasInclude = false;
            bool included = false;
            foreach (Filter filter in task.Filters)
            {
                // Disabled filters never count. For folders, non-folder filters are skipped
                // completely, so a file-only include does not shut folders out.
                if (!filter.filter_enabled || (folder && filter.filter_type != Filter.filter_Type.folder))
                    continue;
                if (filter.filter_include)
                {
                    hasInclude = true;
                    // Once an include has matched, later includes are not evaluated, but later
                    // excludes are still checked.
                    included = included || match(filter);
                }
                else if (match(filter))
                {
                    return false;
                }
            }
            return !hasInclude || included;
        }

        private static bool MatchFolder(Filter filter, string path)
        {
            // folder_empty matches a folder with no files directly in it, whatever it holds in
            // subfolders, and folder_text is ignored.
            if (filter.folder_empty)
                return Directory.GetFiles(path).Length == 0;
            // Otherwise this is a case-insensitive substring test on the full path: "tmp" matches
            // /home/Tmp2.
            return path.IndexOf(filter.folder_text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool MatchFile(Filter filter, FileInfo file)
        {
            switch (filter.filter_type)
            {
                case Filter.filter_Type.file:
                    if (filter.file_nameMathing)
                    {
                        // The text is escaped, the escaped * and ? are turned into .* and ., and
                        // the pattern is anchored at both ends, so "*.do?" matches "report.DOC"
                        // but not "report.docx".
                        string pattern = "^" + Regex.Escape(filter.file_masked_text).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
                        return Regex.IsMatch(file.Name, pattern, RegexOptions.IgnoreCase);
                    }
                    // Without mask matching, the whole name must equal the text, ignoring case.
                    return string.Equals(file.Name, filter.file_masked_text, StringComparison.OrdinalIgnoreCase);
                case Filter.filter_Type.folder:
                    // A folder filter tested against a file looks at the file's directory.
                    return MatchFolder(filter, file.DirectoryName);
                case Filter.filter_Type.dateTime:
                    return MatchDate(filter, file);
                case Filter.filter_Type.attributes:
                    return MatchAttributes(filter, file.Attributes);
                case Filter.filter_Type.size:
                    // Units are binary, so 5 KBytes gives a limit of 5120 bytes. Low means below
                    // the limit, Medium exactly equal, and anything else above.
                    long unit = filter.size_type == Filter.size_Type.MBytes ? 1024 * 1024 : filter.size_type == Filter.size_Type.KBytes ? 1024 : 1;
                    long limit = filter.size_size * unit;
                    if (filter.size_variant == Filter.size_Variant.Low)
                        return file.Length < limit;
                    if (filter.size_variant == Filter.size_Variant.Medium)
                        return file.Length == limit;
                    return file.Length > limit;
            }
            // Any other filter type matches nothing.
            return false;
        }

        private static bool MatchDate(Filter filter, FileInfo file)
        {
            // Creation or last access time as chosen; any other variant uses the last write time.
            DateTime time = filter.datetime_variant == Filter.datetime_Variant.Created ? file.CreationTime
                : filter.datetime_variant == Filter.datetime_Variant.Last_Accessed ? file.LastAccessTime : file.LastWriteTime;
            // Relative types keep times within the last datetime_count_unit units: with days and
            // 3, a file written four days ago fails.
            DateTime now = DateTime.Now;
            switch (filter.datetime_type)
            {
                case Filter.datetime_Type.months:
                    return time >= now.AddMonths(-filter.datetime_count_unit);
                case Filter.datetime_Type.days:
                    return time >= now.AddDays(-filter.datetime_count_unit);
                case Filter.datetime_Type.hours:
                    return time >= now.AddHours(-filter.datetime_count_unit);
                case Filter.datetime_Type.minutes:
                    return time >= now.AddMinutes(-filter.datetime_count_unit);
                case Filter.datetime_Type.date_beetwin:
                    // Both ends are inclusive and the full date and time are compared.
                    return time >= filter.datetime_dateStart && time <= filter.datetime_dateEnd;
                default:
                    // The remaining types compare time of day only, inclusive: with 08:00 to
                    // 09:00, a file written at 08:30 on any date matches.
                    return time.TimeOfDay >= filter.datetime_timeStart.TimeOfDay && time.TimeOfDay <= filter.datetime_timeEned.TimeOfDay;
            }
        }

        private static bool MatchAttributes(Filter filter, FileAttributes attributes)
        {
            // Gathers the ticked attribute checkboxes into one flag mask.
            FileAttributes ticked = 0;
            if (filter.attributes_ReaadOnly) ticked |= FileAttributes.ReadOnly;
            if (filter.attributes_Archive) ticked |= FileAttributes.Archive;
            if (filter.attributes_Hidden) ticked |= FileAttributes.Hidden;
            if (filter.attributes_System) ticked |= FileAttributes.System;
            if (filter.attributes_Compressed) ticked |= FileAttributes.Compressed;
            if (filter.attributes_Encripted) ticked |= FileAttributes.Encrypted;

            // With nothing ticked, the filter matches files that have none of the six attributes.
            if (ticked == 0)
            {
                FileAttributes six = FileAttributes.ReadOnly | FileAttributes.Archive | FileAttributes.Hidden
                    | FileAttributes.System | FileAttributes.Compressed | FileAttributes.Encrypted;
                return (attributes & six) == 0;
            }
            // Otherwise any one ticked attribute is enough: with Hidden and System ticked, a file
            // that is only Hidden matches.
            return (attributes & ticked) != 0;
        }
    }
}
