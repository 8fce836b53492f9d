using System;
using Microsoft.FSharp.Core;

namespace AlfrescoAmpInstallerCore
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Formatter
    {
        /// <summary>
        /// Writes an Info's text as one line on standard output and an Error's text as one line on
        /// standard error.
        /// </summary>
        public static void writeMessage(Message message)
        {
            if (message is Message.Error error)
            {
                Console.Error.WriteLine(error.item);
            }
            else
            {
                Console.Out.WriteLine(((Message.Info) message).item);
            }
        }

        /// <summary>
        /// A line of text to show, tagged with the stream it belongs on.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class Message
        {
            internal Message()
            {
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static Message NewError(string item)
            {
                return new Message.Error(item);
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static Message NewInfo(string item)
            {
                return new Message.Info(item);
            }

            [Serializable]
            public class Error : Message
            {
                internal readonly string item;

                internal Error(string item)
                {
                    this.item = item;
                }
            }

            [Serializable]
            public class Info : Message
            {
                internal readonly string item;

                internal Info(string item)
                {
                    this.item = item;
                }
            }
        }
    }
}
