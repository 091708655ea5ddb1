/*
 * Adapts a progress delegate to the SevenZip ICodeProgress interface, forwarding each SetProgress
 * call's input and output sizes unchanged.
 */
using System;
using SevenZip;

namespace com.bribevex.Common
{
    public class CodeProgress : ICodeProgress
    {
        public readonly ProgressDelegate ProgressDelegate;

        public CodeProgress(ProgressDelegate del)
        {
            this.ProgressDelegate = del;
        }

        public void SetProgress(Int64 inSize, Int64 outSize)
        {
            this.ProgressDelegate(inSize, outSize);
        }
    }
}
