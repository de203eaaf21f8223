// Stand-in for the Windows Task Scheduler, which can't be had here: only the members that
// part 003 calls, working on a folder of <name>.job files (as Task Scheduler 1.0 keeps its
// tasks) under the user's local application data folder, in "Tasks".
using System;
using System.IO;

namespace TaskScheduler
{
    /// <summary>
    /// The scheduled tasks of this machine.
    /// </summary>
    public class ScheduledTasks : IDisposable
    {
        /// <summary>
        /// The folder that holds the .job files.
        /// </summary>
        public static string Folder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Tasks"); }
        }

        private static string JobFile(string name)
        {
            return Path.Combine(Folder, name + ".job");
        }

        /// <summary>
        /// Opens the task of that name, or returns null when there is none.
        /// </summary>
        public Task OpenTask(string name)
        {
            if (!File.Exists(JobFile(name)))
                return null;
            return new Task(File.Open(JobFile(name), FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
        }

        /// <summary>
        /// Deletes the task of that name; false when there is none.
        /// </summary>
        public bool DeleteTask(string name)
        {
            if (!File.Exists(JobFile(name)))
                return false;
            File.Delete(JobFile(name));
            return true;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// An opened scheduled task.
    /// </summary>
    public class Task
    {
        private Stream job;

        internal Task(Stream job)
        {
            this.job = job;
        }

        /// <summary>
        /// Releases the task's file.
        /// </summary>
        public void Close()
        {
            job.Close();
        }
    }
}
