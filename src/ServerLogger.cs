/*
 * Collects error reports in a queue and uploads them to the main server as POST requests. The
 * static e and error methods only enqueue on the singleton instance. Update then drains the queue
 * by building a text loader with the user, device, error and platform fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CasualLib;

public class ServerErrorLogInfo
{
    public string Message = string.Empty;
    public string Type = string.Empty;
    public string Content = string.Empty;

    public ServerErrorLogInfo()
    {
    }
}

public class ServerLogger : Singleton<ServerLogger>
{
    private Queue<ServerErrorLogInfo> serverErrorLogQueue = new Queue<ServerErrorLogInfo>();

    public ServerLogger()
    {
    }

    private void Update()
    {
        // At most one entry is sent per frame, so a burst of errors is spread over several frames.
        if(serverErrorLogQueue.Count != 0)
        {
            ServerErrorLogInfo info = serverErrorLogQueue.Dequeue();

            WwwTextLoader textLoader = WwwTextLoader.Create();
            textLoader.Setup.BaseUrl = MainServer.Url + "log/WriteErrorLog";
            textLoader.Setup.Post.Add("MemberID", PlayerPropertiy.UserId);
            textLoader.Setup.Post.Add("DeviceID", SystemInfo.deviceUniqueIdentifier);
            textLoader.Setup.Post.Add("ErrorLog", info.Content);
            textLoader.Setup.Post.Add("ExceptionMessage", info.Message);
            textLoader.Setup.Post.Add("ErrorType", info.Type);
            textLoader.Setup.Post.Add("Platform", Platform());
            textLoader.Load();
        }
    }

    public static void e(System.Exception e)
    {
        ServerErrorLogInfo info = new ServerErrorLogInfo();
        info.Message = e.Message;
        info.Content = e.StackTrace;
        info.Type = e.Source;
        error(info);
    }

    public static void error(ServerErrorLogInfo log)
    {
        instance.serverErrorLogQueue.Enqueue(log);
    }

    static string Platform()
    {
        string str = "Others_";

        if (Application.platform == RuntimePlatform.Android)
        {
            str = "Android_";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            str = "IOS_";
        }

        // Example: an Android device yields "Android_" followed by model, name and device type
        // joined by underscores; any platform other than Android or iPhone gets "Others_".
        str = str + SystemInfo.deviceModel + "_" + SystemInfo.deviceName + "_" + SystemInfo.deviceType;
        return str;
    }
}
