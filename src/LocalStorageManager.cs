/*
 * Persistent singleton that keeps a disk cache under the temporary cache path and trims it. Init
 * lists existing files oldest-first by write time and runs CheckUpdate every five seconds. Cache
 * writes a file, moves it to the list's end and marks the list dirty, and CheckUpdate does work
 * only when dirty. Trimming deletes the oldest entries beyond MaxFiles, then deletes files older
 * than ValidTime hours and those past the MaxMB budget.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;

public class LocalStorageManager : MonoBehaviour {
    /// <summary>  
    /// 多少M  
    /// </summary>  
    const int  MBYTES = 1024 * 1024; 

    public int MaxMB = 50; //最大文件占用50M  
    
    public int ValidTime = 300; //小时（大于这个时间的会被清理掉）  
    
    public int MaxFiles = 10000; //最大文件数（超过此数值的最旧文件会被清理掉）  

    public static LocalStorageManager Inst;

    private List<FileSystemInfo> m_CacheFileInfoList = new List<FileSystemInfo>();

    private string CachePath
    {
        get{return Application.temporaryCachePath + "/cachetexs";}
    }

    private bool m_Dirty = true;

    void Awake()
    {
        if(Inst != null)
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);

        Inst = this;

        Init();
    }

    void Init()
    {
        if (!Directory.Exists(CachePath))
        {
            Directory.CreateDirectory(CachePath);
        }

        DirectoryInfo folder = new DirectoryInfo(CachePath);
        FileSystemInfo[] fileList = folder.GetFileSystemInfos();

        Array.Sort(fileList, delegate(FileSystemInfo a, FileSystemInfo b) { return a.LastWriteTime.CompareTo(b.LastWriteTime); });
        m_CacheFileInfoList.Clear();
        m_CacheFileInfoList.AddRange(fileList);
        m_Dirty = true;

        InvokeRepeating("CheckUpdate",0,5);
    }

    void CheckUpdate()
    {
        if (!m_Dirty)
        {
            return;
        }
        m_Dirty = false;

        //至少保留1个对象.
        long lengths = 0;
        // With the default 50 this is 52,428,800 bytes; the product is computed as int before it
        // widens to long, so MaxMB of 2048 or more wraps.
        long maxLengths = MaxMB * MBYTES;

        while (m_CacheFileInfoList.Count > MaxFiles)
        {
            if (File.Exists(m_CacheFileInfoList[0].FullName))
            {
                File.Delete(m_CacheFileInfoList[0].FullName);
            }
            m_CacheFileInfoList.RemoveAt(0);
        }

        // Walking from the newest end means the newest files use up the size budget first, so
        // older ones are deleted.
        for (int i = m_CacheFileInfoList.Count - 1; i >= 0; i--)
        {
            FileSystemInfo fileInfo = m_CacheFileInfoList[i];

            // An entry whose file is gone is skipped but stays in the list, and adds nothing to
            // the total.
            if (!File.Exists(fileInfo.FullName))
            {
                continue;
            }

            if (DateTime.Now.Subtract(fileInfo.LastWriteTime).TotalHours > ValidTime)
            {
                File.Delete(fileInfo.FullName);
                m_CacheFileInfoList.RemoveAt(i);
            }
            else if(lengths < maxLengths)
            {
                FileInfo info = new FileInfo(fileInfo.FullName);
                lengths += info.Length;
            }
            else
            {
                File.Delete(fileInfo.FullName);
                m_CacheFileInfoList.RemoveAt(i);
            }
        }
    }

    public void Cache(string path, byte[] bytes)
    {
        try
        {
            if (!Directory.Exists(CachePath))
            {
                Directory.CreateDirectory(CachePath);
            }

            File.WriteAllBytes(path,bytes);
            FileSystemInfo fileInfo = new FileInfo(path);
            // Rewriting a path drops its old entry, so each path appears once and the list stays
            // in write order, newest last.
            m_CacheFileInfoList.RemoveAll(info => info.FullName == fileInfo.FullName);
            m_CacheFileInfoList.Add(fileInfo);
            m_Dirty = true;
        }
        catch (Exception e)
        {
            Debugger.LogError(e.StackTrace);
        }
    }

    public void Delete(string path)
    {
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch (Exception)
        {

        }
    }

    public bool ExistFile(string path)
    {
        return File.Exists(path);
    }

    public string GetCachePath(string name)
    {
        return CachePath + "/" + UniqueIdentifierTool.GetMd5Hash(name);
    }
}
