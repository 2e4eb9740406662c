/*
 * Adds and strips a five-byte length header on byte arrays, and compresses or decompresses streams
 * with zlib into in-memory streams. Both stream methods return null if anything throws.
 */
using System.IO;
using zlib;
using System;
using System.Linq;
using System.Collections.Generic;

namespace DBUtility
{
public static partial class CompressHelper {
    private static byte[] AddFileHeader(byte[] bytes, int length) {
        // The length is split into base-256 digits, lowest first in the header; for example, 300
        // gives size4=44 and size3=1, so the header is 44,1,0,0,0.
        int size1 = length / (256 * 256 * 256);
        int size2 = (length - size1 * (256 * 256 * 256)) / (256 * 256);
        int size3 = (length - size1 * (256 * 256 * 256) - size2 * (256 * 256)) / (256);
        int size4 = length - size1 * (256 * 256 * 256) - size2 * (256 * 256) - size3 * (256);
        byte[] lb = new byte[] { (byte)99, (byte)7, (byte)8, (byte)15, (byte)0 };
        lb[0] = Convert.ToByte(size4.ToString(), 10);
        lb[1] = Convert.ToByte(size3.ToString(), 10);
        lb[2] = Convert.ToByte(size2.ToString(), 10);
        lb[3] = Convert.ToByte(size1.ToString(), 10);

        Byte[] resultbytes = lb.Concat(bytes).ToArray();//调用Enumarable类静态方法
        bytes = null;
        return (resultbytes);
    }
    private static byte[] RemoveFileHeader(byte[] bytes) {
        List<byte> list = bytes.ToList();
        // Throws if the array holds fewer than five bytes.
        list.RemoveRange(0, 5);
        return list.ToArray();
    }
    public static Stream CompressStream(Stream SourceStream) {

        try {
            MemoryStream outStream = new MemoryStream();
            // A level of -1 selects zlib's default compression.
            ZOutputStream outZStream = new ZOutputStream(outStream, -1);
            CopyStream(SourceStream, outZStream);
            outZStream.finish();
            // Rewinds so callers read from the start.
            outStream.Position = 0;
            return (outStream);
        } catch {
            return (null);
        }
    }
    public static Stream DecompressStream(Stream SourceStream) {
        try {
            MemoryStream outStream = new MemoryStream();
            // The constructor without a level inflates rather than deflates.
            ZOutputStream outZStream = new ZOutputStream(outStream);
            CopyStream(SourceStream, outZStream);
            outZStream.finish();
            outStream.Position = 0;
            return (outStream);
        } catch {
            return (null);
        }
    }
}
}
