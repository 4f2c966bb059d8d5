// Part of the stand-ins, not of the driver: the one reader of standard input that feeds both the
// slide bar device hook and the COM notifier server, so that a person can type their events.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Stubs
{
    /// <summary>
    /// Reads typed lines and hands each to the stand-in named by its first word.
    /// </summary>
    internal static class StandardInput
    {
        /// <summary>
        /// Stand-ins by the first word of their lines.
        /// </summary>
        private static readonly Dictionary<string, Action<string[]>> listeners = new Dictionary<string, Action<string[]>>();

        /// <summary>
        /// Thread of the first stand-in, on which every line is handed over.
        /// </summary>
        private static SynchronizationContext context;

        /// <summary>
        /// Hand the lines that begin with word to listener; the first call starts the reader.
        /// </summary>
        /// <param name="word">First word of the stand-in's lines.</param>
        /// <param name="listener">Takes the line's words, the first word included.</param>
        public static void Listen(string word, Action<string[]> listener)
        {
            listeners[word] = listener;
            if (context != null)
            {
                return;
            }

            // Lines are posted to the creating thread, so that those typed early wait until the
            // window has joined every stand-in.
            context = SynchronizationContext.Current ?? new SynchronizationContext();
            new Thread(Read) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Read standard input until it ends.
        /// </summary>
        private static void Read()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                context.Post(state =>
                {
                    Action<string[]> listener;
                    if (words.Length == 4 && listeners.TryGetValue(words[0], out listener))
                    {
                        listener(words);
                    }
                }, null);
            }
        }
    }
}
