/*
 * Keeps the application to one running instance. The first process listens on an IPC channel
 * named after the application and publishes a proxy object on it. A later launch finds the channel
 * taken (RemotingException on Windows; under Mono an InvalidOperationException, wrapped in a
 * TargetInvocationException), passes its command-line arguments to that object and exits; the
 * first process then raises the callback with them on a thread of its own.
 */
using System;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;

namespace ZentaNor.App_Code
{
    static class ApplicationInstanceManager
    {
        /// <summary>
        /// True in the first instance; a later instance does not return.
        /// </summary>
        public static bool CreateSingleInstance(string name, EventHandler<InstanceCallbackEventArgs> callback)
        {
            InstanceProxy.CommandLineArgs = Environment.GetCommandLineArgs().Skip(1).ToArray();
            IpcServerChannel serverChannel;
            try
            {
                serverChannel = new IpcServerChannel(name, name);
            }
            catch (Exception ex) when (ex is RemotingException || (ex.InnerException ?? ex) is InvalidOperationException)
            {
                InstanceProxy.IsFirstInstance = false;
                ChannelServices.RegisterChannel(new IpcClientChannel(), false);
                InstanceNotifier first = (InstanceNotifier)Activator.GetObject(typeof(InstanceNotifier), "ipc://" + name + "/" + name);
                first.SetCommandLineArgs(false, InstanceProxy.CommandLineArgs);
                first.Notify();
                Environment.Exit(0);
                return false;
            }
            InstanceProxy.IsFirstInstance = true;
            ChannelServices.RegisterChannel(serverChannel, false);
            RemotingServices.Marshal(new InstanceNotifier(callback), name);
            return true;
        }

        /// <summary>
        /// The object published by the first instance; it lives as long as the process.
        /// </summary>
        class InstanceNotifier : InstanceProxy
        {
            private EventHandler<InstanceCallbackEventArgs> callback;

            public InstanceNotifier(EventHandler<InstanceCallbackEventArgs> callback)
            {
                this.callback = callback;
            }

            public override object InitializeLifetimeService()
            {
                return null;
            }

            /// <summary>
            /// Returns at once, so the later launch need not wait for the callback (which may
            /// show forms). A failure in the callback is logged rather than ending this process.
            /// </summary>
            public void Notify()
            {
                InstanceCallbackEventArgs args = new InstanceCallbackEventArgs(IsFirstInstance, CommandLineArgs);
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        callback(this, args);
                    }
                    catch (Exception ex)
                    {
                        LogController.AddError(ex);
                    }
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
