/*
 * Declares a MarshalByRefObject with three AddTalkTask overloads, ClearTalkTasks, SkipTalkTask and
 * a write-only Pause setter; every body is empty, so calls on a local instance have no effect.
 */
namespace MISAZO.Utility
{
    using System;
    using System.Runtime.InteropServices;

    public class BouyomiChanRemoting : MarshalByRefObject
    {
        public void AddTalkTask(string sTalkText)
        {
        }

        public void AddTalkTask(string sTalkText, int iSpeed, int iVolume, int vType)
        {
        }

        public void AddTalkTask(string sTalkText, int iSpeed, int iTone, int iVolume, int vType)
        {
        }

        public void ClearTalkTasks()
        {
        }

        public void SkipTalkTask()
        {
        }

        /// <summary>
        /// The bool argument is marshaled as a single unsigned byte.
        /// </summary>
        public bool Pause { [param: MarshalAs(UnmanagedType.U1)] set { } }
    }
}
