// Stand-in for SofTalk.exe (a speech program). The viewer starts it as `SofTalk.exe /W:<text>`;
// this stand-in prints the text after /W: on one line instead of reading it aloud.
using System;

namespace SofTalkStub
{
    internal static class Program
    {
        private const string WordSwitch = "/W:";

        private static int Main(string[] args)
        {
            // The text is not quoted by the caller, so a text with spaces arrives split over
            // several arguments: join everything from the /W: argument on with single spaces.
            int start = -1;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].StartsWith(WordSwitch, StringComparison.OrdinalIgnoreCase))
                {
                    start = i;
                    break;
                }
            }
            if (start < 0)
            {
                return 1;
            }

            string text = args[start].Substring(WordSwitch.Length);
            for (int i = start + 1; i < args.Length; i++)
            {
                text += " " + args[i];
            }

            Console.Out.WriteLine(text);
            Console.Out.Flush();
            return 0;
        }
    }
}
