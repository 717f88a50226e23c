/*
 * Holds a flag telling whether keyword generation is running. Start sets it, Stop clears it and
 * IsProcessing reads it, each under the same lock on the instance.
 */
using Brivitro.Repository.Services.Features.Keyword.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Services.Processing;
public class KeywordsBackgroundProcessing : IKeywordsBackgroundProcessing
{
    private bool isProcessing = false;
    public bool IsProcessing()
    {
        lock (this)
        {
            return isProcessing;
        }
    }

    public void Start()
    {
        lock (this)
        {
            isProcessing = true;
        }
    }

    public void Stop()
    {
        lock (this)
        {
            isProcessing = false;
        }
    }
}
