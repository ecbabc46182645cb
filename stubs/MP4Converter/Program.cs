// Stand-in for MP4Converter.exe, the outside format-conversion program that 014's MP4ConverterInvoker
// starts as "MP4Converter.exe <param.xml>" (the file MP4ConverterXMLParamFileCreater writes) and whose
// "STS=, ERR=, PRG=" status lines it reads from standard output. There is no transcoder here: the
// source file is copied to the destination while the progress is reported.
// STS: 0 = started, 1 = converting, 2 = finished, 9 = failed. ERR: 0 = none, 1 = bad parameter file,
// 2 = source missing, 3 = write failed. PRG: -1 = no progress, 0..100.
using System;
using System.IO;
using System.Xml;

namespace MP4Converter
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1 || !File.Exists(args[0]))
            {
                return Fail(1);
            }

            string source;
            string destination;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(args[0]);
                source = Element(doc, "SourceFilePath");
                string folder = Element(doc, "SourceFolderPath");
                destination = Element(doc, "DestinationFilePath");
                if (string.IsNullOrEmpty(source) && !string.IsNullOrEmpty(folder))
                {
                    string[] files = Directory.GetFiles(folder);
                    Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                    source = files.Length > 0 ? files[0] : null;
                }
            }
            catch (Exception)
            {
                return Fail(1);
            }
            if (string.IsNullOrEmpty(destination))
            {
                return Fail(1);
            }
            if (string.IsNullOrEmpty(source) || !File.Exists(source))
            {
                return Fail(2);
            }

            Status(0, 0, 0);
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(destination));
                Directory.CreateDirectory(dir);
                using (FileStream src = File.OpenRead(source))
                using (FileStream dst = File.Create(destination))
                {
                    long total = src.Length;
                    long done = 0;
                    int last = -1;
                    byte[] buf = new byte[65536];
                    int read;
                    while ((read = src.Read(buf, 0, buf.Length)) > 0)
                    {
                        dst.Write(buf, 0, read);
                        done += read;
                        int prg = total == 0 ? 100 : (int)(done * 100 / total);
                        if (prg != last)
                        {
                            Status(1, 0, prg);
                            last = prg;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return Fail(3);
            }
            Status(2, 0, 100);
            return 0;
        }

        private static string Element(XmlDocument doc, string name)
        {
            XmlNode node = doc.DocumentElement == null ? null : doc.DocumentElement.SelectSingleNode(name);
            return node == null ? null : node.InnerText;
        }

        private static void Status(int sts, int err, int prg)
        {
            Console.WriteLine("STS={0}, ERR={1}, PRG={2}", sts, err, prg);
            Console.Out.Flush();
        }

        private static int Fail(int err)
        {
            Status(9, err, -1);
            return err;
        }
    }
}
