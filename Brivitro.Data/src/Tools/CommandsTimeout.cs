namespace Brivitro.Data.Tools
{
    public class CommandsTimeout
    {
        /// <summary>
        /// In seconds; shared and writable, so changing it affects configurations built afterwards.
        /// </summary>
        public static int Timeout = 120; //SQL command timeout
    }
}
