/*
 * Event arguments holding one integer, ProgressMax, set by the constructor and writable afterwards
 * through its public setter.
 */
using System;

namespace Brivitro.Data.EventArgsDef
{
    internal class InitializeSavingProgressEventArgs : EventArgs
    {
        public InitializeSavingProgressEventArgs(int progressMax)
        {
            ProgressMax = progressMax;
        }

        public int ProgressMax { get; set; }
    }
}
