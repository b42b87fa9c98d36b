/*
 * Reads command-line switches into the static CLToolTasksConfig settings and removes scheduler
 * triggers on request. Each switch is found by its first exact occurrence, and its values are the
 * arguments that follow it. An empty argument array changes nothing.
 */
using ZentaNor.Scheduler;
using System;

namespace ZentaNor.App_Code
{
    public static class ParametersParser
    {
        public static void Parse(string[] parameters)
        {
            if (parameters.Length != 0)
            {
                int indexMaster = Array.IndexOf(parameters, "-master");
                int indexLogin = Array.IndexOf(parameters, "-login");
                int indexContainer = Array.IndexOf(parameters, "-container");
                int indexDeletion = Array.IndexOf(parameters, "-delete");
                int indexRescheduled = Array.IndexOf(parameters, "-rescheduled");

                if (indexLogin > -1)
                {
                    // -login expects domain, login and password as the next three arguments, in
                    // that order.
                    CLToolTasksConfig.Domain = parameters[indexLogin + 1];
                    CLToolTasksConfig.Login = parameters[indexLogin + 2];
                    CLToolTasksConfig.Password = parameters[indexLogin + 3];
                    CLToolTasksConfig.MayBeLogged = true;
                }

                if (indexMaster > -1)
                {
                    CLToolTasksConfig.Master = parameters[indexMaster + 1];
                }

                if (indexContainer > -1)
                {
                    // The container is loaded from the file named after -container and is then
                    // marked Waiting and allowed to start.
                    CLToolTasksConfig.Container = ContainersFilesHelper.GetContainer(parameters[indexContainer + 1]);
                    CLToolTasksConfig.Container.Status = "Waiting"; 
					CLToolTasksConfig.MayBeStarted = true;
                    // -delete acts only together with -container. The trigger removed is the
                    // container file name without .xml, so cars.xml removes trigger cars.
                    if(indexDeletion > -1)
                        CLToolScheduler.DeleteTrigger(parameters[indexContainer + 1].Replace(".xml", "")); // batch command without suffix            
                }
                if (indexRescheduled > -1)
                {
                    CLToolScheduler.DeleteTrigger("rescheduledTask");
                }
            }
        }
    }
}
