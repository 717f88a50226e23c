namespace Brivitro.Web.Installer.DataModels;

/// <summary>How much of a download has arrived; Percentage runs from 0 to 100.</summary>
public class DownloadProgress
{
    public DownloadProgress(long bytesReceived, long totalBytesToReceive)
    {
        BytesReceived = bytesReceived;
        TotalBytesToReceive = totalBytesToReceive;
    }

    public long BytesReceived { get; }

    public long TotalBytesToReceive { get; }

    public int Percentage => TotalBytesToReceive <= 0 ? 0 : (int)(BytesReceived * 100 / TotalBytesToReceive);
}
