/*
 * Downloads a URL with WebClient to path plus ".data" and records progress in public fields. On
 * completion it checks the size and renames the file to path, then calls onComplete and sets
 * isComplete.
 */
using System;
using System.ComponentModel;
using System.Net;
using UnityEngine;

public class ThreadDownloadFile {
    const string ext = ".data";

    public bool isComplete = false;
    public int progress = 0;
    /// <summary>
    /// Stays -1 if no progress event arrives, which skips the size check; otherwise a transfer of
    /// 500 out of 1000 bytes ends with an error.
    /// </summary>
    public long fileSize = -1;
    public long bytesReceived = 0;
    public string error = null;
    public string url;
    public string path;

    protected MessageFunc callback;
    protected WebClient client;

    public ThreadDownloadFile(string url, string path, MessageFunc onComplete = null) {
        this.url = url;
        this.path = path;

        Util.CreateDirectory(path);

        client = new WebClient();
        client.DownloadProgressChanged += (object sender, DownloadProgressChangedEventArgs e) =>{
            progress = e.ProgressPercentage;
            fileSize = e.TotalBytesToReceive;
            bytesReceived = e.BytesReceived;
        };
        client.DownloadFileCompleted += (object sender, AsyncCompletedEventArgs e) => {
            if (e.Error != null) {
                error = e.Error.Message;
            } else if (e.Cancelled) {
                error = "Cancelled";
            } else if (fileSize >= 0 && bytesReceived != fileSize){
                error = "bytesReceived != fileSize";
            }
			if (error == null) {
				Util.RenameFile(path + ext, path);
				if (Util.HasFile(path) == false)
					error = "RenameFile error";
			}

            // onComplete runs before isComplete is set, so a poller sees completion only after the
            // callback has returned.
            if (onComplete != null) {
				MessageCenter.Call (onComplete, this);
            }
            isComplete = true;
            client.Dispose();
        };

        client.DownloadFileAsync(new Uri(url), path + ext);
    }
}
