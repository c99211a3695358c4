/*
 * Describes a bitmap's pixel memory: its size, row stride, pixel format and raw pointers.
 */
using System;

namespace ComicReader
{
    public struct IBitmapData
    {
        public uint Width;

        public uint Height;

        public int Stride;

        public PixelFormatID PixelFormat;

        public IntPtr Scan0;

        public IntPtr Reserved;
    }
}
