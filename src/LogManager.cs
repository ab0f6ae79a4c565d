/*
 * When UpdateManager_CSharp's WriteLog flag is set, Start hooks AutoPackLoader.log so that
 * messages go into a list. StartLog opens a fresh UTF-8 file under LogDirPath, and Update writes
 * at most five buffered lines per frame. EndLog drains the rest, closes the file, empties the
 * buffer and removes the hook. If EngineGlobal.LuaError is set, the next Update ends logging.
 */
using UnitySolution;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class LogManager : MonoNewSingleton<LogManager>
{
    /// <summary>
    /// The most lines one WriteLog call writes.
    /// </summary>
    private static int PerFrameWriteCount = 5;
    private string logFile;
    private string logPath;
    StreamWriter writer;
    List<string> logs = new List<string>();

    void Start()
    {
        logs.Clear();
        // Buffering starts here, before StartLog, so early messages wait in logs until a writer
        // exists.
        if (MonoNewSingleton<UpdateManager_CSharp>.Instance.WriteLog)
            AutoPackLoader.log = (str) => {
                logs.Add(str);
            };
        else
            AutoPackLoader.log = null;
    }

    public void StartLog(string fileName)
    {
        if (MonoNewSingleton<UpdateManager_CSharp>.Instance.WriteLog)
        {
            logFile = fileName;
            logPath = UpdateManager_CSharp.LogDirPath + "/" + logFile;
            Debugger.LogWarning("startLog " + logPath);
            // The existing file is deleted first, so opening it in append mode still starts empty.
            if (File.Exists(logPath))
            {
                File.Delete(logPath);
            }

            writer = new StreamWriter(logPath, true, Encoding.UTF8);
        }
    }

    /// <summary>
    /// Drains the whole buffer before closing; a second call finds no writer.
    /// </summary>
    public void EndLog()
    {
        if (logFile != null)
        {
            // WriteLog returns true only when it stopped at the cap with lines left, so this loop
            // writes until the buffer is empty.
            while (WriteLog())
            {
            }
        }
        if (writer != null)
        {
            writer.Flush();
            writer.Close();
            writer = null;
        }

        logs.Clear();
        logFile = null;
        logPath = null;
		AutoPackLoader.log = null;
    }

    /// <summary>
    /// With 12 buffered lines, the first call writes 5 and returns true, the second writes 5 and
    /// returns true, and the third writes 2 and returns false. Exactly 5 lines give false on the
    /// first call.
    /// </summary>
    bool WriteLog()
    {
        if (logFile != null && writer != null)
        {
            int count = 0;
            while (logs.Count > 0)
            {
                if (count >= PerFrameWriteCount)
                {
                    return true;
                }
                var msg = logs[0];
                // Taking index 0 writes lines oldest first.
                logs.RemoveAt(0);
                writer.WriteLine(msg);
                count++;
            }
        }

        return false;
    }

    void Update()
    {
        if (EngineGlobal.LuaError)
        {
            // EndLog also removes the AutoPackLoader hook, so nothing more is buffered after a Lua
            // error.
            EndLog();
            return;
        }
        WriteLog();
    }

    private void OnDestroy()
    {
        EndLog();
    }
}
