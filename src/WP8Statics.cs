/*
 * Static bridge from game code to externally supplied platform handlers. Each public method raises
 * one static event only when a handler is subscribed, and otherwise does nothing. FireOpenFile
 * returns an empty array instead when no handler is subscribed. Data travels in the EventHandler
 * sender argument, while EventArgs is always null.
 */
using System;
using UnityEngine;

#region WP8Statics

public static class WP8Statics
{
    /// <summary>
    /// Subscribers receive the target file name and the full byte content to write.
    /// </summary>
    public delegate void FileSaveDelegate(string file, byte[] content);
    
    public delegate byte[] FileLoadDelegate(string file);

    #region Events

    public static event EventHandler OpenUrlHandle;
    public static event EventHandler OpenAppHandle;
    public static event EventHandler OpenProAppHandle;
    public static event EventHandler EnableAdHandle;
    public static event EventHandler DisableAdHandle;
    public static event EventHandler SearchVendorHandle;
    public static event FileSaveDelegate FileSaveHandle;
    public static event FileLoadDelegate FileLoadHandle;

	#endregion

    #region Methods

    /// <summary>
    /// The URL is passed as the sender object, so a subscriber must cast sender to string to read
    /// it.
    /// </summary>
    public static void FireOpenUrl(string url)
    {
        if (OpenUrlHandle != null)
        {
            OpenUrlHandle(url, null);
        }
    }

    public static void FireOpenApp()
    {
        if (OpenAppHandle != null)
        {
            OpenAppHandle(null, null);
        }
    }

    public static void FireOpenProApp(string url)
    {
        if (OpenProAppHandle != null)
        {
            OpenProAppHandle(url, null);
        }
    }

    public static void FireSaveFile(string file, byte[] content)
    {
        if (FileSaveHandle != null)
        {
            FileSaveHandle(file, content);
        }
    }

    public static byte[] FireOpenFile(string file)
    {
        if (FileLoadHandle != null)
        {
            return FileLoadHandle(file);
        }
        // With no loader subscribed, callers get an empty array rather than null, so a Length
        // check is enough.
        return new byte[]{};
    }

    public static void EnableAd()
    {
        if (EnableAdHandle != null)
        {
            EnableAdHandle(null, null);
        }
    }

    public static void DisableAd()
    {
        if (DisableAdHandle != null)
        {
            DisableAdHandle(null, null);
        }
    }

    public static void SearchVendor()
    {
        if (SearchVendorHandle != null)
        {
            // The vendor name is read from AppScript at each call and passed as sender.
            SearchVendorHandle(AppScript.vendorName, null);
        }
    }

	#endregion
}

#endregion
