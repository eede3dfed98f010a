/*
 * Persistent singleton that hooks Unity's log callback and appends every message, with type and
 * timestamp, to game_log.txt in the persistent data path. It reports each new stack trace from an
 * entry that is neither a Log nor a Warning through LocalPlayerDatabase. It tracks the file size
 * in memory, seeded from the file at startup, and halves the file before a write once that count
 * is too large. Any exception during handling is swallowed.
 */
using System;
using UnityEngine;
using System.Text;
using System.IO;
using System.Collections.Generic;

public class ErrorLogger : MonoBehaviour
{
    private StringBuilder m_SB = new StringBuilder();

    public static ErrorLogger Inst;
    private static HashSet<string> m_ErrorHash = new HashSet<string>();
    private string LogFilePath;

    const int LogFileReferenceSize = 200 * 1024;
    /// <summary>
    /// Grows by the log and stack trace lengths of each entry; TryShrinkLogFile compares it with
    /// LogFileReferenceSize.
    /// </summary>
    private int m_CacheLogFileSize;

    private void Awake()
    {
        if (Inst != null)
        {
            Destroy(this.gameObject);
            return;
        }

        Inst = this;

        Application.logMessageReceived += OnLogMessageReceived;
        DontDestroyOnLoad(this.gameObject);

        EnableLogFile = true;
        LogFilePath = Application.persistentDataPath + "/game_log.txt";
        if (File.Exists(LogFilePath))
        {
            var fileInfo = new FileInfo(LogFilePath);
            m_CacheLogFileSize = (int)fileInfo.Length;
        }

        // The start marker goes through the same handler as any other message, so it is written to
        // the file.
        OnLogMessageReceived("Game Start///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////", string.Empty, LogType.Log);
    }

    public bool EnableLogFile
    {
        set;
        get;
    }

    private void OnLogMessageReceived(string log, string stackTrace, LogType type)
    {
        // Logging from inside this handler, such as from the report call, would re-enter it; the
        // flag makes such calls return at once.
        if (m_RecursiveGuard)
            return;
        m_RecursiveGuard = true;
        try
        {
            //写入日志文件.
            if (EnableLogFile)
            {
                TryShrinkLogFile();

                m_SB.Length = 0;
                m_SB.Append(type);
                m_SB.Append(":");
                m_SB.Append(UtcTimeStamp.NowDateTime.ToString("U")).AppendLine();
                m_SB.AppendLine(log);
                m_SB.AppendLine(stackTrace);

                m_CacheLogFileSize += log.Length + stackTrace.Length;
                File.AppendAllText(LogFilePath, m_SB.ToString());
            }

            //数据上报.
            if (type != LogType.Warning && type != LogType.Log)
                if (!m_ErrorHash.Contains(stackTrace))
                {
                    m_ErrorHash.Add(stackTrace);
                    LocalPlayerDatabase.ReportEvent(GameMessages.Event.ERROR_QUIT, log, stackTrace);
                }
        }
        catch (Exception)
        {
        }

        m_RecursiveGuard = false;
    }

    private bool m_RecursiveGuard = false;

    /// <summary>
    /// 尝试缩小日志文件.
    /// </summary>
    private void TryShrinkLogFile()
    {
        // Shrinking starts above 409,600 counted characters; a 500,000-character file, for
        // example, keeps its last 250,000.
        if (m_CacheLogFileSize > LogFileReferenceSize * 2 && File.Exists(LogFilePath))
        {
            string logText = File.ReadAllText(LogFilePath);
            logText = logText.Substring(logText.Length / 2);//拆半.
            File.WriteAllText(LogFilePath, logText);
            m_CacheLogFileSize = logText.Length;
        }
    }
}
