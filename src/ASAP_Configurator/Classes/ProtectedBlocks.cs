using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace ASAP_Configurator.Classes
{
    /// <summary>
    /// The protected blocks of one run of a flattened step routine, kept the way try/catch/finally
    /// keep them. A block covers the states First..Last; its Entry is the first step of its
    /// clean-up, or of its handler when Handler is set. Blocks are listed innermost first.
    /// </summary>
    internal sealed class ProtectedBlocks
    {
        private readonly (int First, int Last, int Entry, bool Handler)[] blocks;
        private readonly Queue<int> cleanups = new Queue<int>();
        private int target;
        private Exception pending;

        public ProtectedBlocks(params (int First, int Last, int Entry, bool Handler)[] blocks)
        {
            this.blocks = blocks;
        }

        /// <summary>
        /// A step at <paramref name="from"/> leaves for <paramref name="to"/>: the clean-ups of the
        /// blocks left run first, innermost first. Returns the state to run next.
        /// </summary>
        public int Leave(int from, int to)
        {
            cleanups.Clear();
            pending = null;
            target = to;
            foreach (var block in blocks)
            {
                if (Covers(block, from) && !Covers(block, to) && !block.Handler)
                {
                    cleanups.Enqueue(block.Entry);
                }
            }
            return EndCleanup();
        }

        /// <summary>
        /// A step at <paramref name="from"/> threw: the clean-ups of the blocks around it run until
        /// a block's handler takes the exception (handed on in <paramref name="caught"/>); with no
        /// handler the exception goes on once the clean-ups are done.
        /// </summary>
        public int Throw(int from, Exception error, ref Exception caught)
        {
            cleanups.Clear();
            pending = error;
            foreach (var block in blocks)
            {
                if (!Covers(block, from))
                {
                    continue;
                }
                if (block.Handler)
                {
                    pending = null;
                    caught = error;
                    target = block.Entry;
                    break;
                }
                cleanups.Enqueue(block.Entry);
            }
            return EndCleanup();
        }

        /// <summary>
        /// A clean-up block has ended: the next clean-up, else where the run goes on.
        /// </summary>
        public int EndCleanup()
        {
            if (cleanups.Count > 0)
            {
                return cleanups.Dequeue();
            }
            if (pending != null)
            {
                ExceptionDispatchInfo.Throw(pending);
            }
            return target;
        }

        private static bool Covers((int First, int Last, int Entry, bool Handler) block, int state)
        {
            return block.First <= state && state <= block.Last;
        }
    }
}
