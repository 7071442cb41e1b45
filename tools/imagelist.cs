// Developer tool (not part of the program): prints the base64 BinaryFormatter blob of an ImageListStreamer
// holding N blank 16x16 images, in the "MSFt" RLE stream that Mono's ImageListStreamer reads, for a
// form's .resx (`<data name="imageList1.ImageStream" mimetype="application/x-microsoft.net.object.binary.base64">`).
// Build and run: mcs -r:System.Windows.Forms -r:System.Drawing tools/imagelist.cs -out:imagelist.exe; mono imagelist.exe N check
using System; using System.IO; using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary; using System.Windows.Forms;
[Serializable] class Blob : ISerializable {
  byte[] data; public Blob(byte[] d) { data = d; }
  public void GetObjectData(SerializationInfo info, StreamingContext c) { info.SetType(typeof(ImageListStreamer)); info.AddValue("Data", data); }
}
static class P {
  static byte[] Bmp(int w, int h, int bpp, byte fill) {
    int stride = ((w * bpp + 31) / 32) * 4, size = stride * h; int pal = bpp == 1 ? 8 : 0;
    var ms = new MemoryStream(); var b = new BinaryWriter(ms);
    b.Write((ushort)0x4D42); b.Write(14 + 40 + pal); // bfSize: headers only (the stream format sums it with biSizeImage)
    b.Write(0); b.Write(14 + 40 + pal);
    b.Write(40); b.Write(w); b.Write(h); b.Write((ushort)1); b.Write((ushort)bpp); b.Write(0); b.Write(size); b.Write(2835); b.Write(2835); b.Write(pal / 4); b.Write(0);
    if (bpp == 1) { b.Write(0); b.Write(0x00FFFFFF); }
    for (int i = 0; i < size; i++) b.Write(fill);
    return ms.ToArray();
  }
  static void Main(string[] a) {
    int n = int.Parse(a[0]), cols = 4, rows = (n + cols - 1) / cols;
    var ms = new MemoryStream(); var w = new BinaryWriter(ms);
    w.Write((ushort)0x4C49); w.Write((ushort)0x101); w.Write((ushort)n); w.Write((ushort)n); w.Write((ushort)4);
    w.Write((ushort)16); w.Write((ushort)16); w.Write(0xFFFFFFFFu); w.Write((ushort)0x21);
    for (int i = 0; i < 4; i++) w.Write((short)-1);
    w.Write(Bmp(16 * cols, 16 * rows, 24, 0xF0)); w.Write(Bmp(16 * cols, 16 * rows, 1, 0xFF));
    byte[] raw = ms.ToArray(); var rle = new MemoryStream(); rle.Write(new byte[] { 77, 83, 70, 116 }, 0, 4);
    for (int i = 0; i < raw.Length; ) { int k = 1; while (k < 255 && i + k < raw.Length && raw[i + k] == raw[i]) k++; rle.WriteByte((byte)k); rle.WriteByte(raw[i]); i += k; }
    var outp = new MemoryStream(); new BinaryFormatter().Serialize(outp, new Blob(rle.ToArray()));
    byte[] blob = outp.ToArray();
    if (a.Length > 1) { // check: load it as the program would
      var il = new ImageList(); il.ImageStream = (ImageListStreamer)new BinaryFormatter().Deserialize(new MemoryStream(blob));
      Console.Error.WriteLine("images loaded: " + il.Images.Count);
      il.Images.SetKeyName(n - 1, "x.png");
    }
    Console.WriteLine(Convert.ToBase64String(blob));
  }
}
