using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ZentaNor.App_Code;

namespace ZentaNor.Scheduler
{
    /// <summary>
    /// Containers live in ApplicationSettings.ApplicationPath_TasksDirectory, one "Name.xml" each. The
    /// command line names one by its path relative to ApplicationDataPath, e.g. "Tasks\Task1.xml".
    /// </summary>
    public static class ContainersFilesHelper
    {
        /// <summary>
        /// Relative path of the container file for a task name, as passed after -container.
        /// </summary>
        public static string GetContainerPath(string name)
        {
            string tasksFolder = ApplicationSettings.ApplicationPath_TasksDirectory.Substring(ApplicationSettings.ApplicationDataPath.Length + 1);
            return tasksFolder + "\\" + name + ".xml";
        }

        public static string GetContainerFile(string name)
        {
            return ApplicationSettings.ApplicationPath_TasksDirectory + "\\" + name + ".xml";
        }

        public static TaskPostsContainer GetContainer(string path)
        {
            return load(ApplicationSettings.ApplicationDataPath + "\\" + path);
        }

        public static List<TaskPostsContainer> GetContainers()
        {
            var containers = new List<TaskPostsContainer>();
            if (Directory.Exists(ApplicationSettings.ApplicationPath_TasksDirectory))
            {
                foreach (string file in Directory.GetFiles(ApplicationSettings.ApplicationPath_TasksDirectory, "*.xml"))
                {
                    containers.Add(load(file));
                }
            }
            return containers;
        }

        /// <summary>
        /// A container that was never loaded has no name and no file.
        /// </summary>
        public static void SaveContainer(string name, TaskPostsContainer container)
        {
            if (name == null)
            {
                return;
            }
            Directory.CreateDirectory(ApplicationSettings.ApplicationPath_TasksDirectory);
            XmlSerializer ser = new XmlSerializer(typeof(TaskPostsContainer));
            using (FileStream fs = new FileStream(GetContainerFile(name), FileMode.Create, FileAccess.Write, FileShare.None))
            {
                ser.Serialize(fs, container);
            }
        }

        static TaskPostsContainer load(string file)
        {
            XmlSerializer ser = new XmlSerializer(typeof(TaskPostsContainer));
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return (TaskPostsContainer)ser.Deserialize(fs);
            }
        }
    }
}
