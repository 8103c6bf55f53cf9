// Stand-in for 棒読みちゃん's remoting object (BouyomiChan). The viewer's copy of this class
// (src/MISAZO/Utility/BouyomiChanRemoting.cs, assembly NiconamaCommentViewer) has empty bodies:
// calls made through its proxy run here. Mono's remoting matches the client's type to the served
// object by full type name only, so this class keeps the same namespace and name and the same
// AddTalkTask signatures; instead of speaking, each text is printed on one line.
using System;

namespace MISAZO.Utility
{
    public class BouyomiChanRemoting : MarshalByRefObject
    {
        public void AddTalkTask(string sTalkText)
        {
            Print(sTalkText);
        }

        public void AddTalkTask(string sTalkText, int iSpeed, int iVolume, int vType)
        {
            Print(sTalkText);
        }

        public void AddTalkTask(string sTalkText, int iSpeed, int iTone, int iVolume, int vType)
        {
            Print(sTalkText);
        }

        private static readonly object PrintLock = new object();

        private static void Print(string text)
        {
            // Calls may arrive on several channel threads at once.
            lock (PrintLock)
            {
                Console.Out.WriteLine(text);
                Console.Out.Flush();
            }
        }
    }
}
