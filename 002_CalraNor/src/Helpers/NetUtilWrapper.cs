/*
 * Stops or starts a Windows service by name and waits up to 30 seconds for it to reach the target
 * state. Any failure, including a timeout or an unknown service name, is rethrown as a plain
 * Exception. Its message is "Failed: " plus the original message, and the original exception is
 * not attached as the inner exception.
 */
using System;
using System.ServiceProcess;

namespace CalraNor.Helpers
{
    class NetUtilWrapper
    {
        public static void Stop(string servicename)
        {
            using ServiceController controller = new ServiceController();
            controller.ServiceName = servicename;
            try
            {
                // Checking the status first makes the call do nothing when the service is already
                // stopped.
                if (controller.Status != ServiceControllerStatus.Stopped)
                {
                    controller.Stop();
                    TimeSpan span = new TimeSpan(0, 0, 30);
                    controller.WaitForStatus(ServiceControllerStatus.Stopped, span);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Failed: " + e.Message);
            }
        }

        public static void Start(string servicename)
        {
            using ServiceController controller = new ServiceController(servicename);
            try
            {
                TimeSpan span = new TimeSpan(0, 0, 30);
                // Likewise, a service already running is left alone and no wait takes place.
                if (controller.Status != ServiceControllerStatus.Running)
                {
                    controller.Start();
                    controller.WaitForStatus(ServiceControllerStatus.Running, span );
                }
            }
            catch (Exception e)
            {
                throw new Exception("Failed: " + e.Message);
            }
        }
    }
}
