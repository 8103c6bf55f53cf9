using System;

namespace MISAZO.Utility
{
    /// <summary>
    /// 棒読みちゃんのクライアント
    /// </summary>
    public class BouyomiChanClient : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
