// Stand-in for the Windows Task Scheduler class library (namespace TaskScheduler) that the Studio's
// ScheduledTaskPane uses; Windows Task Scheduler can't be had here. It only registers tasks: each is
// a line in a tab-separated file (the file named by the TASKSCHEDULER_FILE environment variable, or
// TaskScheduler\Tasks.txt in the local application data folder). Nothing runs the tasks it keeps.
namespace TaskScheduler
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// When a registered task runs.
    /// </summary>
    public enum TriggerType
    {
        Once,
        Daily,
        Weekly,
    }

    /// <summary>
    /// The tasks registered on this machine.
    /// </summary>
    public class ScheduledTasks
    {
        private string _File;

        /// <summary>
        /// Opens the task store of this machine.
        /// </summary>
        public ScheduledTasks()
        {
            _File = Environment.GetEnvironmentVariable("TASKSCHEDULER_FILE");
            if (string.IsNullOrEmpty(_File))
                _File = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaskScheduler"), "Tasks.txt");
        }

        /// <summary>
        /// Gets the registered task of that name, or null when there is none.
        /// </summary>
        public Task OpenTask(string Name)
        {
            string[] line;
            if (!Read().TryGetValue(Name, out line))
                return null;
            return new Task(this, Name)
            {
                ApplicationName = line[1],
                Parameters = line[2],
                StartTime = DateTime.Parse(line[3], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                TriggerType = (TriggerType)Enum.Parse(typeof(TriggerType), line[4]),
            };
        }

        /// <summary>
        /// Makes a new task of that name; it is registered when saved.
        /// </summary>
        public Task CreateTask(string Name)
        {
            return new Task(this, Name);
        }

        /// <summary>
        /// Removes the task of that name; false when there was none.
        /// </summary>
        public bool DeleteTask(string Name)
        {
            Dictionary<string, string[]> tasks = Read();
            if (!tasks.Remove(Name))
                return false;
            Write(tasks);
            return true;
        }

        internal void Save(Task Task)
        {
            Dictionary<string, string[]> tasks = Read();
            tasks[Task.Name] = new string[] { Task.Name, Task.ApplicationName, Task.Parameters,
                Task.StartTime.ToString("o", CultureInfo.InvariantCulture), Task.TriggerType.ToString() };
            Write(tasks);
        }

        private Dictionary<string, string[]> Read()
        {
            Dictionary<string, string[]> tasks = new Dictionary<string, string[]>();
            if (File.Exists(_File))
                foreach (string line in File.ReadAllLines(_File))
                    if (line.Length > 0)
                        tasks[line.Split('\t')[0]] = line.Split('\t');
            return tasks;
        }

        private void Write(Dictionary<string, string[]> Tasks)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_File)));
            List<string> lines = new List<string>();
            foreach (string[] line in Tasks.Values)
                lines.Add(string.Join("\t", line));
            File.WriteAllLines(_File, lines.ToArray());
        }
    }

    /// <summary>
    /// One task: the program it starts, with which parameters, and when.
    /// </summary>
    public class Task
    {
        private ScheduledTasks _Store;
        private string _Name;

        internal Task(ScheduledTasks Store, string Name)
        {
            _Store = Store;
            _Name = Name;
        }

        public string Name
        {
            get { return _Name; }
        }

        public string ApplicationName { get; set; }

        public string Parameters { get; set; }

        /// <summary>
        /// The first run; Daily and Weekly repeat it at the same time of day.
        /// </summary>
        public DateTime StartTime { get; set; }

        public TriggerType TriggerType { get; set; }

        /// <summary>
        /// Registers the task, replacing any of the same name.
        /// </summary>
        public void Save()
        {
            _Store.Save(this);
        }
    }
}
